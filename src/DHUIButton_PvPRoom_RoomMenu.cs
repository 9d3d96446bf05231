using UnityEngine;

/// <summary>
/// A button of the PvP room (exit, start, invite …): calls DHScene_MainMenu.RoomMenuSelect with its menu.
/// </summary>
public class DHUIButton_PvPRoom_RoomMenu : MonoBehaviour
{
	public DHUIEvent_MainMenu_1_Main_PvPRoom.RoomMenu selectMenu;

	public void OnClick()
	{
		DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null != scene)
			scene.RoomMenuSelect(selectMenu);
	}
}
