using UnityEngine;

/// <summary>
/// One item slot of the hero's inventory on the HUD: the item in it (set by the in-match shop's UI), and, while it
/// is pressed, the item's description over it.
/// </summary>
public class DHUIButton_UseSlotHeroItem : MonoBehaviour
{
	public DHUILabel_HeroItemDescription itemDescription;

	[HideInInspector]
	public DHHeroItemBase LinkedHeroItemData;

	public void OnPress(bool isPress)
	{
		if (null == itemDescription)
			return;

		if (false == isPress || null == LinkedHeroItemData)
		{
			itemDescription.gameObject.SetActive(false);
			return;
		}

		itemDescription.currentUISlot = this;
		itemDescription.gameObject.SetActive(true);
	}
}
