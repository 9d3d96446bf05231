using UnityEngine;

/// <summary>
/// Intro scene. Setup runs in order: Awake resets the flags, Start sets started, and the first
/// Update after that runs Initialize.
/// </summary>
public sealed class DHScene_Intro :
	DHSceneBase
{
    DHSceneEvent_Intro sceneEvent;
    public DHUIEvent_Intro uiEvent;

    public DHScene_Intro()
    {
        // Constructor is not used, because
        // this class is the total component
    }
    
	public override void Awake()
	{
		// Set the scene type
		this.sceneType = DHSceneBase.Type.Intro;

		// Set the scene name
		this.sceneName = DHSceneBase.SCENENAME_INTRO;

		// Register scene information to manager
		if(null == DHGameManager.Singleton)
		{
		}
		// Registered in Awake, so the manager already points at this scene before any Start or
		// Initialize runs.
		DHGameManager.Singleton.currScene = this;

		// Set some variables to inactive status
		this.requestEnd = false;
		this.started = false;
		this.initialized = false;
        // Set on every Awake of this scene, so reaching the intro always marks the session as
        // started from it.
        DHGlobalData.Singleton.isStartedFromIntro = true;

    }
	public override void Start()
	{
		// Setting FPS options
		InitializeFPS();

		// Set the variable as started
		this.started = true;

        if (Application.platform == RuntimePlatform.Android)
        {
            // GCM registration is requested only on Android; other platforms skip it.
            DHAndroidManager.Singleton.registerGCM();
        }
    }
    public override bool Initialize()
    {
        // Returns false until Start has run, so Update keeps calling Initialize each frame until
        // then.
        if (false == started) return false;

        // Prepare the default resources
        DHGameManager.Singleton.PrepareCacheData(DHSceneBase.Type.Intro, true);

        // Initialize base gameobject
        this.InitializeBaseGameObject();

        // Initialize Event
        this.InitializeEvent();

        // bgm initialize
        InitializeSoundBgm();
        
        DHNetworkManager.Singleton.StandbyAD();

        // Set the variable as activated
        this.initialized = true;
        return true;
    }

    void InitializeSoundBgm()
    {
        // Expects the bgm AudioSource on the first child of the first child of the camera manager;
        // any other hierarchy throws here.
        AudioSource adudioSourceBgm = object_CameraManager.GetChild(0).GetChild(0).GetComponent<AudioSource>();

        // bgm x2 problem. temp code
        // 새로운 메인 씬이 로딩되기 전에 이 씬으로 돌아오면 bgm x2가 되는데,
        if ( !adudioSourceBgm.isPlaying )
            adudioSourceBgm.PlayScheduled(0.1);

        // Mute follows the player's BGM setting on every initialize, even when the clip was
        // already playing.
        adudioSourceBgm.mute = !DHMyInfoManager.Singleton.PlaySoundBGM;
    }

    public override void Update()
	{
        // Do the initial operations
        if (false == this.initialized && false == this.Initialize()) return;

		// Display FPS
		UpdateFPS();

		// End the app..
		CheckEnd();

        if (this.requestEnd)
        {
            // The end-game modal opens only when Intro_Main returns true; requestEnd is cleared
            // either way, so one back press is handled once.
            if(this.uiEvent.uiStart.Intro_Main() == true)
               DHGameManager.Singleton.ShowShouldYouWantToEndGameModal();

            this.requestEnd = false;
        }

		// Scene process
		// NOTICE: the logical processing which frequently changes
		//	       should be defined in here
		if(null != sceneEvent)
			sceneEvent.Process();

        // Interface process
        // NOTICE: the interface processing which frequently changes
        //	       should be defined in here
        if (null != this.uiEvent)
            this.uiEvent.Process();
    }

	private void InitializeEvent()
	{
		// Create scene event
		sceneEvent = new DHSceneEvent_Intro(this);

		// Check the initialization sequence is correct
		if(null == sceneEvent)				
			/* */;
		else if(!sceneEvent.Initialize())	
			DebugMessage.Print("SceneEvent initialize is failed", "error", this);

        // Create ui event
        this.uiEvent = new DHUIEvent_Intro(this);

        // Check the initialization sequence is correct
        if (null == this.uiEvent)
            /* */;
        else if (!this.uiEvent.Initialize())
            DebugMessage.Print("UIEvent initialize is failed", "error", this);
    }

	#region Debug
	private void InitializeDebugUI()
	{
    }
    #endregion

    #region UI Callback functions
    public void OpenNicknamePanel(bool active)
    {
        if (null != this.uiEvent)
            this.uiEvent.OpenNicknamePanel(active);
    }

    /// <summary>
    /// Returns an empty string rather than null while no UI event exists.
    /// </summary>
    public string GetNickname()
    {
        if (null != this.uiEvent)
            return this.uiEvent.GetNickname();
        else
            return string.Empty;
    }

    public void SetNicknameLabel(string value)
    {
        if (null != this.uiEvent)
            this.uiEvent.SetNicknameLabel(value);
    }

    public void OpenNotice(int id)
    {
        if (null != this.uiEvent)
            this.uiEvent.OpenNotice(id);
    }
    
    /// <summary>
    /// Project assets are cleared before the next scene is requested; nothing happens before the
    /// scene event exists.
    /// </summary>
    public void LoadNextScene()
    {
        if(null != this.sceneEvent)
        {
            // Erase one session during game playing
            this.sceneEvent.ClearProjectAssets();

            this.sceneEvent.LoadNextScene();
        }
    }
    #endregion

    #region UI event function
    public void SubSwitchMode(int Value)
    {
        if (null != this.uiEvent)
            this.uiEvent.SubSwitchMode(Value);
    }
    public void OnMessagePopup(DHUIEvent_Intro.MessagePopupMessage PopupMessage)
    {
        if(null != uiEvent)
        {
            uiEvent.OnMessagePopup(PopupMessage);
        }
    }

    public void SelectItem(DHUIEvent_Login_0_Start.Item item)
    {
        if (null != uiEvent)
        {
            uiEvent.SelectItem(item);
        }
    }
    #endregion
}
