using UnityEngine;

/// <summary>
/// Hides itself when it starts, so it stays inactive unless enabled again later.
/// </summary>
public class DHActiveCheat : MonoBehaviour {
	public DHActiveCheat()
	{
	}
	// Use this for initialization
	void Start () 
	{
		gameObject.SetActive( false );
	}
	
	// Update is called once per frame
	void Update () {
	}
}
