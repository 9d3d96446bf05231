using UnityEngine;

public class DHUIButton_LevelUpClose : MonoBehaviour {
#region public variable definition
#endregion
#region private variable definition	
#endregion
#region public functions
	public void Awake() 
    {
	}

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
	}

	public void OnClick() 
    {
        // The main menu is loaded only from the fade's completion callback, after the fade ends.
        CameraFade.StartAlphaFade(Color.black, false, 0.5f, 0.5f, () => { Application.LoadLevel("Scene_MainMenu"); });
    }
#endregion
#region logic functions
#endregion
}
