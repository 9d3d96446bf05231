/*
 * Runs the in-game cinematic scene. Awake registers the scene with DHGameManager, initializes the
 * base objects and creates the scene event. Start lays out the debug UI rectangles, and each
 * Update refreshes the FPS, checks for the end and drives the scene event's Process.
 */
using UnityEngine;


// *** **********************************************************************
// Title	: 게임 내 시네마 장면
public sealed class DHScene_Cinematic : DHSceneBase
{
	private DHSceneEvent_Cinematic sceneEvent = null;


	// -- Debug 텍스트 출력 UI용 --
	private Rect Rect_DisplayCurrentScene;
	private Rect Rect_PrevButton;


	public DHScene_Cinematic() : base()
	{
	}


	#region+ Unity 유틸리티

	public override void Awake()
	{
		sceneType = Type.Cinematic;
		sceneName = SCENENAME_CINEMATIC;
		if (null == DHGameManager.Singleton) DebugMessage.Print("DHGameManager is not exist", "error", this);

		DHGameManager.Singleton.currScene = this;
		requestEnd = false;

		InitializeBaseGameObject();
		// A failed initialize is only logged; sceneEvent stays assigned, so Update still calls
		// Process.
		InitializeEvent();
	}


	public override void Start()
	{
		InitializeDebugUI();
	}

	
	// Update is called once per frame
	public override void Update()
	{
		UpdateFPS();
		CheckEnd();

		if (null != sceneEvent) sceneEvent.Process();
	}

	#endregion -

	private void InitializeEvent()
	{
		sceneEvent = new DHSceneEvent_Cinematic(this);
		if (null == sceneEvent) DebugMessage.Print("SceneEvent create is failed", "error", this);
		else if (false == sceneEvent.Initialize()) DebugMessage.Print("SceneEvent initialize is failed", "error", this);
	}


	private void InitializeDebugUI()
	{
		int btn_width = 200;
		int btn_height = 30;

		Rect_DisplayCurrentScene = new Rect(Screen.width / 2 - btn_width / 2, 30, btn_width, btn_height);


		int btn_width_512x384 = (int)(Screen.width * 0.15f);
		int btn_height_512x384 = (int)(Screen.height * (24 / 384f));

		// Pinned to the top-right corner. Worked example for a 1024x768 screen: 153x48, at x =
		// 1024 - 153 - 12 = 859 and y = 9.
		Rect_PrevButton = new Rect(Screen.width - btn_width_512x384 - (int)(Screen.width * 0.0125f), (int)(Screen.height * 0.0125f), btn_width_512x384, btn_height_512x384);
	}
}
