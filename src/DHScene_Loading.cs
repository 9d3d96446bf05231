using UnityEngine;

/// <summary>
/// Loading scene. It adds the requested Unity scene additively and destroys itself once the load is
/// done and the completion callback allows it.
/// </summary>
public sealed class DHScene_Loading :
	DHSceneBase
{
	#region The variables for event system
	DHSceneEvent_Loading sceneEvent;

    #endregion
    public DHUIEvent_Loading uiEvent;

    #region The variables for debugging
    public int count;
	
	// The variables for displaying the current scene name
	Rect Rect_DisplayCurrentScene;
    #endregion

    public AsyncOperation asyncOperator;

    public bool isLoadNextScene = false;

    public DHScene_Loading()
	{
		// Constructor is not used, because
		// this class is the total component
	}
	
	public override void Awake()
	{
		// Set the scene type
		this.sceneType = DHSceneBase.Type.Loading;

		// Set the scene name
		this.sceneName = DHSceneBase.SCENENAME_LOADING;

        // Register scene information to manager
        if (null == DHGameManager.Singleton)                    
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
		
		// Setting options for displaying debug data		
		InitializeDebugUI();		
		
		// Set the variable as started
		this.started = true;
	}
	
	public override bool Initialize()
	{
        // start is called then activated initialize process
		if(false == started) return false;
		
		// Generate the screen space UI prefabs		
		CallGUIScreenSpacePrefab("Base/UI/Prefabs/Loading_Main");		
		
		// Initialize base gameobject
		this.InitializeBaseGameObject();
		
		// Initialize Event
		this.InitializeEvent();

		// Set the variable as activated
		this.initialized = true;
        return true;
    }
	
	public override void Update()
	{
        // Do the initial operations
        if (false == this.initialized && false == this.Initialize())
			return;

        // Runs once, on the first frame after initialization.
        if( false == isLoadNextScene )
        {
            StartLoadScene();
            // Set even when StartLoadScene returned early on an empty file name, so no load is
            // retried.
            isLoadNextScene = true;
        }

        // Display fps
        UpdateFPS();

		// End the app..
		CheckEnd();

        // Scene process
		// NOTICE: the logical processing which frequently changes
		//	       should be defined in here
		if(null != sceneEvent)
			sceneEvent.Process();
		
		// Interface process
		// NOTICE: the interface processing which frequently changes
		//	       should be defined in here
		if(null != uiEvent)
			uiEvent.Process();

        // asyncOperator stays null when no file name was given, so this block never runs in that
        // case.
        if (asyncOperator != null && asyncOperator.isDone == true)
        {
            DHGlobalData.LoadingIsComplete callback = DHGameManager.Singleton.LoadingIsCompleteCallback;
            // current scene is reloaded                        
            if (null == callback)
            {
                // A null callback means nothing waits on the load, so the loader is removed at
                // once.
                DHGameManager.Singleton.ResetLoadingSceneInfo();
                UnityEngine.Object.Destroy(this.gameObject);
            }
            else
            {
                // callback is called to run game logic directly
                if (true == callback())
                {
                    DHGameManager.Singleton.ResetLoadingSceneInfo();
                    UnityEngine.Object.Destroy(this.gameObject);
                }
                // message is not received 
                // so resceduled loader scene is not destoryed
                else
                {
                    // A false callback keeps this loader alive and marks the status WaitForOther;
                    // the callback is asked again every following frame.
                    if (DHGameManager.Singleton.loadingStatus != DHGameManager.LoadingStatus.WaitForOther )
                    {
                        DHGameManager.Singleton.loadingStatus = DHGameManager.LoadingStatus.WaitForOther;
                    }
                }                
            }            
        }
    }

    #region Extra methods for technical
    private void StartLoadScene()
    {
        // An empty LoadUnityFileName skips both the cache preparation and the load.
        if (DHGameManager.Singleton.LoadUnityFileName.Length <= 0)
            return;

        // Unused assets are released and the cache rebuilt before the additive load starts.
        Resources.UnloadUnusedAssets();
       
        // Newly create cache data
        DHGameManager.Singleton.PrepareCacheData(DHGameManager.Singleton.LoadSceneType, true);

        DHGameManager.Singleton.loadingStatus = DHGameManager.LoadingStatus.Proceed;
        // Additive load, so this loader object stays next to the new scene until it destroys
        // itself in Update.
        asyncOperator = Application.LoadLevelAdditiveAsync(DHGameManager.Singleton.LoadUnityFileName);
    }
    
    #endregion

    #region Initialize Event
    private void InitializeEvent()
	{
        // Create scene event
        sceneEvent = new DHSceneEvent_Loading(this);

        // Check the initialization sequence is correct
        if (null == sceneEvent)				
			/* */;
		else if(!sceneEvent.Initialize())	
			/* */;
		
		// Create ui event
		uiEvent = new DHUIEvent_Loading(this);
		
		// Check the initialization sequence is correct
		if(null == uiEvent)					
			/* */;
		else if(!uiEvent.Initialize())		
			/* */;
    }
    #endregion

    private void InitializeDebugUI()
	{
		// display the base settings for displaying debug information
		int nWidth = 200;
		int nHeight = 30;
		// Centered horizontally: on a 1080 px wide screen x = 540 - 100 = 440.
		this.Rect_DisplayCurrentScene = new Rect(Screen.width / 2 - nWidth / 2, 30, nWidth, nHeight);
	}
}
