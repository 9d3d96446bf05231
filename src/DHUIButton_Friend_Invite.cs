using UnityEngine;

/// <summary>
/// A button of the friend-invite popup: closes the popup (its parent); the invite button first asks the player of the
/// typed nickname to be a friend.
/// </summary>
public class DHUIButton_Friend_Invite : MonoBehaviour
{
	public bool isInvite;

	public void OnClick()
	{
		if (isInvite)
			(DHGameManager.Singleton.currScene as DHScene_MainMenu).Friend_Invite(transform.parent.FindChild("NicknameInput").GetComponent<NGUIInput>().text);
		transform.parent.gameObject.SetActive(false);
	}
}
