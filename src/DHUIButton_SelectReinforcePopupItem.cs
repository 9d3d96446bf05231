using UnityEngine;

/// <summary>
/// A gem of the gem lists: its code, and its type (the middle code) for the list's filter. A click chooses it, for the
/// gem slots or for the reinforce slot that is chosen.
/// </summary>
public class DHUIButton_SelectReinforcePopupItem : MonoBehaviour
{
	public byte gemType;
	public uint ItemCode;

	public void OnClick()
	{
		DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null == scene)
			return;

		if (DHUIEvent_MainMenu.Panel_Main.Insignia == scene.uiEvent.CurrentSceneType)
			scene.SelectItem(transform);
		else
			scene.SelectReinforcePopupItem(ItemCode, transform);
	}
}
