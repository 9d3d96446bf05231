using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equipment list of the main menu (Center's NGUIPanel_Shop): the items that a hero can buy in a match
/// (HeroItem), those recommended for the player's hero or those of one kind, and the account of the item chosen.
/// </summary>
public class DHUIEvent_MainMenu_1_InGameShop
{
	/// <summary>
	/// The recommended items of the hero, or the items of a kind (the middle code of HeroItem: weapons, armours,
	/// shoes, potions).
	/// </summary>
	public enum ShopItemFilter
	{
		Recommend = 0,
		Attack,
		Defense,
		Move,
		Potion,
	}

	public const string PREFABPATH_SHOPITEM = "Base/UI/Prefabs/MainMenu_Main/ShopItem";

	DHScene_MainMenu ownerScene;
	Transform panel_Shop;

	private DHUIEvent_MainMenu_1_InGameShop() {}
	public DHUIEvent_MainMenu_1_InGameShop(DHScene_MainMenu Owner)
	{
		ownerScene = Owner;
		panel_Shop = Owner.transform.FindChild("UIScreenSpace/Camera/Anchor_Center/Panel_Main/NGUIPanel_Shop");
	}

	public bool Initialize()
	{
		return null != panel_Shop;
	}

	/// <summary>
	/// The list for the player's hero: its recommended items.
	/// </summary>
	public void ChangeHeroInit()
	{
		SelectFilter(ShopItemFilter.Recommend);
	}

	public void SelectFilter(ShopItemFilter filterItem)
	{
		List<uint> items = new List<uint>();
		if (ShopItemFilter.Recommend == filterItem)
		{
			DHResInfo_HeroItemRecommend recommend;
			if (DHResourceInfoManager.Singleton.infoTable_HeroItemRecommend.contResourceInfo.TryGetValue(DHNetworkManager.Singleton.ClientData.UserData.Hero, out recommend))
				items.AddRange(recommend.recommendList);
		}
		else
		{
			foreach (uint code in DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo.Keys)
			{
				if ((uint)filterItem == DHUniqueCodeInfo.GetMiddleCode(code))
					items.Add(code);
			}
		}

		Transform grid = panel_Shop.FindChild("ItemGrid");
		for (int i = grid.childCount - 1; 0 <= i; i--)
			Object.Destroy(grid.GetChild(i).gameObject);
		grid.DetachChildren();
		foreach (uint code in items)
		{
			DHResInfo_HeroItem info;
			if (false == DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo.TryGetValue(code, out info))
				continue;
			Transform item = ownerScene.GetGameObject(PREFABPATH_SHOPITEM).transform;
			item.parent = grid;
			item.name = code.ToString();
			item.FindChild("Name").GetComponent<NGUILabel>().text = DHLocalization.getString(info.name);
		}
		grid.GetComponent<NGUIGrid>().repositionNow = true;
		panel_Shop.FindChild("Description").GetComponent<NGUILabel>().text = string.Empty;
	}

	/// <summary>
	/// An item of the list (named by its code): its name and account.
	/// </summary>
	public void SelectItem(Transform itemTrans)
	{
		uint code;
		DHResInfo_HeroItem info;
		if (false == uint.TryParse(itemTrans.name, out code) || false == DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo.TryGetValue(code, out info))
			return;
		panel_Shop.FindChild("Description").GetComponent<NGUILabel>().text = DHLocalization.getString(info.name) + "\n" + info.description;
	}
}
