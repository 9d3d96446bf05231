using UnityEngine;

public class OneTwoShow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		if(GUILayout.Button("Left"))
		{
			// SendMessage reaches only components on this GameObject; DontRequireReceiver avoids
			// an error when none handles it.
			this.SendMessage("OnCustomTriggerWithValue","Left",SendMessageOptions.DontRequireReceiver);
		}
		
		if(GUILayout.Button("Right"))
		{
			this.SendMessage("OnCustomTriggerWithValue","Right",SendMessageOptions.DontRequireReceiver);
		}
	}
}
