/*
 * Pauses the current gameplay scene on click when GoHome is false and resumes it when GoHome is
 * true. Clicks do nothing during network play. Update disables the component on its first frame.
 */
using UnityEngine;

public class DHUIButton_Home : MonoBehaviour {
#region public variable definition
#endregion
#region private variable definition	
	public bool GoHome = false;
#endregion
#region public functions
	public void Awake() {
	}

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	    enabled = false;
	}

	public void OnClick() {
        if(DHNetworkManager.Singleton.isNetworkPlay) {
		return;
		}
        DHScene_GamePlay scene = DHGameManager.Singleton.currScene as DHScene_GamePlay;
        if (!GoHome)
        {
            scene.SetPause();
        }
        else
        {
            scene.SetResume();
        }
    }
#endregion
#region logic functions
#endregion
}
