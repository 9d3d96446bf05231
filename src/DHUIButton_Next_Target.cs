/*
 * Its first Update looks up the sibling named Button_Action_Target under the same parent, stores
 * it, and then disables the component. OnClick does nothing.
 */
using UnityEngine;

public class DHUIButton_Next_Target : MonoBehaviour {
#region public variable definition
#endregion
#region private variable definition
	private GameObject Action_Target;
	private bool initialized;
#endregion
#region public functions
	public void Awake() {
	}

	// Use this for initialization
	public void Start () {
	}

	public void Initialize() {
		Action_Target = ((Transform)transform.parent.FindChild("Button_Action_Target")).gameObject;
		initialized = true;
	}
	
	// Update is called once per frame
	public void Update () {
		if(initialized == false) {Initialize();}
		// Disabling here stops later Update calls, so the lookup runs only once.
		enabled = false;
	}

	public void OnClick() {
	}
#endregion
#region logic functions
#endregion
}
