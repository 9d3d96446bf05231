using UnityEngine;

/// <summary>
/// Base of every scene's root component (DHScene_*): the scene's identity, its start-up flags, the base objects of
/// the scene (camera manager, screen-space UI), the FPS counter and the Android back key.
/// </summary>
public class DHSceneBase : MonoBehaviour
{
	public enum Type
	{
		Invalid = -1,
		Intro,
		Loading,
		MainMenu,
		GamePlay,
		Credit,
		Cinematic,
		Outro,
	}

	public const string SCENENAME_INTRO		= "Scene_Intro";
	public const string SCENENAME_LOADING	= "Scene_Loading";
	public const string SCENENAME_MAINMENU	= "Scene_MainMenu";
	public const string SCENENAME_GAMEPLAY	= "Scene_GamePlay";
	public const string SCENENAME_CREDIT	= "Scene_Credit";
	public const string SCENENAME_CINEMATIC	= "Scene_Cinematic";
	public const string SCENENAME_OUTRO		= "Scene_Outro";

	// The names of the base objects under the scene root
	public const string OBJECTNAME_CAMERAMANAGER	= "CameraManager";
	public const string OBJECTNAME_UISCREENSPACE	= "UIScreenSpace";

	public Type		sceneType	= Type.Invalid;
	public string	sceneName	= string.Empty;

	protected bool	started;
	protected bool	initialized;
	protected bool	requestEnd;

	/// <summary>
	/// The scene's camera manager; its first child is the camera, whose first child plays the BGM.
	/// </summary>
	public Transform object_CameraManager;

	/// <summary>
	/// The root of the scene's screen-space UI (NGUIRoot, with Camera/Anchor_*/Panel_* under it).
	/// </summary>
	public Transform object_UIScreenSpace;

	#region FPS
	public float	fps;
	float			fpsElapsedTime;
	int				fpsFrameCount;
	#endregion

	public DHSceneBase()
	{
	}

	#region Unity messages
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual bool Initialize()
	{
		return true;
	}
	#endregion

	protected virtual void OnUIEvent(string EventName, string[] Parameters)
	{
	}

	/// <summary>
	/// Finds the scene's base objects under its own root (another scene may be loaded beside it).
	/// </summary>
	protected void InitializeBaseGameObject()
	{
		if (null == object_CameraManager)
			object_CameraManager = transform.FindChild(OBJECTNAME_CAMERAMANAGER);

		if (null == object_UIScreenSpace)
			object_UIScreenSpace = transform.FindChild(OBJECTNAME_UISCREENSPACE);
	}

	/// <summary>
	/// Creates the scene's screen-space UI from a prefab, under the scene root.
	/// </summary>
	protected void CallGUIScreenSpacePrefab(string PrefabPath)
	{
		GameObject prefab = Resources.Load(PrefabPath) as GameObject;
		if (null == prefab)
			return;

		Transform ui = (Instantiate(prefab) as GameObject).transform;
		ui.parent = transform;
		object_UIScreenSpace = ui;
	}

	#region FPS
	protected void InitializeFPS()
	{
		Application.targetFrameRate = 30;
		fps = 0;
		fpsElapsedTime = 0;
		fpsFrameCount = 0;
	}

	/// <summary>
	/// Counts frames and updates fps once a second.
	/// </summary>
	protected void UpdateFPS()
	{
		fpsElapsedTime += Time.deltaTime;
		fpsFrameCount++;
		if (fpsElapsedTime < 1.0f)
			return;

		fps = fpsFrameCount / fpsElapsedTime;
		fpsElapsedTime = 0;
		fpsFrameCount = 0;
	}
	#endregion

	/// <summary>
	/// The Android back key asks the scene to end (the scene decides what that means).
	/// </summary>
	protected void CheckEnd()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			requestEnd = true;
	}
}
