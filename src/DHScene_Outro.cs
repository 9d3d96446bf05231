using UnityEngine;
using System;

/// <summary>
/// Outro scene. It logs the quit, calls the game manager's OnDisable at 0.5 s and calls
/// Application.Quit from 1 s on.
/// </summary>
public sealed class DHScene_Outro :
	DHSceneBase
{
	#region The variables for event system
	float currElapsedTime; // 현재까지 SM Display 중지 후 흐른 시간
	bool displayOutputLog;

	DHSceneEvent_Outro sceneEvent;
	#endregion
	
	#region The variables for debugging
	// The variables for displaying the current scene name
	Rect Rect_DisplayCurrentScene;
	#endregion
	
	public DHScene_Outro()
	{
		// Constructor is not used, because
		// this class is the total component
	}
	
	public override void Awake()
	{
		// Set the scene type
		this.sceneType = DHSceneBase.Type.Outro;
		
		// Set the scene name
		this.sceneName = DHSceneBase.SCENENAME_OUTRO;
		
		// Register scene information to manager
		if(null == DHGameManager.Singleton) 
			/* */;
		DHGameManager.Singleton.currScene = this;
		
		// Set some variables to inactive status
		this.requestEnd = false;
		this.started = false;
		this.initialized = false;
	}
	
	public override void Start()
	{
		// Setting FPS options
		InitializeFPS();

		// Set the variable as started
		this.started = true;
	}
	
	public override bool Initialize()
	{
		// start is called then activated initialize process
		if(false == started) return false;
		
		// Initialize base gameobject
		this.InitializeBaseGameObject();
		
		// Initialize Event
		this.InitializeEvent();
		
		// Debug log
		// NOTICE: This log means real engine is ended
		DHDebugTracer.WriteLogFile("Quit application");	
		
		// Remove old backup logs
		DHDebugTracer.ResetRegisterInfo();
		
		// Set the variable as activated
		this.initialized = true;
        return true;
    }
	
	/// <summary>
	/// The frame that initializes returns without further work, so elapsed time starts counting on
	/// the next frame.
	/// </summary>
	public override void Update()
	{
        // Do the initial operations
        if (false == this.initialized) { this.Initialize(); return; }
		
		// Scene process
		// NOTICE: the logical processing which frequently changes
		//	       should be defined in here
		if(null != sceneEvent)
			sceneEvent.Process();

		// Waiting output log
		currElapsedTime += UnityEngine.Time.deltaTime;
		// displayOutputLog makes OnDisable run once while the time check keeps holding. Quit below
		// is called every frame from 1 s on, so OnDisable has already run.
		if((0.5f <= currElapsedTime) && (false == displayOutputLog))
		{
			DHGameManager.Singleton.OnDisable();
			displayOutputLog = true;
		}

		// Real quit application
		if (1.0f <= currElapsedTime) { Application.Quit(); }
    }
	
	#region Initialize Event
	private void InitializeEvent()
	{
		// Create scene event
		sceneEvent = new DHSceneEvent_Outro(this);
		
		// Check the initialization sequence is correct
		if(null == sceneEvent)				
			/* */;
		else if(!sceneEvent.Initialize())	
			/* */;
	}
	#endregion

	#region Debug
	private void InitializeDebugUI()
	{
		// display the base settings for displaying debug information
		int nWidth = 200;
		int nHeight = 30;
		this.Rect_DisplayCurrentScene = new Rect(Screen.width / 2 - nWidth / 2, 30, nWidth, nHeight);
	}
	#endregion
}
