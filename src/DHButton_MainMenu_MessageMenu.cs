using UnityEngine;

/// <summary>
/// A tab of the friends and messages panel: the friend list or the messages.
/// </summary>
public class DHButton_MainMenu_MessageMenu : MonoBehaviour
{
	public DHUIEvent_MainMenu_1_Main_Message.MessageMenuType menuType = DHUIEvent_MainMenu_1_Main_Message.MessageMenuType.Inviled;

	public void OnClick()
	{
		DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null != scene)
			scene.SelectMessageMenu(menuType);
	}
}
