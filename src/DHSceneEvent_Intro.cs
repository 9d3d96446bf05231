/*
 * Moves from intro to main menu: LoadNextScene registers the main menu with the game manager and
 * starts an additive asynchronous load, and Process destroys the intro scene's game object once
 * that load is done.
 */
using UnityEngine;

public class DHSceneEvent_Intro
{
	// Constructor
	private	DHSceneEvent_Intro() {}
	public	DHSceneEvent_Intro( DHScene_Intro Owner )
	{
		ownerScene	=	Owner;
	}

	// Method
    public bool Initialize()
    {
        return true;
    }

    public void Process()
    {
        // Before LoadNextScene runs, asyncOperation is null and Process has no effect.
        if (asyncOperation != null)
            if (asyncOperation.isDone)
                GameObject.Destroy(ownerScene.gameObject);
    }

    public void ClearProjectAssets()
    {
        asyncUnloadUnusedAssets = Resources.UnloadUnusedAssets();
    }

    public void LoadNextScene()
    {
        DHGameManager.Singleton.RegisterLoadingScene(DHSceneBase.Type.MainMenu, "Scene_MainMenu", null);

        asyncOperation = Application.LoadLevelAdditiveAsync(DHGameManager.Singleton.LoadUnityFileName);
    }

    // ETC
    private AsyncOperation asyncUnloadUnusedAssets, asyncOperation;

    private	DHScene_Intro		ownerScene;
}
