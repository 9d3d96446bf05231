using UnityEngine;

/// <summary>
/// The in-match shop: its panel (opened by the team's shop), its tabs of items, the purchase of an item (a command
/// of the next turn), and the item slots of the hero on the HUD.
/// </summary>
public class DHUIEvent_GamePlay_InGameShop
{
	/// <summary>
	/// The shop's tabs: the middle code of an item's code tells its tab (weapons 1, armours 2, shoes 3, potions 4).
	/// </summary>
	public enum ShopItemFilter
	{
		Attack = 1,
		Defence,
		Shoes,
		Potion,
	}

	public const string PATH_SHOPPANEL = "Camera/NGUIAnchor_Center/NGUIPanel_Shop";
	public const string PATH_ITEMSLOTS = "Camera/NGUIAnchor_Bottom/NGUIPanel_ItemSlots";

	public Transform PanelShop;

	ShopItemFilter currentFilter = ShopItemFilter.Attack;
	DHUIButton_SelectItem[] contItemButton;
	DHUIButton_UseSlotHeroItem[] contItemSlot;

	private DHUIEvent_GamePlay_InGameShop() {}
	public DHUIEvent_GamePlay_InGameShop(DHScene_GamePlay Owner)
	{
		ownerScene = Owner;
	}

	public bool Initialize()
	{
		PanelShop = ownerScene.object_UIScreenSpace.FindChild(PATH_SHOPPANEL);
		contItemButton = PanelShop.GetComponentsInChildren<DHUIButton_SelectItem>(true);
		contItemSlot = ownerScene.object_UIScreenSpace.FindChild(PATH_ITEMSLOTS).GetComponentsInChildren<DHUIButton_UseSlotHeroItem>(true);

		SelectFilter(currentFilter);
		return true;
	}

	/// <summary>
	/// Shows the items of a tab only.
	/// </summary>
	public void SelectFilter(ShopItemFilter Filter)
	{
		currentFilter = Filter;
		foreach (DHUIButton_SelectItem button in contItemButton)
			button.gameObject.SetActive((int)Filter == (int)DHUniqueCodeInfo.GetMiddleCode(button.ItemCode));
	}

	/// <summary>
	/// An item button was clicked: the hero buys it at the next turn, if its gold is enough for the item's price
	/// (HeroItem table) and it is near its shop (or dead) then.
	/// </summary>
	public void SelectItem(Transform ItemButton)
	{
		DHUIButton_SelectItem button = ItemButton.GetComponent<DHUIButton_SelectItem>();
		DHUnitEntity hero = ownerScene.myCharacter;
		if (null == button || false == button.isBuyable || null == hero)
			return;

		DHResInfo_HeroItem info;
		if (false == DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo.TryGetValue(button.ItemCode, out info) ||
			hero.Inventory.Money < info.data.getSoulToBuy())
			return;

		DHNetCToCTurnData data = new DHNetCToCTurnData();
		data.Initialize();
		data.SetTurnEventDefine(DHTurnEventDefine.TurnEvent.BuyHeroItem);
		data.BuyHeroItem_ShooterID = hero.instanceID;
		data.BuyHeroItem_ItemCode = (int)button.ItemCode;
		DHFixedUpdator.Singleton.RequestTurnEvent(data);
	}

	/// <summary>
	/// Shows the hero's items in its slots (an item's icon is named by its type).
	/// </summary>
	public void UpdateItemSlotImage()
	{
		DHUnitEntity hero = ownerScene.myCharacter;
		if (null == hero)
			return;

		for (int i = 0; i < contItemSlot.Length; ++i)
		{
			DHHeroItemBase item = i < hero.Inventory.contItem.Length ? hero.Inventory.contItem[i] : null;
			contItemSlot[i].LinkedHeroItemData = item;

			NGUISprite icon = contItemSlot[i].GetComponent<NGUISprite>();
			if (null != icon)
				icon.spriteName = null == item ? string.Empty : DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo[item.code].type.ToString();
		}
	}

	private DHScene_GamePlay ownerScene;
}
