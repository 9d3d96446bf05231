using UnityEngine;

/// <summary>
/// The cancel button of the friend-invite popup: closes the popup (its parent).
/// </summary>
public class DHUIButton_Friend_Invite : MonoBehaviour
{
	public void OnClick()
	{
		transform.parent.gameObject.SetActive(false);
	}
}
