using UnityEngine;

/// <summary>
/// A button of the gem slots (Panel_Insignia): a slot (Slot_nn), a tab of the gem list (value: the gems' type, 0 all),
/// the purchase of the next slot (value: 0 for gold, 1 for gems), or the removal of the gems of a type (value: the type,
/// 0 all).
/// </summary>
public class DHButton_MainMenu_Insignia : MonoBehaviour
{
	public enum InsigniaType
	{
		Invalid = -1,
		Slot,
		Tab,
		Buy,
		AllRemove,
	}

	public InsigniaType type = InsigniaType.Invalid;
	public int value;

	public void OnClick()
	{
		DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null == scene)
			return;

		switch (type)
		{
		case InsigniaType.Slot:
			scene.SelectItem(transform);
			break;
		case InsigniaType.Tab:
			scene.OpenInsigniaTab(value);
			break;
		case InsigniaType.Buy:
			scene.BuyInsigniaItem(0 == value, 1 == value);
			break;
		case InsigniaType.AllRemove:
			scene.AllGemRemove((byte)value);
			break;
		}
	}
}
