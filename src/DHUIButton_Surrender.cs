/*
 * In network play, a click asks the network manager to start a give-up vote. Offline, it only
 * writes a debug log line.
 */
using UnityEngine;

public class DHUIButton_Surrender : MonoBehaviour {
#region public variable definition
#endregion
#region private variable definition	
	#endregion
#region public functions
	public void Awake() {
	}

	// Use this for initialization
	public void Start () {

	}

	public void OnClick() {
		if(DHNetworkManager.Singleton.isNetworkPlay) {
			DHNetworkManager.Singleton.AskForGiveUpVoteStart();
		}
		else {
			DHDebugTracer.DebugLog("Sending surrender!");
		}
	}
	#endregion
#region logic functions
	#endregion
}
