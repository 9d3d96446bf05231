using UnityEngine;

/// <summary>
/// The cash shop of the main menu (Panel_CashShop), in three tabs: gems (soul stones) bought with real money in the
/// store, boosts and gold, and status gems for the heroes. An article chosen in a tab shows in the buy popup
/// (Panel_Popup_BuyCash), whose buy button buys it; game-money purchases go through the web server.
/// </summary>
public class DHUIEvent_MainMenu_1_Main_CashShop
{
	/// <summary>
	/// The tabs, by the number of their tab buttons (DHButton_MainMenu_OpenCash_Boost.tabNum).
	/// </summary>
	public enum tabType
	{
		Invailed = 0,
		soul,
		boost,
		gem,
	}

	/// <summary>
	/// The gem packs of the store: the low codes of GUIGameCash (7, 2, low).
	/// </summary>
	public enum CashType
	{
		Inviled = -1,
		Soul_100 = 1,
		Soul_550,
		Soul_1200,
		Soul_3900,
		Soul_7000,
		Soul_15000,
	}

	/// <summary>
	/// The boosts of GUIBoostItem (7, 3, low): an experience boost at the odd low codes and a gold boost at the even
	/// ones, for the four terms.
	/// </summary>
	public enum BoostType
	{
		Inviled = -1,
		Exp_Term_1 = 1,
		Gold_Term_1,
		Exp_Term_2,
		Gold_Term_2,
		Exp_Term_3,
		Gold_Term_3,
		Exp_Term_4,
		Gold_Term_4,
	}

	/// <summary>
	/// The status gems on sale, by their type (the middle code of GemStatus); the shop sells the first grade.
	/// </summary>
	public enum GemType
	{
		Inviled = -1,
		Life = (int)DHGemDefine.Type.Life,
		PhysicalDamage = (int)DHGemDefine.Type.PhysicalDamage,
		MagicalDamage = (int)DHGemDefine.Type.MagicalDamage,
	}

	public const uint HIGHCODE_GOODS = 7;
	public const uint MIDDLECODE_CASH = 2;
	public const uint MIDDLECODE_BOOST = 3;

	DHUIEvent_MainMenu ownerEvent;
	Transform panel_CashShop;
	Transform popup;
	uint buyingCode;
	string buyingDone = string.Empty;

	private DHUIEvent_MainMenu_1_Main_CashShop() {}
	public DHUIEvent_MainMenu_1_Main_CashShop(DHUIEvent_MainMenu Owner)
	{
		ownerEvent = Owner;
	}

	public bool Initialize()
	{
		panel_CashShop = ownerEvent.panel_Center.FindChild("Panel_CashShop");
		popup = panel_CashShop.FindChild("Panel_Popup_BuyCash");
		return true;
	}

	/// <summary>
	/// Shows the tab of this number and its tab button checked.
	/// </summary>
	public void OpenTab(int tabNum)
	{
		string[] tabs = { string.Empty, "Soul", "Boost", "Gem" };
		string[] buttons = { string.Empty, "SoulTab", "CashTab", "GemTab" };
		for (int i = (int)tabType.soul; i <= (int)tabType.gem; i++)
		{
			panel_CashShop.FindChild("Panel_" + tabs[i]).gameObject.SetActive(i == tabNum);
			panel_CashShop.FindChild(buttons[i]).GetComponent<NGUICheckbox>().isChecked = i == tabNum;
		}
		if ((int)tabType.gem == tabNum)
			ShowGemPrices();
	}

	/// <summary>
	/// The gem tab's prices in gold, less the promotion's gem sale.
	/// </summary>
	void ShowGemPrices()
	{
		foreach (GemType type in System.Enum.GetValues(typeof(GemType)))
		{
			Transform item = panel_CashShop.FindChild("Panel_Gem/" + type.ToString());
			if (GemType.Inviled != type && null != item)
				item.FindChild("Price").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString(GemPrice(type));
		}
	}

	#region Gems of the store
	public void SelectCashShopItem(CashType cashType)
	{
		DHResInfo_GUIGameCash cash;
		if (false == DHResourceInfoManager.Singleton.infoTable_GUIGameCash.contResourceInfo.TryGetValue(CashCode(cashType), out cash))
			return;
		DHResInfo_GUIGameCash.Location location = cash.GetLocationInfo(0);
		// the pack's price in money at the store of the lobby's market (without a store: Demo, which the table prices as Google)
		DHInAppPurchaseEvent store = ownerEvent.ownerScene.inAppPurchaseEvent;
		DHResInfo_GUIGameCash.Market market = null == location ? null : location.GetMarketInfo(null == store ? DHInAppPurchaseEvent.Market.Demo : store.marketType);
		ShowPopup(tabType.soul, cash.name, null == market ? string.Empty : DHUtility.BuildDemicalString((decimal)market.realMoney), DHLocalization.getString(null == location ? string.Empty : location.UIString_CheckBuy));
		popup.FindChild("Yes").GetComponent<DHUIButton_BuyCashItem>().cashType = cashType;
	}

	/// <summary>
	/// Gems are bought with real money, through the store of the game's market.
	/// </summary>
	public void BuyCashShopItem(CashType cashType)
	{
		popup.gameObject.SetActive(false);
		if (null == ownerEvent.ownerScene.inAppPurchaseEvent)
			return;
		DHResInfo_GUIGameCash cash;
		DHResourceInfoManager.Singleton.infoTable_GUIGameCash.contResourceInfo.TryGetValue(CashCode(cashType), out cash);
		DHResInfo_GUIGameCash.Location location = null == cash ? null : cash.GetLocationInfo(0);
		buyingCode = CashCode(cashType);
		buyingDone = null == location ? string.Empty : location.UIString_CompleteBuy;
		DHUniqueCodeInfo product = new DHUniqueCodeInfo((sbyte)HIGHCODE_GOODS, (byte)MIDDLECODE_CASH, (ushort)cashType);
		ownerEvent.ownerScene.inAppPurchaseEvent.RequestPurchaseProduct(product, 1);
	}

	/// <summary>
	/// The web server's answer to the key of a store purchase: with the key, the purchase goes to the phone's store.
	/// </summary>
	public void GenKeyResult(int Result)
	{
		if (200 == Result)
			DHAndroidManager.Singleton.Purchase();
		else
			ownerEvent.ShowNotice(DHLocalization.getString("msg2"));
	}

	/// <summary>
	/// The store's answer: a paid order is credited by the web server (its answer goes to BuyResult); a cancelled
	/// purchase (no order) buys nothing.
	/// </summary>
	public void StoreResult(string OrderId)
	{
		if (string.IsNullOrEmpty(OrderId))
			ownerEvent.ShowNotice(DHLocalization.getString("msg2"));
		else
			DHNetworkManager.Singleton.webServer.ItemBuyCash(OrderId);
	}

	static uint CashCode(CashType cashType)
	{
		return DHUniqueCodeInfo.MakeUniqueCode(HIGHCODE_GOODS, MIDDLECODE_CASH, (uint)cashType);
	}
	#endregion

	#region Boosts
	public void SelectBoostShopItem(BoostType boostType)
	{
		DHResInfo_GUIBoostItem boost = Boost(boostType);
		if (null == boost)
			return;
		bool payGold = 0 < boost.price_GameMoney;
		ShowPopup(tabType.boost, boost.name + " " + boost.UIString_Duration, DHUtility.BuildDemicalString(payGold ? boost.price_GameMoney : boost.price_GUIGameCash), DHLocalization.getString(boost.UIString_CheckBuy));
		popup.FindChild("Yes").GetComponent<DHUIButton_BuyCashItem>().boostType = boostType;
	}

	/// <summary>
	/// Buys a boost with the money of its price (gold, else gems).
	/// </summary>
	public void BuyBoostShopItem(BoostType boostType)
	{
		popup.gameObject.SetActive(false);
		DHResInfo_GUIBoostItem boost = Boost(boostType);
		if (null == boost)
			return;
		bool payGold = 0 < boost.price_GameMoney;
		Buy(boost.code, payGold ? boost.price_GameMoney : boost.price_GUIGameCash, payGold, boost.UIString_CompleteBuy);
	}

	static DHResInfo_GUIBoostItem Boost(BoostType boostType)
	{
		DHResInfo_GUIBoostItem boost;
		DHResourceInfoManager.Singleton.infoTable_GUIBoostItem.contResourceInfo.TryGetValue(DHUniqueCodeInfo.MakeUniqueCode(HIGHCODE_GOODS, MIDDLECODE_BOOST, (uint)boostType), out boost);
		return boost;
	}
	#endregion

	#region Status gems
	public void SelectGemShopItem(GemType gemType)
	{
		DHResInfo_GemStatus gem = Gem(gemType);
		if (null == gem)
			return;
		ShowPopup(tabType.gem, gem.ItemName, DHUtility.BuildDemicalString(GemPrice(gemType)), DHLocalization.getString("shop_gem_check"));
		popup.FindChild("Yes").GetComponent<DHUIButton_BuyCashItem>().gemType = gemType;
	}

	/// <summary>
	/// Buys a gem of the type for gold.
	/// </summary>
	public void BuyGemShopItem(GemType gemType)
	{
		popup.gameObject.SetActive(false);
		DHResInfo_GemStatus gem = Gem(gemType);
		if (null == gem)
			return;
		Buy(gem.code, GemPrice(gemType), true, "shop_gem_done");
	}

	static DHResInfo_GemStatus Gem(GemType gemType)
	{
		DHResInfo_GemStatus gem;
		DHResourceInfoManager.Singleton.infoTable_GemStatus.contResourceInfo.TryGetValue(DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.GEM, (uint)gemType, 1u), out gem);
		return gem;
	}

	/// <summary>
	/// A gem's gold price, less the promotion's sale of gems in percent.
	/// </summary>
	static int GemPrice(GemType gemType)
	{
		DHResInfo_GemStatus gem = Gem(gemType);
		if (null == gem)
			return 0;
		int price = gem.data.trade.price_Gold;
		return price - (int)(price * DHNetworkManager.Singleton.ClientData.promotion.GetSale((int)DHItemManager.KIND_OF_ITEM.GEM) / 100);
	}
	#endregion

	void ShowPopup(tabType Tab, string Name, string Price, string Message)
	{
		DHUIButton_BuyCashItem buy = popup.FindChild("Yes").GetComponent<DHUIButton_BuyCashItem>();
		buy.type = Tab;
		popup.FindChild("Name").GetComponent<NGUILabel>().text = Name;
		popup.FindChild("Price").GetComponent<NGUILabel>().text = Price;
		popup.FindChild("Message").GetComponent<NGUILabel>().text = Message;
		popup.gameObject.SetActive(true);
	}

	/// <summary>
	/// Buys through the web server, when the player has the price; else says what is missing.
	/// </summary>
	void Buy(uint Code, int Price, bool PayGold, string DoneMessage)
	{
		if (false == ownerEvent.CheckMoney(ownerEvent.panel_Center.FindChild("Panel_PopupGoCashShop"), Price, PayGold))
			return;
		buyingCode = Code;
		buyingDone = DoneMessage;
		ownerEvent.RequestPurchase(DHUIEvent_MainMenu.Panel_Main.CashShop, Code, PayGold);
	}

	/// <summary>
	/// The web server's answer to a purchase: done, or refused (a boost already running, not enough money).
	/// </summary>
	public void BuyResult(int Result)
	{
		if (200 == Result)
			ownerEvent.ShowNotice(DHLocalization.getString(buyingDone));
		else if (409 == Result && MIDDLECODE_BOOST == DHUniqueCodeInfo.GetMiddleCode(buyingCode))
			ownerEvent.ShowNotice(DHLocalization.getString("shop6"));
		else
			ownerEvent.ShowNotice(DHLocalization.getString("msg2"));
	}
}
