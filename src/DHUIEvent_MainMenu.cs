using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The interface of the main menu (the lobby) under UIScreenSpace/Camera: the menu bar and the player's info at the
/// top (Anchor_Top/Panel_Main), and the panels at the center (Anchor_Center/Panel_Main): the main panel with the
/// heroes and their skins, the gem screens (reinforce, gem slots), the cash shop, friends and messages, the options,
/// and the rooms of a single play (AI) and of a PvP match. It takes the web server's answers and hands them to the
/// panel that asked.
/// </summary>
public class DHUIEvent_MainMenu
{
	public enum Panel_Main
	{
		Inviled = -1,
		Main,
		MainMenu = Main,
		Crafting,
		Insignia,
		CashShop,
		Message,
		Option,
		AIRoom,
		PvPRoom,
	}

	public const int INSIGNIA_SLOT_COUNT = 30;
	public const string PREFABPATH_GEMITEM = "Base/UI/Prefabs/MainMenu_Main/ReinforceItem";

	public DHScene_MainMenu ownerScene;

	public Transform panel_Top;
	public Transform panel_Menu;
	public Transform panel_Center;

	public DHScene_AndroidBackbutton uiEvent_AndroidBackButton;
	public DHUIEvent_MainMenu_1_Main_Reinforce uiReinforce;
	public DHUIEvent_MainMenu_1_Main_CashShop uiCashShop;
	public DHUIEvent_MainMenu_1_Main_Message uiMessage;
	public DHUIEvent_MainMenu_1_Main_AIRoom uiAIRoom;
	public DHUIEvent_MainMenu_1_Main_PvPRoom uiPvPRoom;

	Panel_Main currentSceneType = Panel_Main.Main;

	// the panel whose purchase the web server is answering
	Panel_Main purchasePanel = Panel_Main.Inviled;

	private DHUIEvent_MainMenu() {}
	public DHUIEvent_MainMenu(DHScene_MainMenu Owner)
	{
		ownerScene = Owner;
	}

	/// <summary>
	/// The panel that the player is on (the Android back key acts on it).
	/// </summary>
	public Panel_Main CurrentSceneType
	{
		get { return currentSceneType; }
		set { currentSceneType = value; }
	}

	public bool Initialize()
	{
		Transform camera = ownerScene.object_UIScreenSpace.FindChild("Camera");
		panel_Top = camera.FindChild("Anchor_Top/Panel_Main");
		panel_Menu = panel_Top.FindChild("Panel_Menu");
		panel_Center = camera.FindChild("Anchor_Center/Panel_Main");

		uiEvent_AndroidBackButton = new DHScene_AndroidBackbutton(this);
		uiEvent_AndroidBackButton.Initialize();
		uiReinforce = new DHUIEvent_MainMenu_1_Main_Reinforce(this);
		uiReinforce.Initialize();
		uiCashShop = new DHUIEvent_MainMenu_1_Main_CashShop(this);
		uiCashShop.Initialize();
		uiMessage = new DHUIEvent_MainMenu_1_Main_Message(this);
		uiMessage.Initialize();
		uiAIRoom = new DHUIEvent_MainMenu_1_Main_AIRoom(this);
		uiAIRoom.Initialize();
		uiPvPRoom = new DHUIEvent_MainMenu_1_Main_PvPRoom(this);
		uiPvPRoom.Initialize();

		DHNetworkManager.Singleton.ClientData.isInvite = DHOptionDefine.OPTIONCODE_INVITE_OFF != PlayerPrefs.GetInt(DHOptionDefine.PREFERENCEKEY_INVITE);
		OpenPanel(Panel_Main.Main);
		return true;
	}

	/// <summary>
	/// Each frame: the web server's answer, when one came, and the game server's events of the rooms.
	/// </summary>
	public void Process()
	{
		DHWebServerRequest web = DHNetworkManager.Singleton.webServer;
		DHWebServerRequest.WebServerRequestCode code = web.isResponse();
		if (DHWebServerRequest.WebServerRequestCode.wait != code && DHWebServerRequest.WebServerRequestCode.Inviled != code)
		{
			int result = web.ReceivePacket();
			if (DHWebServerRequest.RESULT_NONE != result)
				WebServerPacketResult(code, result);
		}

		uiPvPRoom.Process();
	}

	/// <summary>
	/// Events of the servers by name (DHScene_MainMenu's server callbacks): the web server's answer "code" with its
	/// result as the first parameter.
	/// </summary>
	public void OnUIEvent(string EventName, string[] Parameters)
	{
		DHWebServerRequest.WebServerRequestCode code;
		int result;
		if (System.Enum.TryParse(EventName, out code) && null != Parameters && 0 < Parameters.Length && int.TryParse(Parameters[0], out result))
			WebServerPacketResult(code, result);
	}

	void WebServerPacketResult(DHWebServerRequest.WebServerRequestCode Code, int Result)
	{
		switch (Code)
		{
		case DHWebServerRequest.WebServerRequestCode.item_reinforce:
			DHUIButton_SelectReinforce reinforce = panel_Center.FindChild("Panel_GemControl/Panel_Reinforce/Reinforce").GetComponent<DHUIButton_SelectReinforce>();
			reinforce.success = 200 == Result ? DHNetworkManager.Singleton.webServer.reinforceSuccess : "F";
			reinforce.itemId = 200 == Result ? DHNetworkManager.Singleton.webServer.reinforceItemId : (int)uiReinforce.centerSlotCode;
			uiReinforce.WebServerPacketResult(Code, Result);
			break;

		case DHWebServerRequest.WebServerRequestCode.user_info_get:
			uiReinforce.WebServerPacketResult(Code, Result);
			break;

		case DHWebServerRequest.WebServerRequestCode.item_buy:
			Panel_Main panel = purchasePanel;
			purchasePanel = Panel_Main.Inviled;
			if (Panel_Main.CashShop == panel)
				uiCashShop.BuyResult(Result);
			else if (Panel_Main.Crafting == panel || Panel_Main.Insignia == panel)
				BuyInsigniaResult(Result);
			else
				BuyHeroItemResult(Result);
			break;

		case DHWebServerRequest.WebServerRequestCode.item_buy_genkey:
			uiCashShop.GenKeyResult(Result);
			break;

		case DHWebServerRequest.WebServerRequestCode.item_buy_cash:
			uiCashShop.BuyResult(Result);
			break;

		case DHWebServerRequest.WebServerRequestCode.user_insignia_get:
		case DHWebServerRequest.WebServerRequestCode.user_insignia_set:
			if (200 != Result)
				ShowNotice(DHLocalization.getString("msg2"));
			ShowInsignia();
			break;

		case DHWebServerRequest.WebServerRequestCode.user_nickname_change:
			if (200 == Result)
				OptionButton().NameRefresh();
			else
				OptionButton().failNickChange();
			break;

		case DHWebServerRequest.WebServerRequestCode.user_reset_log:
			if (200 == Result)
				OptionButton().ResetLog();
			else
				ShowNotice(DHLocalization.getString("gold2"));
			break;

		case DHWebServerRequest.WebServerRequestCode.user_escape:
			if (200 == Result)
			{
				DHGlobalData.Singleton.DeletePreviousRoomInfo();
				DHGlobalData.Singleton.isRejoining = DHGlobalData.RejoinState.None;
			}
			break;

		case DHWebServerRequest.WebServerRequestCode.friend_list:
		case DHWebServerRequest.WebServerRequestCode.friend_invite:
		case DHWebServerRequest.WebServerRequestCode.friend_answer:
			uiMessage.WebServerPacketResult(Code, Result);
			break;
		}
		RefreshInfo();
	}

	#region Panels
	/// <summary>
	/// Shows one panel of the center and hides the others.
	/// </summary>
	public void OpenPanel(Panel_Main isOpen)
	{
		currentSceneType = isOpen;
		Activate("Panel_Play", Panel_Main.Main == isOpen);
		Activate("Panel_GemControl", Panel_Main.Crafting == isOpen || Panel_Main.Insignia == isOpen);
		Activate("Panel_CashShop", Panel_Main.CashShop == isOpen);
		Activate("Panel_Message", Panel_Main.Message == isOpen);
		Activate("Panel_Option", Panel_Main.Option == isOpen);
		Activate("Panel_AIRoom", Panel_Main.AIRoom == isOpen);
		Activate("Panel_PvPRoom", Panel_Main.PvPRoom == isOpen);

		switch (isOpen)
		{
		case Panel_Main.Main:
			ShowHero();
			break;
		case Panel_Main.Insignia:
			InitInsignia();
			break;
		case Panel_Main.CashShop:
			uiCashShop.OpenTab((int)DHUIEvent_MainMenu_1_Main_CashShop.tabType.soul);
			break;
		case Panel_Main.Message:
			uiMessage.Open();
			break;
		case Panel_Main.Option:
			ShowOptions();
			break;
		case Panel_Main.AIRoom:
			uiAIRoom.Open();
			break;
		}
		RefreshInfo();
	}

	void Activate(string Panel, bool Active)
	{
		panel_Center.FindChild(Panel).gameObject.SetActive(Active);
	}

	public void OpenCashBoost(int tabNum)
	{
		uiCashShop.OpenTab(tabNum);
	}

	public void OpenFriend(bool isOpen)
	{
		uiMessage.OpenFriend(isOpen);
	}

	/// <summary>
	/// The player's nickname, level and money at the top.
	/// </summary>
	public void RefreshInfo()
	{
		DHClientData client = DHNetworkManager.Singleton.ClientData;
		Transform info = panel_Top.FindChild("Panel_Info");
		info.FindChild("Nick_Label").GetComponent<NGUILabel>().text = client.UserData.Nickname;
		info.FindChild("Level_Label").GetComponent<NGUILabel>().text = client.level.ToString();
		info.FindChild("Gold_Label").GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.MoneyManager.Gold.ToString();
		info.FindChild("Gem_Label").GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.MoneyManager.SoulStone.ToString();
	}

	/// <summary>
	/// The notice popup of the center with a message.
	/// </summary>
	public void ShowNotice(string Message)
	{
		Transform notice = panel_Center.FindChild("Panel_Popup_NoticeMessage");
		notice.FindChild("NoticeMessage").GetComponent<NGUILabel>().text = Message;
		notice.gameObject.SetActive(true);
	}

	/// <summary>
	/// Whether the player has the price in gold or in gems. Without it: too little gold is told; for gems, the popup
	/// offers to go to the cash shop, where they are bought.
	/// </summary>
	public bool CheckMoney(Transform GoCashShopPopup, int Price, bool PayGold)
	{
		DHMoneyManager money = DHMyInfoManager.Singleton.MoneyManager;
		if (Price <= (PayGold ? money.Gold : money.SoulStone))
			return true;

		if (PayGold)
		{
			ShowNotice(DHLocalization.getString("gold2"));
			return false;
		}
		GoCashShopPopup.FindChild("NGUILabel").GetComponent<NGUILabel>().text = DHLocalization.getString("soul1");
		GoCashShopPopup.FindChild("Yes").GetComponent<DHButton_MainMenu_OpenMainPanel>().cashTabName = DHButton_MainMenu_OpenMainPanel.cashTabType.SoulSton;
		GoCashShopPopup.gameObject.SetActive(true);
		return false;
	}

	/// <summary>
	/// Buys an article through the web server; its answer goes to this panel.
	/// </summary>
	public void RequestPurchase(Panel_Main Panel, uint Code, bool PayGold)
	{
		purchasePanel = Panel;
		DHNetworkManager.Singleton.webServer.ItemBuy(Code, PayGold);
	}
	#endregion

	#region Main panel: heroes and skins
	/// <summary>
	/// The hero of the list (its middle code) becomes the hero shown, and the player's when he owns it.
	/// </summary>
	public void SelectHeroNumber(byte item)
	{
		uint code = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.HERO, item, 0u);
		if (null == DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, code))
			return;

		DHUserData user = DHNetworkManager.Singleton.ClientData.UserData;
		user.Hero = code;
		user.Skin = 0;
		user.HeroSkin = 0;
		DHMyInfoManager.Singleton.skin = 0;
		ShowHero();
	}

	/// <summary>
	/// The previous (true) or the next hero of the shop.
	/// </summary>
	public void SelectItemBefore(bool before)
	{
		List<uint> heroes = new List<uint>(DHMyInfoManager.Singleton.ItemManager.GetItemList(DHItemManager.Mode_Shop.Heroes).Keys);
		heroes.Sort();
		int index = heroes.IndexOf(DHNetworkManager.Singleton.ClientData.UserData.Hero) + (before ? -1 : 1);
		index = (index + heroes.Count) % heroes.Count;
		SelectHeroNumber((byte)DHUniqueCodeInfo.GetMiddleCode(heroes[index]));
	}

	/// <summary>
	/// The look chosen in the skin carousel: a skin's code, or 0 for the hero's own look. An owned skin is worn.
	/// </summary>
	public void SelectSkinItem(uint item)
	{
		DHUserData user = DHNetworkManager.Singleton.ClientData.UserData;
		DHItemData skin = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Costume, item);
		if (0 == item)
		{
			user.Skin = 0;
			user.HeroSkin = 0;
		}
		else if (null != skin && 0 < skin.Count)
		{
			user.Skin = item;
			user.HeroSkin = (int)DHUniqueCodeInfo.GetLowCode(item);
		}
		DHMyInfoManager.Singleton.skin = user.HeroSkin;
		ShowPrices();
	}

	/// <summary>
	/// The account of a skill of the hero shown (its slot 0..3).
	/// </summary>
	public void SelectSkill(int item)
	{
		DHResInfo_UnitStatus unit = UnitStatus(DHNetworkManager.Singleton.ClientData.UserData.Hero);
		if (null == unit || item < 0 || item >= unit.skillData.activeSkillList.Length)
			return;
		panel_Center.FindChild("Panel_Play/SkillInfo").GetComponent<NGUILabel>().text =
			DHSkillScriptDefine.GetSkillAccount((DHSkillScriptDefine.Identifier)unit.skillData.activeSkillList[item]);
	}

	static DHResInfo_UnitStatus UnitStatus(uint Hero)
	{
		DHResInfo_UnitStatus unit;
		DHResourceInfoManager.Singleton.infoTable_UnitStatus.contResourceInfo.TryGetValue(Hero, out unit);
		return unit;
	}

	/// <summary>
	/// The hero shown: its name, its looks in the carousel and the prices of what the player does not own.
	/// </summary>
	void ShowHero()
	{
		uint hero = DHNetworkManager.Singleton.ClientData.UserData.Hero;
		DHMyInfoManager.Singleton.SelectHeroItem = hero;
		DHMyInfoManager.Singleton.SelectHeroSkinItem = 0;
		int index = (int)DHUniqueCodeInfo.GetMiddleCode(hero) - 3;
		if (index < 0 || index >= DHHeroDataDefine.Heros.GetLength(0))
			return;

		Transform play = panel_Center.FindChild("Panel_Play");
		play.FindChild("HeroName").GetComponent<NGUILabel>().text = DHHeroDataDefine.Heros[index, (int)DHHeroUtility.eSting.Name];
		DHItemData item = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, hero);
		if (null != item)
			ShowLooks(play.FindChild("SkinManager/CoverFlow"), (byte)index, item.GetSkinItemAmount);
		ShowPrices();
	}

	/// <summary>
	/// The carousel shows the hero at its center and his skins beside: the first to the left (as the carousel puts a
	/// hero's only skin), the second to the right, then the outer cards.
	/// </summary>
	static void ShowLooks(Transform CoverFlow, byte HeroIndex, uint Looks)
	{
		DHCoverFlow_Controller coverFlow = CoverFlow.GetComponent<DHCoverFlow_Controller>();
		coverFlow.Main_SkinItemInit(HeroIndex);
		for (int i = 0; i < DHCoverFlow_Controller.SKIN_COUNT_MAX; i++)
		{
			int rating = 0;
			switch (CoverFlow.FindChild("Main_HeroSkinItem_" + i).GetComponent<DHHeroSkin_Controller>().LocalLocation_Info)
			{
			case DHHeroSkin_Controller.Location_Info.FIRST_LEFT:	rating = (int)DHHeroCommon.RATINGS.NORMAL;	break;
			case DHHeroSkin_Controller.Location_Info.FIRST_RIGHT:	rating = (int)DHHeroCommon.RATINGS.BRONZE;	break;
			case DHHeroSkin_Controller.Location_Info.SECOND_LEFT:	rating = (int)DHHeroCommon.RATINGS.SILVER;	break;
			case DHHeroSkin_Controller.Location_Info.SECOND_RIGHT:	rating = (int)DHHeroCommon.RATINGS.GOLD;	break;
			}
			if (0 < rating && rating < Looks)
				coverFlow.SelectHeroSkinImage(Looks, i, (ushort)rating);
		}
	}

	/// <summary>
	/// The article shown (the skin chosen in the carousel, else the hero) and its prices; the buttons hide when the
	/// player owns it.
	/// </summary>
	void ShowPrices()
	{
		uint code;
		int gold, gem;
		bool owned = ShownArticle(out code, out gold, out gem);
		Transform play = panel_Center.FindChild("Panel_Play");
		play.FindChild("GoldBuy").gameObject.SetActive(false == owned && 0 < gold);
		play.FindChild("GemBuy").gameObject.SetActive(false == owned && 0 < gem);
		play.FindChild("GoldBuy/GoldPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString(gold);
		play.FindChild("GemBuy/GemPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString(gem);
	}

	/// <summary>
	/// The article shown: the skin chosen in the carousel, else the hero; its prices (the event ones in a sale); whether
	/// the player owns it.
	/// </summary>
	bool ShownArticle(out uint Code, out int Gold, out int Gem)
	{
		uint hero = DHNetworkManager.Singleton.ClientData.UserData.Hero;
		uint skin = DHMyInfoManager.Singleton.SelectHeroSkinItem;
		DHResInfo_UnitStatus unit = UnitStatus(hero);
		bool isSkin = 0 != skin && DHUniqueCodeInfo.GetMiddleCode(skin) == DHUniqueCodeInfo.GetMiddleCode(hero);
		Code = isSkin ? skin : hero;
		Gold = null == unit ? 0 : (isSkin ? unit.SkinItemMoney : unit.cost_GameMoney);
		Gem = null == unit ? 0 : (isSkin ? unit.SkinItemCash : unit.cost_GUIGameCash);
		DHItemData item = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(isSkin ? DHItemManager.Mode_Shop.Costume : DHItemManager.Mode_Shop.Heroes, Code);
		// the event price of the promotion, as the hero list shows it
		if (null != item && (item.getGoldPromotion || item.getAllPromotion))
			Gold = (int)item.getCostGoldPromotion;
		if (null != item && (item.getSoulPromotion || item.getAllPromotion))
			Gem = (int)item.getCostSoulPromotion;
		return null == item || 0 < item.Count;
	}

	bool heroBuyGold;
	uint heroBuyCode;
	int heroBuyPrice;

	/// <summary>
	/// The popup that asks to buy the article shown, for gold or for gems.
	/// </summary>
	public void BuyHeroItemPanel(bool buyGold)
	{
		int gold, gem;
		if (ShownArticle(out heroBuyCode, out gold, out gem))
			return;
		heroBuyGold = buyGold;
		heroBuyPrice = buyGold ? gold : gem;

		Transform popup = panel_Center.FindChild("Panel_Play/Panel_PopupHeroBuy");
		int index = (int)DHUniqueCodeInfo.GetMiddleCode(heroBuyCode) - 3;
		popup.FindChild("Name").GetComponent<NGUILabel>().text = DHHeroDataDefine.Heros[index, (int)DHHeroUtility.eSting.Name];
		popup.FindChild("Price").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString(heroBuyPrice);
		popup.gameObject.SetActive(true);
	}

	/// <summary>
	/// Buys the article of the popup; without the money it offers the cash shop instead.
	/// </summary>
	public void BuyHeroItem()
	{
		Transform play = panel_Center.FindChild("Panel_Play");
		play.FindChild("Panel_PopupHeroBuy").gameObject.SetActive(false);
		if (CheckMoney(play.FindChild("Panel_PopupGoCashShop"), heroBuyPrice, heroBuyGold))
			RequestPurchase(Panel_Main.Main, heroBuyCode, heroBuyGold);
	}

	void BuyHeroItemResult(int Result)
	{
		if (200 != Result)
		{
			ShowNotice(DHLocalization.getString("msg2"));
			return;
		}
		if ((uint)DHItemManager.KIND_OF_ITEM.SKIN == DHUniqueCodeInfo.GetHighCode(heroBuyCode))
			SelectSkinItem(heroBuyCode);
		else
			ShowPrices();
	}
	#endregion

	#region Options
	DHButton_MainMenu_Option OptionButton()
	{
		return panel_Center.FindChild("Panel_Option/Info/NickConfirm").GetComponent<DHButton_MainMenu_Option>();
	}

	/// <summary>
	/// The background music (true) or the sound effects (false) on or off.
	/// </summary>
	public void SetSound(bool isBGM)
	{
		if (isBGM)
		{
			DHMyInfoManager.Singleton.PlaySoundBGM = false == DHMyInfoManager.Singleton.PlaySoundBGM;
			ownerScene.object_CameraManager.GetChild(0).GetChild(0).GetComponent<AudioSource>().mute = false == DHMyInfoManager.Singleton.PlaySoundBGM;
		}
		else
		{
			PlayerPrefs.SetInt(DHOptionDefine.PREFERENCEKEY_SOUND_FX, IsSoundFX() ? DHOptionDefine.OPTIONCODE_SOUNDFX_OFF : DHOptionDefine.OPTIONCODE_SOUNDFX_ON);
		}
		ShowOptions();
	}

	public void SetVib()
	{
		PlayerPrefs.SetInt(DHOptionDefine.PREFERENCEKEY_VIBRATION, IsVibration() ? DHOptionDefine.OPTIONCODE_VIBRATION_OFF : DHOptionDefine.OPTIONCODE_VIBRATION_ON);
		ShowOptions();
	}

	/// <summary>
	/// Whether friends may invite the player to their rooms.
	/// </summary>
	public void SetInvite()
	{
		bool invite = false == DHNetworkManager.Singleton.ClientData.isInvite;
		PlayerPrefs.SetInt(DHOptionDefine.PREFERENCEKEY_INVITE, invite ? DHOptionDefine.OPTIONCODE_INVITE_ON : DHOptionDefine.OPTIONCODE_INVITE_OFF);
		DHNetworkManager.Singleton.ClientData.isInvite = invite;
		ShowOptions();
	}

	static bool IsSoundFX()
	{
		return DHOptionDefine.OPTIONCODE_SOUNDFX_OFF != PlayerPrefs.GetInt(DHOptionDefine.PREFERENCEKEY_SOUND_FX);
	}

	static bool IsVibration()
	{
		return DHOptionDefine.OPTIONCODE_VIBRATION_ON == PlayerPrefs.GetInt(DHOptionDefine.PREFERENCEKEY_VIBRATION);
	}

	/// <summary>
	/// The option checkboxes as the options are, and the player's nickname and records.
	/// </summary>
	void ShowOptions()
	{
		Transform option = panel_Center.FindChild("Panel_Option");
		option.FindChild("Sound/Bgm").GetComponent<NGUICheckbox>().isChecked = DHMyInfoManager.Singleton.PlaySoundBGM;
		option.FindChild("Sound/Effect").GetComponent<NGUICheckbox>().isChecked = IsSoundFX();
		option.FindChild("Option/Vib").GetComponent<NGUICheckbox>().isChecked = IsVibration();
		option.FindChild("Option/Invite").GetComponent<NGUICheckbox>().isChecked = DHNetworkManager.Singleton.ClientData.isInvite;
		option.FindChild("InfoTab").GetComponent<DHButton_MainMenu_OpenMessage_Friend>().nickInit();
		OptionButton().SetInfo();
	}
	#endregion

	#region Gem slots (insignia)
	int selectedInsigniaSlot = -1;
	uint selectedInsigniaGem;
	int insigniaFilter;

	/// <summary>
	/// The gem slots of the player's hero, asked of the web server the first time.
	/// </summary>
	public void InitInsignia()
	{
		selectedInsigniaSlot = -1;
		selectedInsigniaGem = 0;
		if (DHNetworkManager.Singleton.ClientData.UserData.GetHeroInsigniaSlot())
			ShowInsignia();
	}

	/// <summary>
	/// The gem list of the gem slots, all gems (0) or those of one type (its middle code).
	/// </summary>
	public void OpenInsigniaTab(int tabNum)
	{
		insigniaFilter = tabNum;
		Transform inven = panel_Center.FindChild("Panel_GemControl/Panel_InsigniaInven");
		inven.gameObject.SetActive(true);
		Transform grid = inven.FindChild("ItemGrid");
		for (int i = grid.childCount - 1; 0 <= i; i--)
			Object.Destroy(grid.GetChild(i).gameObject);
		grid.DetachChildren();

		foreach (DHItemData gem in DHMyInfoManager.Singleton.ItemManager.GetItemList(DHItemManager.Mode_Shop.StatusGem).Values)
		{
			if (1 > gem.Count || (0 != insigniaFilter && insigniaFilter != gem.MiddleCode))
				continue;
			Transform item = ownerScene.GetGameObject(PREFABPATH_GEMITEM).transform;
			item.parent = grid;
			item.name = "Item_" + gem.Code;
			item.FindChild("ItemIcon").GetComponent<NGUISprite>().spriteName = GemSprite(gem.Code);
			item.FindChild("ItemCount").GetComponent<NGUILabel>().text = gem.Count.ToString();
			item.FindChild("ItemType").GetComponent<NGUILabel>().text = DHResourceInfoManager.Singleton.infoTable_GemStatus.contResourceInfo[gem.Code].ItemName;
			item.FindChild("Active").gameObject.SetActive(gem.Code == selectedInsigniaGem);
			DHUIButton_SelectReinforcePopupItem button = item.GetComponent<DHUIButton_SelectReinforcePopupItem>();
			button.gemType = gem.MiddleCode;
			button.ItemCode = gem.Code;
		}
		grid.GetComponent<NGUIGrid>().repositionNow = true;
	}

	static string GemSprite(uint Code)
	{
		return DHUniqueCodeInfo.GetHighCode(Code) + "_" + DHUniqueCodeInfo.GetMiddleCode(Code) + "_" + DHUniqueCodeInfo.GetLowCode(Code);
	}

	/// <summary>
	/// A gem slot (Slot_nn) or a gem of the gem list was chosen.
	/// </summary>
	public void SelectItem(Transform itemTrans)
	{
		DHUIButton_SelectReinforcePopupItem gem = itemTrans.GetComponent<DHUIButton_SelectReinforcePopupItem>();
		if (null != gem)
		{
			selectedInsigniaGem = gem.ItemCode;
			OpenInsigniaTab(insigniaFilter);
		}
		else if (itemTrans.name.StartsWith("Slot_"))
		{
			selectedInsigniaSlot = int.Parse(itemTrans.name.Substring(5));
			OpenInsigniaTab(insigniaFilter);
		}
		ShowInsignia();
	}

	/// <summary>
	/// Puts the chosen gem into the chosen open slot.
	/// </summary>
	public void ItemChange()
	{
		uint[] slots = InsigniaSlots();
		DHItemData gem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, selectedInsigniaGem);
		if (selectedInsigniaSlot < 0 || 0 == slots[selectedInsigniaSlot] || null == gem || 1 > gem.Count)
			return;
		slots[selectedInsigniaSlot] = selectedInsigniaGem;
		SaveInsignia(slots);
	}

	/// <summary>
	/// Takes the gem out of the chosen slot.
	/// </summary>
	public void ItemRemove()
	{
		uint[] slots = InsigniaSlots();
		if (selectedInsigniaSlot < 0 || 1 >= slots[selectedInsigniaSlot])
			return;
		slots[selectedInsigniaSlot] = 1;
		SaveInsignia(slots);
	}

	/// <summary>
	/// Takes out every gem of a type (its middle code; 0: all gems).
	/// </summary>
	public void AllGemRemove(byte Type)
	{
		uint[] slots = InsigniaSlots();
		for (int i = 0; i < slots.Length; i++)
		{
			if (1 < slots[i] && (0 == Type || Type == DHUniqueCodeInfo.GetMiddleCode(slots[i])))
				slots[i] = 1;
		}
		SaveInsignia(slots);
	}

	uint[] InsigniaSlots()
	{
		DHUserData user = DHNetworkManager.Singleton.ClientData.UserData;
		uint[] slots = new uint[INSIGNIA_SLOT_COUNT];
		for (int i = 0; i < slots.Length; i++)
			slots[i] = user.GetInsignia(i);
		return slots;
	}

	void SaveInsignia(uint[] Slots)
	{
		DHNetworkManager.Singleton.webServer.UserInsigniaSet(DHNetworkManager.Singleton.ClientData.UserData.Hero, Slots);
	}

	/// <summary>
	/// Each slot: locked, open, or the gem in it; and the chosen slot.
	/// </summary>
	void ShowInsignia()
	{
		uint[] slots = InsigniaSlots();
		Transform insignia = panel_Center.FindChild("Panel_GemControl/Panel_Insignia");
		for (int i = 0; i < slots.Length; i++)
		{
			Transform slot = insignia.FindChild("Slot_" + i.ToString("00"));
			slot.GetComponent<NGUISprite>().spriteName = 0 == slots[i] ? "slot_lock" : (1 == slots[i] ? "5_1_a" : GemSprite(slots[i]));
			slot.FindChild("Active").gameObject.SetActive(i == selectedInsigniaSlot);
		}
	}

	/// <summary>
	/// Buys the next gem slot (GUIGemSlot, in the order of its type) for gold or gems; neither closes the popup.
	/// </summary>
	public void BuyInsigniaItem(bool isGold, bool isGem)
	{
		Transform popup = panel_Center.FindChild("Panel_GemControl/Panel_Popup_BuyGem");
		popup.gameObject.SetActive(false);
		if (false == isGold && false == isGem)
			return;

		int open = 0;
		foreach (uint slot in InsigniaSlots())
		{
			if (0 != slot)
				open++;
		}
		foreach (DHResInfo_GUIGemSlot gemSlot in DHResourceInfoManager.Singleton.infoTable_GUIGemSlot.contResourceInfo.Values)
		{
			if (open + 1 != gemSlot.type)
				continue;
			int price = isGold ? gemSlot.data.trade.price_Gold : gemSlot.data.trade.price_Gem;
			if (CheckMoney(panel_Center.FindChild("Panel_PopupGoCashShop"), price, isGold))
				RequestPurchase(Panel_Main.Insignia, gemSlot.code, isGold);
			return;
		}
	}

	void BuyInsigniaResult(int Result)
	{
		if (200 != Result)
		{
			ShowNotice(DHLocalization.getString("msg2"));
			return;
		}
		uint[] slots = InsigniaSlots();
		int open = System.Array.FindIndex(slots, slot => 0 == slot);
		if (0 <= open)
			DHNetworkManager.Singleton.ClientData.UserData.BuyInsigniaSlot(open);
		ShowInsignia();
	}
	#endregion

	#region Reinforce
	/// <summary>
	/// The reinforce screen anew: the player's gems in its list and its slots empty.
	/// </summary>
	public void SelectReinforceInit()
	{
		uiReinforce.Initialize();
	}

	public void SelectReinforceItem(DHUIEvent_MainMenu_1_Main_Reinforce.selectedSlotType type, bool Priority)
	{
		uiReinforce.SelectReinforceItem(type, Priority);
	}

	public void SelectReinforcePopupItem(uint ItemCode, Transform PopupItem)
	{
		uiReinforce.SelectReinforcePopupItem(ItemCode, PopupItem);
	}

	public void ReincorceItemCheck()
	{
		uiReinforce.ReincorceItemCheck();
	}

	/// <summary>
	/// The player confirmed the reinforcement: it goes to the web server.
	/// </summary>
	public void ReinforceCommit()
	{
		uiReinforce.reinforcePopup.gameObject.SetActive(false);
		uiReinforce.RegisterReinforceItemToWeb();
	}

	public void failRefresh()
	{
		uiReinforce.failRefresh();
	}

	public void ReinforceSlotInit()
	{
		uiReinforce.ReinforceSlotInit();
	}
	#endregion

	#region Cash shop
	public void SelectCashShopItem(DHUIEvent_MainMenu_1_Main_CashShop.CashType cashType)
	{
		uiCashShop.SelectCashShopItem(cashType);
	}

	public void BuyCashShopItem(DHUIEvent_MainMenu_1_Main_CashShop.CashType cashType)
	{
		uiCashShop.BuyCashShopItem(cashType);
	}

	public void SelectBoostShopItem(DHUIEvent_MainMenu_1_Main_CashShop.BoostType boostType)
	{
		uiCashShop.SelectBoostShopItem(boostType);
	}

	public void BuyBoostShopItem(DHUIEvent_MainMenu_1_Main_CashShop.BoostType boostType)
	{
		uiCashShop.BuyBoostShopItem(boostType);
	}

	public void SelectGemShopItem(DHUIEvent_MainMenu_1_Main_CashShop.GemType gemType)
	{
		uiCashShop.SelectGemShopItem(gemType);
	}

	public void BuyGemShopItem(DHUIEvent_MainMenu_1_Main_CashShop.GemType gemType)
	{
		uiCashShop.BuyGemShopItem(gemType);
	}
	#endregion

	#region Friends and messages
	public void SelectMessageMenu(DHUIEvent_MainMenu_1_Main_Message.MessageMenuType menuType)
	{
		uiMessage.SelectMessageMenu(menuType);
	}

	public void Friend_Invite(string FriendNick)
	{
		uiMessage.Friend_Invite(FriendNick);
	}

	public void Friend_Reinvite()
	{
		uiMessage.Friend_Reinvite();
	}

	public void SelectFriend(Transform fTransform)
	{
		uiMessage.SelectFriend(fTransform);
	}

	public void SelectMessage(Transform mTransform)
	{
		uiMessage.SelectMessage(mTransform);
	}

	public void Friend_Acceptorreject(bool acceptorreject)
	{
		uiMessage.Friend_Acceptorreject(acceptorreject);
	}
	#endregion

	#region Rooms
	/// <summary>
	/// The popup that chooses the game: a single play against the AI or a PvP match.
	/// </summary>
	public void OpenGameStartPanel(bool active)
	{
		panel_Center.FindChild("Panel_Play/Panel_PopupGameStart").gameObject.SetActive(active);
	}

	/// <summary>
	/// Starts a game with the player's hero, which he must own: a single play against the AI (its room's choices), or
	/// a PvP match of this type through the game server.
	/// </summary>
	public void StartGame(bool PvP_Play, BattleFieldCommon.Operations.ROOM_WARINFO MatchType)
	{
		panel_Center.FindChild("Panel_Play/Panel_PopupGameStart").gameObject.SetActive(false);
		DHItemData hero = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, DHNetworkManager.Singleton.ClientData.UserData.Hero);
		if (null == hero || 1 > hero.Count)
		{
			ShowNotice(DHLocalization.getString("shop4"));
			return;
		}
		if (PvP_Play)
			uiPvPRoom.StartMatching(MatchType);
		else
			uiAIRoom.StartGame();
	}

	/// <summary>
	/// Makes a PvP room on the game server, for friends to join.
	/// </summary>
	public void GameRoomMake()
	{
		panel_Center.FindChild("Panel_Play/Panel_PopupGameMakeRoom").gameObject.SetActive(false);
		uiPvPRoom.MakeRoom();
	}

	public void AIPlayerMenu(int playerSlotNumber, DHUIEvent_MainMenu_1_Main_AIRoom.HeroMenu selectMenu)
	{
		uiAIRoom.AIPlayerMenu(playerSlotNumber, selectMenu);
	}

	public void AIRoomMenuSelect(DHUIEvent_MainMenu_1_Main_AIRoom.RoomMenu selectMenu, int value)
	{
		uiAIRoom.AIRoomMenuSelect(selectMenu, value);
	}

	public void PlayerMenu(DHUIEvent_MainMenu_1_Main_PvPRoom.Player playerColor, int playerSlotNumber, DHUIEvent_MainMenu_1_Main_PvPRoom.HeroMenu selectMenu)
	{
		uiPvPRoom.PlayerMenu(playerColor, playerSlotNumber, selectMenu);
	}

	public void RoomMenuSelect(DHUIEvent_MainMenu_1_Main_PvPRoom.RoomMenu selectMenu, int value)
	{
		uiPvPRoom.RoomMenuSelect(selectMenu, value);
	}

	public void InvitationAsk(Transform buttonTrans, long fusn)
	{
		uiPvPRoom.InvitationAsk(buttonTrans, fusn);
	}

	public void InvitationAccept(DHInvitationData invitationData)
	{
		uiPvPRoom.InvitationAccept(invitationData);
	}

	public void InvitationAcceptYes()
	{
		uiPvPRoom.InvitationAcceptYes();
	}

	public void ClosePvPInvitationList()
	{
		panel_Center.FindChild("Panel_PvPInvitationList").gameObject.SetActive(false);
	}
	#endregion
}
