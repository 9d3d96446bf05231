/*
 * Sets up the credit scene and drives it each frame. Awake registers the scene with the game
 * manager and creates the scene and UI event handlers. Start computes the debug UI rectangles from
 * the screen size. Update refreshes FPS, checks for end, then runs the scene event before the UI
 * event.
 */
using UnityEngine;

public sealed class DHScene_Credit : DHSceneBase
{
	private DHSceneEvent_Credit sceneEvent = null;

	// UI
	private DHUIEvent_Credit uiEvent = null;
	private Rect Rect_DisplayCurrentScene;
	private Rect Rect_PrevButton;
	private Rect Rect_AddGame;
	
	public DHScene_Credit()
	{
	}
	
	public override void Awake()
	{
		this.sceneType = DHSceneBase.Type.Credit;
		this.sceneName = DHSceneBase.SCENENAME_CREDIT;
		
		// Without the manager, Awake stops early, so the events stay null and Update skips them.
		if(null == DHGameManager.Singleton)
		{
			DHDebug.LogError("Invalid DHGameManager");
			return;
		}
		DHGameManager.Singleton.currScene = this;
		
		this.requestEnd = false;
		
		this.InitializeBaseGameObject();
		this.InitializeEvent();
	}
	
	public override void Start()
	{
		this.InitializeFPS();
		this.InitializeDebugUI();
	}

	public override void Update()
	{
		this.UpdateFPS();
		this.CheckEnd();
		
		if(null != this.sceneEvent)
			this.sceneEvent.Process();	
		if(null != this.uiEvent)
			this.uiEvent.Process();
	}

	private void InitializeEvent()
	{
		this.sceneEvent = new DHSceneEvent_Credit(this);
		if(null == this.sceneEvent)
		{
			DHDebug.LogError("SceneEvent is not created.");
		}
		else if(false == this.sceneEvent.Initialize())
		{
			DHDebug.LogError("SceneEvent is not initialized.");
		}
		
		this.uiEvent = new DHUIEvent_Credit(this);
		if(null == this.uiEvent)
		{
			DHDebug.LogError("SceneUIEvent is not created.");
		}
		else if(false == this.uiEvent.Initialize())
		{
			DHDebug.LogError("SceneUIEvent is not initialized.");
		}
	}

	private void InitializeDebugUI()
	{
		int width = 200;
		int height = 30;
		this.Rect_DisplayCurrentScene = new Rect
		(
		    Screen.width/2 - (width/2),
		    height, 
		    width, 
		    height
		);

		// Size is 15% of width by 6.25% of height, inset 1.25% from the right and top; 1280x720
		// gives 192x45 at x=1072, y=9.
		width = (int)((float)Screen.width*0.15f);
		height = (int)((float)Screen.height*0.0625f);		
		this.Rect_PrevButton = new Rect
		(
		    Screen.width - width - (int)((float)Screen.width * 0.0125f),
		    (int)((float)Screen.height * 0.0125f), 
		    width, 
		    height
		);
		
		width = (int)((float)Screen.width*0.15f);
		height = (int)((float)Screen.height*0.0625f);
		// Same size as the previous button, but at 11.25% of height, below it (y=81 at 720).
		this.Rect_AddGame = new Rect
		(
		    Screen.width - width - (int)((float)Screen.width * 0.0125f),
		    (int)((float)Screen.height * 0.1125f), 
		    width, 
		    height
		);
	}
}
