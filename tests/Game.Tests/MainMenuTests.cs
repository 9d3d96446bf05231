/*
 * Tests the main menu after a saved login. Lobby writes an accounts file for a GameWebServer, sets
 * its sale and stores USERID and PASSWORD in PlayerPrefs. It then starts the intro, accepts the
 * notice and returns the DHScene_MainMenu once the intro root is gone and the menu's uiEvent
 * exists. Tests press NGUI objects under SceneRoot_MainMenu by full path with Click, which sends
 * OnClick and runs one frame, and they wait with Until for anything answered over HTTP. Room and
 * invitation tests construct a BattleFieldServer from the GameServer setting before Lobby and wait
 * for GameServer_LoginAccepted. Dispose fails a test that logged any line starting with
 * "Exception".
 */
using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.IO;
using System.Threading;
using GameServer;
using UnityEngine;
using WebServer;
using Xunit;

/// <summary>
/// The main menu (lobby) after the login against the web server stand-in: panels, options, hero and skin choice,
/// the hero shop, boosts, spell scrolls, gem reinforcement and the sale banners.
/// </summary>
public class MainMenuTests : Frames
{
	/// <summary>
	/// Find resolves paths from SceneRoot_MainMenu itself rather than from an anchor, so every path
	/// carries one of these prefixes.
	/// </summary>
	const string Center = "UIScreenSpace/Camera/Anchor_Center/Panel_Main/";
	const string Menu = "UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Menu/";

	/// <summary>
	/// Codes built with DHUniqueCodeInfo.MakeUniqueCode; each gem pair differs only in the third
	/// argument, and the reinforce test expects four PhysicalGem1 to yield one PhysicalGem2.
	/// </summary>
	static readonly uint Magician = DHUniqueCodeInfo.MakeUniqueCode(3, 4, 0);
	static readonly uint Berserker = DHUniqueCodeInfo.MakeUniqueCode(3, 6, 0);
	static readonly uint MagicianSkin = DHUniqueCodeInfo.MakeUniqueCode(4, 4, 1);
	static readonly uint LifeGem1 = DHUniqueCodeInfo.MakeUniqueCode(5, 1, 1);
	static readonly uint LifeGem2 = DHUniqueCodeInfo.MakeUniqueCode(5, 1, 2);
	static readonly uint PhysicalGem1 = DHUniqueCodeInfo.MakeUniqueCode(5, 9, 1);
	static readonly uint PhysicalGem2 = DHUniqueCodeInfo.MakeUniqueCode(5, 9, 2);

	/// <summary>
	/// Read at construction, before Lobby changes baseURL, so Dispose can put it back.
	/// </summary>
	readonly string settingURL = DHWebServerRequest.baseURL;
	readonly DHMyInfoManager myInfo = DHMyInfoManager.Singleton;
	GameWebServer server;

	public override void Dispose()
	{
		// The lines are collected first and asserted only at the end, so a failing assertion still
		// comes after the server is stopped and the URL restored; an exception from Dispose fails
		// the test even when its body passed.
		string[] exceptions = Debug.lines.FindAll(line => line.StartsWith("Exception")).ToArray();
		// Reset because some tests leave gameState changed, such as JoinFailed after the
		// invitation to a room that is gone.
		DHGlobalData.Singleton.gameState = DHGlobalData.GameState.Null;
		base.Dispose();
		server.Stop();
		DHWebServerRequest.baseURL = settingURL;
		Assert.Empty(exceptions);
	}

	#region Helpers
	/// <summary>
	/// Starts the web server with Ann's account (her Magician, his first skin, her gold, gems and gems items) and logs
	/// in with her saved login until the main menu runs.
	/// </summary>
	DHScene_MainMenu Lobby(int Gold, int Gem, string Items, uint Sale = 0, uint SaleKind = (uint)DHItemManager.KIND_OF_ITEM.GEM, string AnnFriends = null)
	{
		// with AnnFriends (her friends: usn and state), Bob's account (10002) is there too
		string bob = null == AnnFriends ? string.Empty : ",\"friends\":{" + AnnFriends + "}},{\"usn\":10002,\"account\":\"bob@example.com\",\"nickname\":\"Bob\"";
		string accounts = Path.Combine(Application.persistentDataPath, "Accounts.json");
		Directory.CreateDirectory(Application.persistentDataPath);
		// Items is spliced into the items array after the two owned codes, so it must be empty or
		// start with a comma, as ",{"code":...,"count":4}" does. With AnnFriends "10002":0 in
		// quotes, bob closes the first object with friends {"10002":0} and opens the 10002
		// account, whose closing brace is the final one before "]". With null, the first object
		// simply ends there.
		File.WriteAllText(accounts, "[{\"usn\":10001,\"account\":\"ann@example.com\",\"password\":\"" + DHUtility.GetMD5String("secret1")
			+ "\",\"nickname\":\"Annie\",\"gold\":" + Gold + ",\"gem\":" + Gem + ",\"hero\":" + Magician + ",\"items\":["
			+ "{\"code\":" + Magician + ",\"count\":1},{\"code\":" + MagicianSkin + ",\"count\":1}" + Items + "]" + bob + "}]");
		server = new GameWebServer(0, Path.Combine(Resources.Folder, "GameData"), accounts);
		// A sale of 0 with the GEM kind is the default; tests pass 20 or 30 with a kind to turn a
		// sale on.
		server.SetSale((int)SaleKind, Sale);
		server.Start();
		DHWebServerRequest.baseURL = server.BaseURL;
		PlayerPrefs.SetString("USERID", "ann@example.com");
		// The saved login lets the intro log in by itself after the notice; PASSWORD must match
		// the hash written to the accounts file.
		PlayerPrefs.SetString("PASSWORD", DHUtility.GetMD5String("secret1"));
		// DHMyInfoManager is reached through its Singleton, so its scroll info and selected skin
		// are reset before each lobby.
		myInfo.scrollInfo = new ScrollInfo();
		myInfo.SelectHeroSkinItem = 0;

		Player.Start("Scene_Intro");
		// The null check covers frames before the intro root exists; activeSelf is read on the
		// notice panel itself.
		Assert.True(Until(() => null != GameObject.Find("SceneRoot_Intro") && GameObject.Find("SceneRoot_Intro").transform.FindChild("UIScreenSpace/Camera/Anchor_Center/Panel_Notice").gameObject.activeSelf));
		GameObject.Find("SceneRoot_Intro").SendMessage("SelectItem", DHUIEvent_Login_0_Start.Item.Notice);
		// Waiting until uiEvent is set lets callers read scene.uiEvent as soon as Lobby returns.
		Assert.True(Until(() => null == GameObject.Find("SceneRoot_Intro") && null != Scene() && null != Scene().uiEvent));
		return Scene();
	}

	static DHScene_MainMenu Scene()
	{
		GameObject root = GameObject.Find("SceneRoot_MainMenu");
		return null == root ? null : root.GetComponent<DHScene_MainMenu>();
	}

	// WWW is real HTTP: frames run in real time (up to 10 s) until the answers have come
	static bool Until(Func<bool> Condition)
	{
		Stopwatch clock = Stopwatch.StartNew();
		return Player.RunUntil(() => { Thread.Sleep(1); return Condition() || clock.Elapsed.TotalSeconds > 10; }, int.MaxValue) && Condition();
	}

	static Transform Find(string Path)
	{
		return GameObject.Find("SceneRoot_MainMenu").transform.FindChild(Path);
	}

	static bool Active(string Path)
	{
		return Find(Path).gameObject.activeInHierarchy;
	}

	static string Text(string LabelPath)
	{
		return Find(LabelPath).GetComponent<NGUILabel>().text;
	}

	static void Click(string Path)
	{
		Find(Path).gameObject.SendMessage("OnClick");
		// OnClick runs synchronously; the one frame after it lets per-frame updates run before the
		// next Click or assertion.
		Player.RunFrame();
	}

	int Gold
	{
		// Reads the client's MoneyManager, so gold checks after a purchase wait until the server's
		// answer has reached the client.
		get { return myInfo.MoneyManager.Gold; }
	}
	#endregion

	[Fact]
	public void MenuButtonsOpenTheirPanelsAndTabsAndBackReturnsToTheMain()
	{
		DHScene_MainMenu scene = Lobby(20000, 50, string.Empty);
		Assert.True(Active(Center + "Panel_Play"));
		Assert.Equal("Annie", Text("UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Info/Nick_Label"));

		Click(Menu + "CashShop");
		Assert.Equal(DHUIEvent_MainMenu.Panel_Main.CashShop, scene.uiEvent.CurrentSceneType);
		Assert.False(Active(Center + "Panel_Play"));
		// The cash shop opens on the soul panel, and CashTab switches it to the boost panel.
		Assert.True(Active(Center + "Panel_CashShop/Panel_Soul"));
		Click(Center + "Panel_CashShop/CashTab");
		Assert.True(Active(Center + "Panel_CashShop/Panel_Boost"));
		Assert.False(Active(Center + "Panel_CashShop/Panel_Soul"));
		Assert.True(Active(Menu + "Panel_BackButton"));

		Click(Menu + "Panel_BackButton");
		Assert.True(Active(Center + "Panel_Play"));
		Assert.False(Active(Center + "Panel_CashShop"));

		Click(Menu + "Workmanship");
		Assert.True(Active(Center + "Panel_GemControl/Panel_Reinforce"));
		// One more frame passes before Panel_Crafting is checked to be inactive.
		Player.RunFrame();
		Assert.False(Active(Center + "Panel_GemControl/Panel_Crafting"));
		// Escape from the gem control returns to the main panel, just as the back button did from
		// the cash shop.
		Input.PressKey(KeyCode.Escape);
		Player.RunFrame();
		Assert.Equal(DHUIEvent_MainMenu.Panel_Main.Main, scene.uiEvent.CurrentSceneType);
		Assert.True(Active(Center + "Panel_Play"));
	}

	[Fact]
	public void OptionsToggleSoundVibrationAndInvitesIntoPlayerPrefs()
	{
		DHScene_MainMenu scene = Lobby(20000, 50, string.Empty);
		Click(Menu + "Option");
		Click(Center + "Panel_Option/SoundTab");
		// Each option is clicked once. The results are bgm off with a muted source and an
		// unchecked box, vibration on, and invites off with ClientData.isInvite false.
		Click(Center + "Panel_Option/Sound/Bgm");
		Click(Center + "Panel_Option/OptionTab");
		Click(Center + "Panel_Option/Option/Vib");
		Click(Center + "Panel_Option/Option/Invite");

		Assert.Equal(DHOptionDefine.OPTIONCODE_SOUNDBGM_OFF, PlayerPrefs.GetInt(DHOptionDefine.PREFERENCEKEY_SOUND_BGM));
		Assert.True(scene.transform.FindChild("CameraManager/Camera/Bgm").GetComponent<AudioSource>().mute);
		Assert.False(Find(Center + "Panel_Option/Sound/Bgm").GetComponent<NGUICheckbox>().isChecked);
		Assert.Equal(DHOptionDefine.OPTIONCODE_VIBRATION_ON, PlayerPrefs.GetInt(DHOptionDefine.PREFERENCEKEY_VIBRATION));
		Assert.Equal(DHOptionDefine.OPTIONCODE_INVITE_OFF, PlayerPrefs.GetInt(DHOptionDefine.PREFERENCEKEY_INVITE));
		Assert.False(DHNetworkManager.Singleton.ClientData.isInvite);
	}

	[Fact]
	public void NicknameChangesThroughTheWebServerForGold()
	{
		Lobby(20000, 50, string.Empty);
		Click(Menu + "Option");
		// The first NickConfirm opens the change popup and Yes enables the field; the second
		// NickConfirm sends the new name.
		Click(Center + "Panel_Option/Info/NickConfirm");
		Click(Center + "Panel_Option/panel_Popup_NickChange/Yes");
		Find(Center + "Panel_Option/Info/Input/Nickname").GetComponent<NGUILabel>().text = "Annabel";
		Click(Center + "Panel_Option/Info/NickConfirm");

		Assert.True(Until(() => "Annabel" == Text("UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Info/Nick_Label")));
		Assert.Equal("Annabel", DHNetworkManager.Singleton.ClientData.UserData.Nickname);
		// The change costs 5000 gold here: 20000 before, 15000 after the server's answer.
		Assert.Equal(15000, Gold);
		Assert.Equal(DHLocalization.getString("login24"), Text(Center + "Panel_Popup_NoticeMessage/NoticeMessage"));
	}

	[Fact]
	public void EmptyNicknameIsRefused()
	{
		Lobby(20000, 50, string.Empty);
		Click(Menu + "Option");
		Click(Center + "Panel_Option/Info/NickConfirm");
		Click(Center + "Panel_Option/panel_Popup_NickChange/Yes");
		Find(Center + "Panel_Option/Info/Input/Nickname").GetComponent<NGUILabel>().text = string.Empty;
		Click(Center + "Panel_Option/Info/NickConfirm");
		// Ten frames with a predicate that never holds; the empty name is refused with login6, and
		// neither the nickname nor the gold changes.
		Player.RunUntil(() => false, 10);

		Assert.True(Active(Center + "Panel_Popup_NoticeMessage"));
		Assert.Equal(DHLocalization.getString("login6"), Text(Center + "Panel_Popup_NoticeMessage/NoticeMessage"));
		Assert.Equal("Annie", DHNetworkManager.Singleton.ClientData.UserData.Nickname);
		Assert.Equal(20000, Gold);
	}

	[Fact]
	public void HeroListShowsAHerosPricesAndTheCarouselSwipesToAnOwnedSkin()
	{
		Lobby(20000, 50, string.Empty);
		Click(Center + "Panel_Play/HeroList/Hero_02");
		Assert.Equal("Berserker", Text(Center + "Panel_Play/HeroName"));
		// Selecting an unowned hero still sets UserData.Hero and shows GoldBuy. Its price carries
		// a thousands separator, unlike Gold_Label, which shows 5000 in the purchase test.
		Assert.Equal(Berserker, DHNetworkManager.Singleton.ClientData.UserData.Hero);
		Assert.True(Active(Center + "Panel_Play/GoldBuy"));
		Assert.Equal("15,000", Text(Center + "Panel_Play/GoldBuy/GoldPrice"));

		Click(Center + "Panel_Play/HeroList/Hero_01");
		Assert.Equal(Magician, DHNetworkManager.Singleton.ClientData.UserData.Hero);
		Assert.False(Active(Center + "Panel_Play/GoldBuy"));

		// a swipe to the right brings the first skin to the center
		Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(100, 0) });
		Player.RunFrame();
		// The Moved touch at x 200 comes one frame after the Began touch at x 100, a move of 100
		// pixels, after which the skin change is awaited.
		Input.AddTouch(new Touch { phase = TouchPhase.Moved, position = new Vector2(200, 0) });
		Assert.True(Until(() => MagicianSkin == DHNetworkManager.Singleton.ClientData.UserData.Skin));
		Assert.Equal(1, DHMyInfoManager.Singleton.skin);
	}

	[Fact]
	public void HeroIsBoughtWithGoldThroughTheWebServer()
	{
		Lobby(20000, 50, string.Empty);
		Click(Center + "Panel_Play/HeroList/Hero_02");
		Click(Center + "Panel_Play/GoldBuy");
		Assert.Equal("15,000", Text(Center + "Panel_Play/Panel_PopupHeroBuy/Price"));
		Click(Center + "Panel_Play/Panel_PopupHeroBuy/Yes");

		// Buying the 15,000 hero leaves 20000 - 15000 = 5000; its item count becomes 1 and GoldBuy
		// hides.
		Assert.True(Until(() => 5000 == Gold));
		Assert.Equal(1, myInfo.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, Berserker).Count);
		Assert.False(Active(Center + "Panel_Play/GoldBuy"));
		Assert.Equal("5000", Text("UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Info/Gold_Label"));
	}

	[Fact]
	public void HeroOnSaleIsAskedAndChargedAtItsEventPrice()
	{
		// 13000 gold with a sale of 20 on heroes; both the shown price and the charge are 12,000,
		// leaving 13000 - 12000 = 1000.
		Lobby(13000, 50, string.Empty, 20, (uint)DHItemManager.KIND_OF_ITEM.HERO);
		Click(Center + "Panel_Play/HeroList/Hero_03");
		Assert.Equal("12,000", Text(Center + "Panel_Play/GoldBuy/GoldPrice"));
		Click(Center + "Panel_Play/GoldBuy");
		Assert.Equal("12,000", Text(Center + "Panel_Play/Panel_PopupHeroBuy/Price"));
		Click(Center + "Panel_Play/Panel_PopupHeroBuy/Yes");

		Assert.True(Until(() => 1000 == Gold));
		Assert.Equal("1000", Text("UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Info/Gold_Label"));
	}

	[Fact]
	public void TooLittleGoldRefusesThePurchase()
	{
		// 1000 gold is below the 15,000 price, so gold2 is shown and neither the gold nor the item
		// count changes.
		Lobby(1000, 50, string.Empty);
		Click(Center + "Panel_Play/HeroList/Hero_02");
		Click(Center + "Panel_Play/GoldBuy");
		Click(Center + "Panel_Play/Panel_PopupHeroBuy/Yes");
		Player.RunUntil(() => false, 10);

		Assert.Equal(DHLocalization.getString("gold2"), Text(Center + "Panel_Popup_NoticeMessage/NoticeMessage"));
		Assert.Equal(1000, Gold);
		Assert.Equal(0, myInfo.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, Berserker).Count);
	}

	[Fact]
	public void ARunningBoostIsNotBoughtTwice()
	{
		Lobby(20000, 50, string.Empty);
		Click(Menu + "CashShop");
		Click(Center + "Panel_CashShop/CashTab");
		Click(Center + "Panel_CashShop/Panel_Boost/Gold_Term_1");
		Assert.True(Active(Center + "Panel_CashShop/Panel_Popup_BuyCash"));
		Click(Center + "Panel_CashShop/Panel_Popup_BuyCash/Yes");
		// The first boost costs 5000 (20000 to 15000) and sets GoldTime later than now.
		Assert.True(Until(() => 15000 == Gold));
		Assert.True(DateTime.Parse(myInfo.boostInfo.GoldTime) > DateTime.Now);

		// The purchase notice is dismissed first so the second click reaches the boost button.
		Click(Center + "Panel_Popup_NoticeMessage/Yes");
		Click(Center + "Panel_CashShop/Panel_Boost/Gold_Term_1");
		Assert.False(Active(Center + "Panel_CashShop/Panel_Popup_BuyCash"));
		Assert.Equal(DHLocalization.getString("shop6"), Text(Center + "Panel_Popup_NoticeMessage/NoticeMessage"));
		// While the boost runs, the second click opens no buy popup, shows shop6 and spends
		// nothing.
		Assert.Equal(15000, Gold);
	}

	[Fact]
	public void SpellScrollsOfTheAIRoomCostTheirPriceAndTwoAtMost()
	{
		Lobby(1000, 50, string.Empty);
		// GameStart receives OnActivate(true) instead of OnClick, followed by one frame before
		// AIGame is pressed.
		Find(Menu + "GameStart").gameObject.SendMessage("OnActivate", true);
		Player.RunFrame();
		Click(Center + "Panel_Play/Panel_PopupGameStart/AIGame");
		Assert.True(Active(Center + "Panel_AIRoom"));
		Assert.Equal("500", Text(Center + "Panel_AIRoom/Scrolls/Scroll_5/Price"));

		Click(Center + "Panel_AIRoom/Scrolls/Scroll_5");
		Click(Center + "Panel_AIRoom/Scrolls/Scroll_1");
		Click(Center + "Panel_AIRoom/Scrolls/Scroll_3");
		// 1000 - 500 for Scroll_5 leaves 500, and 200 remains after Scroll_1, so Scroll_1 costs
		// 300 here. Scroll_3 is not taken: no check mark, and the gold stays at 200.
		Assert.Equal(200, Gold);
		Assert.Equal("12_1_5", Find(Center + "Panel_AIRoom/SingleBoost1").GetComponent<NGUISprite>().spriteName);
		Assert.Equal("12_1_1", Find(Center + "Panel_AIRoom/SingleBoost2").GetComponent<NGUISprite>().spriteName);
		Assert.False(Active(Center + "Panel_AIRoom/Scrolls/Scroll_3/CheckImage"));
		Assert.Equal("200", Text(Center + "Panel_AIRoom/MyMoney/Gold"));

		Click(Center + "Panel_AIRoom/ExitButton");
		// Leaving the room gives back the scroll gold, so the balance is 1000 again.
		Assert.Equal(1000, Gold);
		Assert.True(Active(Center + "Panel_Play"));
	}

	[Fact]
	public void GemsAreReinforcedThroughTheWebServer()
	{
		// Four PhysicalGem1 fill the four reinforce slots; the Gem value of 5 passed here is
		// followed by a SoulStone count of 4 after reinforcing.
		Lobby(20000, 5, ",{\"code\":" + PhysicalGem1 + ",\"count\":4}");
		Click(Menu + "Workmanship");
		Transform grid = Find(Center + "Panel_GemControl/Panel_Reinforce/Panel_Popup/Panel_ItemInven/ItemGrid");
		foreach (string slot in new[] { "ReinforceCenter", "ReinforceSide/ReinforceTop", "ReinforceSide/ReinforceLeft", "ReinforceSide/ReinforceRight" })
		{
			Click(Center + "Panel_GemControl/Panel_Reinforce/Reinforce/" + slot);
			// includeInactive true also finds inactive grid items; Array.Find returns the first
			// item with the code, so the same stack supplies each slot.
			Array.Find(grid.GetComponentsInChildren<DHUIButton_SelectReinforcePopupItem>(true), item => PhysicalGem1 == item.ItemCode).SendMessage("OnClick");
		}
		// Four identical gems give a 100% chance.
		Assert.Equal("100%", Text(Center + "Panel_GemControl/Panel_Reinforce/Reinforce_Chance"));

		Click(Center + "Panel_GemControl/Panel_Reinforce/ButtonReinforce");
		Click(Center + "Panel_GemControl/Panel_Reinforce/Panel_Popup_Reinforce/Yes");

		Assert.True(Until(() => Active(Center + "Panel_GemControl/Panel_Reinforce/ItemAcquired")));
		Assert.Equal("5_9_2", Find(Center + "Panel_GemControl/Panel_Reinforce/ItemAcquired/ItemIcon").GetComponent<NGUISprite>().spriteName);
		Assert.Equal(1, myInfo.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, PhysicalGem2).Count);
		// All four PhysicalGem1 are used up and one PhysicalGem2 is added.
		Assert.Equal(0, myInfo.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, PhysicalGem1).Count);
		Assert.Equal(4, myInfo.MoneyManager.SoulStone);
	}

	[Fact]
	public void ReinforceSortOrdersTheGemsByGradeAndBack()
	{
		// Three LifeGem1 and two LifeGem2, so the sort has two grades to order.
		Lobby(20000, 5, ",{\"code\":" + LifeGem1 + ",\"count\":3},{\"code\":" + LifeGem2 + ",\"count\":2}");
		Click(Menu + "Workmanship");
		Click(Center + "Panel_GemControl/Panel_Reinforce/Reinforce/ReinforceCenter");
		DHUIButton_SelectReinforcePopupItem[] items = Find(Center + "Panel_GemControl/Panel_Reinforce/Panel_Popup/Panel_ItemInven/ItemGrid").GetComponentsInChildren<DHUIButton_SelectReinforcePopupItem>(true);
		Transform lower = Array.Find(items, item => LifeGem1 == item.ItemCode).transform;
		Transform higher = Array.Find(items, item => LifeGem2 == item.ItemCode).transform;

		Click(Center + "Panel_GemControl/Panel_Reinforce/Panel_Popup/ReinforceInven_Sort");
		// The first sort puts the higher gem left of the lower one, with name prefixes 3_ and 4_;
		// the second sort reverses the order, giving 1_ and 2_ with the lower gem first.
		Assert.StartsWith("3_", higher.name);
		Assert.StartsWith("4_", lower.name);
		Assert.True(higher.localPosition.x < lower.localPosition.x);

		Click(Center + "Panel_GemControl/Panel_Reinforce/Panel_Popup/ReinforceInven_Sort");
		Assert.StartsWith("1_", lower.name);
		Assert.StartsWith("2_", higher.name);
		Assert.True(lower.localPosition.x < higher.localPosition.x);

		// Clicking a sorted grid item puts it into the center slot: the same icon sprite, and
		// centerSlotCode becomes LifeGem1.
		lower.SendMessage("OnClick");
		Assert.Equal(lower.FindChild("ItemIcon").GetComponent<NGUISprite>().spriteName, Find(Center + "Panel_GemControl/Panel_Reinforce/Reinforce/ReinforceCenter/Reinforce_Slot/ItemIcon").GetComponent<NGUISprite>().spriteName);
		Assert.Equal(LifeGem1, Scene().uiEvent.uiReinforce.centerSlotCode);
	}

	[Fact]
	public void GemSaleShowsItsBannerAndLowersTheGemPrice()
	{
		Lobby(20000, 50, string.Empty, 20);
		Click(Menu + "CashShop");
		Click(Center + "Panel_CashShop/GemTab");
		Assert.True(Active(Center + "Panel_CashShop/Panel_Gem/GemDiscount"));
		Assert.False(Active(Center + "Panel_CashShop/Panel_Soul/Sale_20"));
		Assert.Equal("800", Text(Center + "Panel_CashShop/Panel_Gem/Life/Price"));

		Click(Center + "Panel_CashShop/Panel_Gem/Life");
		// A gem sale of 20 shows a price of 800, and buying one Life gem takes 20000 to 19200,
		// exactly that price.
		Assert.True(Until(() => 19200 == Gold));
		Assert.Equal(1, myInfo.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, LifeGem1).Count);
	}

	[Fact]
	public void BackKeyInTheLobbyAsksToEndTheGame()
	{
		// No gold or gems are needed; Escape in the lobby keeps the current scene and shows an
		// alert with a second button.
		DHScene_MainMenu scene = Lobby(0, 0, string.Empty);
		Input.PressKey(KeyCode.Escape);
		Player.RunFrame();

		DHUIAlertView alert = DHUIAlertView.GetAlertView();
		Assert.Same(scene, DHGameManager.Singleton.currScene);
		Assert.True(alert.gameObject.activeSelf);
		Assert.True(alert.transform.FindChild("ButtonPack/Button2").gameObject.activeSelf);
	}

	[Fact]
	public void AnInvitationToARoomThatIsGoneEndsInAnAlertAndLogsOutOfTheGameServer()
	{
		// Constructed before Lobby so the login can reach the game server once the main menu
		// loads; the instance is not kept in a variable.
		new BattleFieldServer(DHWebServerRequest.ReadSetting("GameServer"));
		DHScene_MainMenu scene = Lobby(20000, 50, string.Empty);
		DHNetworkManager net = DHNetworkManager.Singleton;
		Assert.True(Until(() => DHNetworkManager.ServerMode.GameServer_LoginAccepted == net.CurrentServerMode));

		// Room 99 is never made on the game server here, so accepting ends in JoinFailed, a
		// disconnection, msg17 and ServerMode.Invalid.
		DHInvitationData invitation = new DHInvitationData();
		invitation.nickname = "Bob";
		invitation.roomNumber = 99;
		invitation.roomMasterUSN = 22;
		scene.SendMessage("InvitationAccept", invitation);
		Click(Center + "Panel_Popup_InvitationAccept/Yes");

		Assert.True(Until(() => DHGlobalData.GameState.JoinFailed == DHGlobalData.Singleton.gameState && net.gameServer.IsDisConnected));
		Assert.True(Active(Center + "AlertView"));
		Assert.Equal(DHLocalization.getString("msg17"), Text(Center + "AlertView/MainText"));
		Assert.Equal(DHNetworkManager.ServerMode.Invalid, net.CurrentServerMode);
	}

	[Fact]
	public void APvPRoomIsMadeOnTheGameServerAndItsStartStartsTheWar()
	{
		new BattleFieldServer(DHWebServerRequest.ReadSetting("GameServer"));
		Lobby(0, 0, string.Empty);
		DHNetworkManager net = DHNetworkManager.Singleton;
		Assert.True(Until(() => DHNetworkManager.ServerMode.GameServer_LoginAccepted == net.CurrentServerMode));

		Find(Menu + "GameStart").SendMessage("OnActivate", true);
		Click(Center + "Panel_Play/Panel_PopupGameStart/MakeRoom");
		// The new room holds just this player, who is also its master.
		Assert.True(Until(() => null != net.currRoom && 1 == net.currRoom.GetUserLength()));
		Assert.Equal(net.ClientData.UserData.UserID, net.currRoom.roomMaster);
		Assert.True(Active(Center + "Panel_PvPRoom"));

		Click(Center + "Panel_PvPRoom/StartButton");
		// RoomState is compared by order, so any state from Loading on counts; PrevRoomInfo
		// records the room number.
		Assert.True(Until(() => DHGameRoomData.RoomState.Loading <= net.currRoom.state));
		Assert.Equal(net.currRoom.RoomNumber, DHGlobalData.Singleton.PrevRoomInfo.roomNumber);
	}

	[Fact]
	public void LogoutForgetsTheSavedLoginLeavesTheGameServerAndShowsTheLogin()
	{
		new BattleFieldServer(DHWebServerRequest.ReadSetting("GameServer"));
		Lobby(20000, 50, string.Empty);
		DHNetworkManager net = DHNetworkManager.Singleton;
		Assert.True(Until(() => DHNetworkManager.ServerMode.GameServer_LoginAccepted == net.CurrentServerMode));

		Click(Menu + "Option");
		Click(Center + "Panel_Option/OptionTab");
		Click(Center + "Panel_Option/Option/LogOut");
		Click(Center + "Panel_Option/panel_Popup_Logout/Yes");

		const string Intro = "SceneRoot_Intro/UIScreenSpace/Camera/Anchor_Center/";
		// After logout the intro is back; its objects are found by full path because Find here
		// only searches under the main menu root.
		Assert.True(Until(() => null != GameObject.Find(Intro + "Panel_Notice") && GameObject.Find(Intro + "Panel_Notice").activeSelf));
		GameObject.Find("SceneRoot_Intro").SendMessage("SelectItem", DHUIEvent_Login_0_Start.Item.Notice);
		Player.RunUntil(() => false, 10);
		Assert.True(GameObject.Find(Intro + "Panel_Main/Panel_Popup_Login").activeInHierarchy);
		// Logout cleared both saved values, so after the notice the login panel shows instead of a
		// saved login, and the game server connection is closed.
		Assert.Equal(string.Empty, PlayerPrefs.GetString("USERID"));
		Assert.Equal(string.Empty, PlayerPrefs.GetString("PASSWORD"));
		Assert.True(net.gameServer.IsDisConnected);
	}

	[Fact]
	public void AGemSlotIsFilledAndEmptiedByClicks()
	{
		Lobby(20000, 50, ",{\"code\":" + LifeGem1 + ",\"count\":1}");
		Click(Menu + "GemSlot");
		// Until is used even for the first sprite; 5_1_a is what the slot shows before filling and
		// after ItemRemove.
		Assert.True(Until(() => "5_1_a" == Find(Center + "Panel_GemControl/Panel_Insignia/Slot_00").GetComponent<NGUISprite>().spriteName));

		Click(Center + "Panel_GemControl/Panel_Insignia/Slot_00");
		Click(Center + "Panel_GemControl/Panel_InsigniaInven/AttackTab");
		// GetComponentInChildren takes the first active item of the attack tab grid.
		Find(Center + "Panel_GemControl/Panel_InsigniaInven/ItemGrid").GetComponentInChildren<DHUIButton_SelectReinforcePopupItem>().SendMessage("OnClick");
		Click(Center + "Panel_GemControl/Panel_Insignia/ItemChange");
		Assert.True(Until(() => "5_1_1" == Find(Center + "Panel_GemControl/Panel_Insignia/Slot_00").GetComponent<NGUISprite>().spriteName));

		Click(Center + "Panel_GemControl/Panel_Insignia/ItemRemove");
		Assert.True(Until(() => "5_1_a" == Find(Center + "Panel_GemControl/Panel_Insignia/Slot_00").GetComponent<NGUISprite>().spriteName));
	}

	[Fact]
	public void AFriendRequestIsSentByNicknameAndWaitsInTheFriendList()
	{
		// An empty AnnFriends adds the 10002 account with no friends; the invite by nickname
		// creates a grid entry named by that usn, with Waiting active.
		Lobby(20000, 50, string.Empty, AnnFriends: string.Empty);
		Click(Menu + "Message");
		Click(Center + "Panel_Message/MessageTab");
		Assert.True(Active(Center + "Panel_Message/Panel_Messages"));
		Click(Center + "Panel_Message/FriendTab");
		Click(Center + "Panel_Message/InviteFriend");
		Find(Center + "Panel_Message/Panel_Popup_FriendInvite/NicknameInput/label").GetComponent<NGUILabel>().text = "Bob";
		Click(Center + "Panel_Message/Panel_Popup_FriendInvite/Invite");

		Assert.False(Active(Center + "Panel_Message/Panel_Popup_FriendInvite"));
		Assert.True(Until(() => null != Find(Center + "Panel_Message/Panel_Friend/FriendGrid/10002")));
		Assert.True(Active(Center + "Panel_Message/Panel_Friend/FriendGrid/10002/Waiting"));
		// Clicking a waiting entry opens the re-invite popup.
		Click(Center + "Panel_Message/Panel_Friend/FriendGrid/10002");
		Assert.True(Active(Center + "Panel_Message/Panel_Popup_FriendReInvite"));
	}

	[Fact]
	public void AFriendIsInvitedIntoThePvPRoom()
	{
		new BattleFieldServer(DHWebServerRequest.ReadSetting("GameServer"));
		// The friends map holds 10002 with value 0; Friend_List is awaited for 10002 before the
		// room is made.
		Lobby(20000, 50, string.Empty, AnnFriends: "\"10002\":0");
		DHNetworkManager net = DHNetworkManager.Singleton;
		Click(Menu + "Message");
		Assert.True(Until(() => net.ClientData.Friend_List.ContainsKey(10002)));
		Click(Menu + "Panel_BackButton");
		Find(Menu + "GameStart").SendMessage("OnActivate", true);
		Click(Center + "Panel_Play/Panel_PopupGameStart/MakeRoom");
		Assert.True(Until(() => Active(Center + "Panel_PvPRoom") && null != net.currRoom));

		Click(Center + "Panel_PvPRoom/InviteButton");
		Click(Center + "Panel_PvPRoom/PvPFriendList/FriendGrid/10002");
		// After the invite, the friend's entry in the room list has its collider disabled.
		Assert.False(Find(Center + "Panel_PvPRoom/PvPFriendList/FriendGrid/10002").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TheBoostButtonShowsTheBoostPopup()
	{
		Lobby(20000, 50, string.Empty);
		Click(Menu + "Button_BoostPopup");

		Assert.True(Active(Center + "Panel_Play/Panel_PopupBoost"));
	}

	[Fact]
	public void AQuickMatchShowsTheRoomThatTheMatchingGives()
	{
		new BattleFieldServer(DHWebServerRequest.ReadSetting("GameServer"));
		Lobby(20000, 50, string.Empty);
		Find(Menu + "GameStart").SendMessage("OnActivate", true);
		Click(Center + "Panel_Play/Panel_PopupGameStart/QuickMatch");

		Assert.True(Until(() => Active(Center + "Panel_PvPRoom")));
		Assert.Equal(DHUIEvent_MainMenu.Panel_Main.PvPRoom, Scene().uiEvent.CurrentSceneType);
		// Slot 0 shows the level prefix followed by the account's nickname.
		Assert.Equal("Lv.1 Annie", Text(Center + "Panel_PvPRoom/Slot_0/Nickname"));
	}

	[Fact]
	public void WithInvitesOffAnInvitationDoesNotShow()
	{
		DHScene_MainMenu scene = Lobby(20000, 50, string.Empty);
		Click(Menu + "Option");
		Click(Center + "Panel_Option/OptionTab");
		// One click turns invites off (the options test shows one click gives INVITE_OFF), so
		// InvitationAccept shows no popup.
		Click(Center + "Panel_Option/Option/Invite");
		scene.SendMessage("InvitationAccept", new DHInvitationData());

		Assert.False(Active(Center + "Panel_Popup_InvitationAccept"));
	}

	[Fact]
	public void ASoulSaleShowsItsPercentBannerInTheCashShop()
	{
		// A sale of 30 on HIGHCODE_GOODS shows Sale_30, its background and the tab's event image,
		// and not Sale_20.
		Lobby(20000, 50, string.Empty, 30, DHUIEvent_MainMenu_1_Main_CashShop.HIGHCODE_GOODS);
		Click(Menu + "CashShop");

		Assert.True(Active(Center + "Panel_CashShop/Panel_Soul/Sale_30"));
		Assert.False(Active(Center + "Panel_CashShop/Panel_Soul/Sale_20"));
		Assert.True(Active(Center + "Panel_CashShop/Panel_Soul/SaleBackGround"));
		Assert.True(Active(Center + "Panel_CashShop/SoulTab/EventImage"));
	}
}
