using UnityEngine;

/// <summary>
/// A player of the friend lists (named by his usn): in the PvP room's list he is invited into the room; in the friends
/// and messages panel he is chosen.
/// </summary>
public class DHUIButton_FriendItem : MonoBehaviour
{
	public void OnClick()
	{
		DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null == scene)
			return;

		if (DHUIEvent_MainMenu.Panel_Main.PvPRoom == scene.uiEvent.CurrentSceneType)
			scene.InvitationAsk(transform, long.Parse(name));
		else
			scene.SelectFriend(transform);
	}
}
