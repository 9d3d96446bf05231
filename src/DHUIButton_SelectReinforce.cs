using UnityEngine;

/// <summary>
/// The reinforce slots' panel (Panel_Reinforce/Reinforce): keeps the outcome of the last gem reinforcement and shows
/// the gem it gave. On a slot (ReinforceCenter, ReinforceTop …), a click chooses that slot.
/// </summary>
public class DHUIButton_SelectReinforce : MonoBehaviour
{
	public DHUIEvent_MainMenu_1_Main_Reinforce.selectedSlotType slotType = DHUIEvent_MainMenu_1_Main_Reinforce.selectedSlotType.Invailed;

	/// <summary>
	/// The outcome of the last reinforcement: empty when it succeeded, "F" when it failed.
	/// </summary>
	public string success = string.Empty;

	/// <summary>
	/// The gem it concerns: the new gem, or the center gem that a failure leaves.
	/// </summary>
	public int itemId;

	/// <summary>
	/// After a successful reinforcement, opens the panel of the acquired gem (Panel_Reinforce/ItemAcquired) with the
	/// gem's icon (named by its code, as the gem list's icons are).
	/// </summary>
	public void ReinforceResult()
	{
		if ("F" == success)
			return;

		Transform acquired = transform.parent.FindChild("ItemAcquired");
		acquired.gameObject.SetActive(true);

		uint code = (uint)itemId;
		acquired.FindChild("ItemIcon").GetComponent<NGUISprite>().spriteName = DHUniqueCodeInfo.GetHighCode(code) + "_" + DHUniqueCodeInfo.GetMiddleCode(code) + "_" + DHUniqueCodeInfo.GetLowCode(code);
	}

	public void OnClick()
	{
		DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null != scene)
			scene.SelectReinforceItem(slotType, false);
	}
}
