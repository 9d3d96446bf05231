using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's manager that outlives the scenes: the current scene, the scene to load through Scene_Loading, the
/// prefab cache of a scene, and the end of the game.
/// </summary>
public class DHGameManager : MonoBehaviour
{
	static DHGameManager instance;

	public static DHGameManager Singleton
	{
		get
		{
			if (null == instance)
			{
				GameObject managerObject = new GameObject("DHGameManager");
				DontDestroyOnLoad(managerObject);
				instance = managerObject.AddComponent<DHGameManager>();
			}
			return instance;
		}
	}

	public enum LoadingStatus
	{
		None,
		Proceed,
		WaitForOther,
	}

	#region Current scene
	DHSceneBase currentScene;

	/// <summary>
	/// The scene whose root woke last.
	/// </summary>
	public DHSceneBase currScene
	{
		get { return currentScene; }
		set
		{
			currentScene = value;
			if (null != value)
				Debug.Log("Current scene: " + value.sceneName);
		}
	}
	#endregion

	#region Scene loading
	public DHSceneBase.Type LoadSceneType = DHSceneBase.Type.Invalid;
	public string LoadUnityFileName = string.Empty;
	public DHGlobalData.LoadingIsComplete LoadingIsCompleteCallback;
	public LoadingStatus loadingStatus = LoadingStatus.None;

	/// <summary>
	/// Registers the scene that the next load brings in; the callback tells when it may start (null: at once).
	/// </summary>
	public void RegisterLoadingScene(DHSceneBase.Type SceneType, string UnityFileName, DHGlobalData.LoadingIsComplete Callback)
	{
		LoadSceneType = SceneType;
		LoadUnityFileName = UnityFileName;
		LoadingIsCompleteCallback = Callback;
	}

	public void ResetLoadingSceneInfo()
	{
		LoadSceneType = DHSceneBase.Type.Invalid;
		LoadUnityFileName = string.Empty;
		LoadingIsCompleteCallback = null;
		loadingStatus = LoadingStatus.None;
	}
	#endregion

	#region Cache
	/// <summary>
	/// The prefabs of the CachePrefab table, loaded ahead for the scene that uses them (the match).
	/// </summary>
	public Dictionary<int, GameObject> contCachePrefab = new Dictionary<int, GameObject>();

	public void PrepareCacheData(DHSceneBase.Type SceneType, bool Recreate)
	{
		if (Recreate)
			contCachePrefab.Clear();

		DHResInfoTable_CachePrefab table = DHResourceInfoManager.Singleton.infoTable_CachePrefab;
		if (DHSceneBase.Type.GamePlay != SceneType || null == table)
			return;

		foreach (DHResInfo_CachePrefab info in table.contResourceInfo.Values)
		{
			if (false == contCachePrefab.ContainsKey(info.resourceCode))
				contCachePrefab.Add(info.resourceCode, Resources.Load(info.filePath) as GameObject);
		}
	}
	#endregion

	#region End of the game
	/// <summary>
	/// Asks whether to end the game: yes ends it, no closes the question.
	/// </summary>
	public void ShowShouldYouWantToEndGameModal()
	{
		DHUIAlertView AV = DHUIAlertView.GetAlertView();
		if (null == AV)
			return;

		AV.SetTitle(DHUIAlertView.TitleType.Notice);
		AV.SetInterfaceType(DHUIAlertView.InputInterfaceType.TwoButton);
		AV.SetMainText(DHLocalization.getString("msg_quit"));
		AV.SetButtonText(DHLocalization.getString("msg4"), DHLocalization.getString("msg5"));
		AV.SetCallback(new DHUIAlertView.CallBack[] { EndGame, null });
		AV.SetVisible(true);
	}

	/// <summary>
	/// Ends the game through the outro scene, which writes the log and quits.
	/// </summary>
	public void EndGame()
	{
		Application.LoadLevel(DHSceneBase.SCENENAME_OUTRO);
	}

	/// <summary>
	/// Writes out what the game keeps before it quits.
	/// </summary>
	public void OnDisable()
	{
		PlayerPrefs.Save();
	}
	#endregion
}
