/*
 * Drives the real intro and lobby scenes against a local game web server started for each test and
 * a phone store whose orders list records what every purchase sent. Lobby seeds an accounts file,
 * points the request base URL at the server, saves login credentials in PlayerPrefs and runs
 * frames until the main menu is ready. Buy then clicks through the shop, and the assertions poll
 * with Until because replies arrive over real HTTP. Dispose gathers logged exception lines, tears
 * everything down and restores the base URL and store, and only then fails the test if any
 * exception was logged.
 */
using System;
using System.IO;
using System.Threading;
using Store;
using UnityEngine;
using WebServer;
using Xunit;
using CashType = DHUIEvent_MainMenu_1_Main_CashShop.CashType;
using Stopwatch = System.Diagnostics.Stopwatch;

/// <summary>
/// Gem packs bought with real money in the lobby's cash shop: the handler of the store's market, the web server
/// stand-in and the phone's store stand-in, which answers unpaid unless the test sets it paid.
/// </summary>
public class PurchaseTests : Frames
{
	const string Shop = "UIScreenSpace/Camera/Anchor_Center/Panel_Main/Panel_CashShop/";
	const string Notice = "UIScreenSpace/Camera/Anchor_Center/Panel_Main/Panel_Popup_NoticeMessage/NoticeMessage";

	readonly string settingURL = DHWebServerRequest.baseURL;
	GameWebServer server;
	PhoneStore store;

	public override void Dispose()
	{
		// Exceptions are collected first but asserted last, so a failing assertion still leaves
		// the server stopped, the URL restored and the store reset for the next test.
		string[] exceptions = Debug.lines.FindAll(line => line.StartsWith("Exception")).ToArray();
		base.Dispose();
		server.Stop();
		DHWebServerRequest.baseURL = settingURL;
		PhoneStore.Reset();
		Assert.Empty(exceptions);
	}

	#region Helpers
	/// <summary>
	/// Ann, with 50 gems, logs in on this platform until the lobby runs; the store is new.
	/// </summary>
	DHScene_MainMenu Lobby(RuntimePlatform Platform)
	{
		string accounts = Path.Combine(Application.persistentDataPath, "Accounts.json");
		Directory.CreateDirectory(Application.persistentDataPath);
		// The stored password is the MD5 of the same text that is saved to PlayerPrefs below, so
		// the saved login matches this account.
		File.WriteAllText(accounts, "[{\"usn\":10001,\"account\":\"ann@example.com\",\"password\":\"" + DHUtility.GetMD5String("secret1")
			+ "\",\"nickname\":\"Annie\",\"gem\":50,\"hero\":" + DHUniqueCodeInfo.MakeUniqueCode(3, 4, 0) + "}]");
		server = new GameWebServer(0, Path.Combine(Resources.Folder, "GameData"), accounts);
		server.Start();
		// BaseURL is read only after Start, and every request the game makes goes to this server
		// until Dispose puts the saved URL back.
		DHWebServerRequest.baseURL = server.BaseURL;
		PlayerPrefs.SetString("USERID", "ann@example.com");
		PlayerPrefs.SetString("PASSWORD", DHUtility.GetMD5String("secret1"));
		// Reset comes before Singleton is read, so the field holds a fresh store with no orders
		// rather than one left by an earlier test.
		PhoneStore.Reset();
		store = PhoneStore.Singleton;
		Application.platform = Platform;

		Player.Start("Scene_Intro");
		Assert.True(Until(() => null != GameObject.Find("SceneRoot_Intro") && GameObject.Find("SceneRoot_Intro").transform.FindChild("UIScreenSpace/Camera/Anchor_Center/Panel_Notice").gameObject.activeSelf));
		GameObject.Find("SceneRoot_Intro").SendMessage("SelectItem", DHUIEvent_Login_0_Start.Item.Notice);
		// The lobby counts as ready only once its uiEvent is set, because the shop clicks in Buy
		// go through it.
		Assert.True(Until(() => null != GameObject.Find("SceneRoot_MainMenu") && null != Scene().uiEvent));
		return Scene();
	}

	static DHScene_MainMenu Scene()
	{
		return GameObject.Find("SceneRoot_MainMenu").GetComponent<DHScene_MainMenu>();
	}

	// WWW is real HTTP: frames run in real time (up to 10 s) until the answers have come
	static bool Until(Func<bool> Condition)
	{
		Stopwatch clock = Stopwatch.StartNew();
		// The 10 s deadline only stops the frame loop; Condition is checked again afterwards, so a
		// timeout makes Until return false.
		return Player.RunUntil(() => { Thread.Sleep(1); return Condition() || clock.Elapsed.TotalSeconds > 10; }, int.MaxValue) && Condition();
	}

	static Transform Find(string Path)
	{
		return GameObject.Find("SceneRoot_MainMenu").transform.FindChild(Path);
	}

	static void Click(string Path)
	{
		Find(Path).gameObject.SendMessage("OnClick");
		// One frame after each click lets the UI react before the next click, which Buy relies on
		// to open the shop, then the popup, then press Yes.
		Player.RunFrame();
	}

	/// <summary>
	/// Opens the cash shop, chooses the pack of this button and presses Yes in the buy popup.
	/// </summary>
	static void Buy(string Pack)
	{
		Click("UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Menu/CashShop");
		Click(Shop + "Panel_Soul/" + Pack);
		Click(Shop + "Panel_Popup_BuyCash/Yes");
	}

	static bool NoticeShows(string Key)
	{
		// The label is compared with the localized text of the key, so the check holds whatever
		// language the strings use.
		return Find(Notice).gameObject.activeInHierarchy && DHLocalization.getString(Key) == Find(Notice).GetComponent<NGUILabel>().text;
	}

	static int Gems
	{
		// Read from the client's money manager, so it changes only after the server's answer has
		// been applied.
		get { return DHMyInfoManager.Singleton.MoneyManager.SoulStone; }
	}
	#endregion

	[Fact]
	public void GoogleAsksTheWebServerForAKeyAndTheUnpaidStoreLeavesTheGems()
	{
		DHScene_MainMenu scene = Lobby(RuntimePlatform.Android);
		Assert.IsType<DHInAppPurchaseEvent_Google>(scene.inAppPurchaseEvent);
		Buy("Soul_550");

		// The unpaid store still records one order: product id "550gem" and a key fetched from the
		// web server first; gems stay at 50.
		Assert.True(Until(() => 1 == store.orders.Count));
		Assert.Equal("550gem", store.orders[0].pid);
		Assert.NotEmpty(store.orders[0].key);
		Assert.True(NoticeShows("msg2"));
		Assert.Equal(50, Gems);
	}

	[Fact]
	public void GooglePaidPurchaseIsCreditedByTheWebServer()
	{
		Lobby(RuntimePlatform.Android);
		store.Paid = true;
		Buy("Soul_550");

		// The credited total is 50 + 550 = 600, and the lobby's gem label must show the same
		// number.
		Assert.True(Until(() => 600 == Gems));
		Assert.True(NoticeShows("shop_gem_done"));
		Assert.Equal("600", Find("UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Info/Gem_Label").GetComponent<NGUILabel>().text);
	}

	[Fact]
	public void KtPurchaseGoesToTheStoreWithoutAKeyAndIsCreditedWhenPaid()
	{
		DHScene_MainMenu scene = Lobby(RuntimePlatform.Android);
		scene.inAppPurchaseEvent = DHInAppPurchaseEvent.Create(DHInAppPurchaseEvent.Market.KT, scene);
		store.Paid = true;
		Buy("Soul_100");

		// The order is checked without Until, so the KT handler places it within the clicks
		// themselves, and with an empty key; 50 + 100 = 150 once paid.
		Assert.Equal("0001", store.orders[0].pid);
		Assert.Empty(store.orders[0].key);
		Assert.True(Until(() => 150 == Gems));
		Assert.True(NoticeShows("shop_gem_done"));
	}

	[Fact]
	public void SktPurchaseSendsIdAndNameAndTheUnpaidAnswerBuysNothing()
	{
		DHScene_MainMenu scene = Lobby(RuntimePlatform.Android);
		scene.inAppPurchaseEvent = DHInAppPurchaseEvent.Create(DHInAppPurchaseEvent.Market.SKT, scene);
		Buy("Soul_1200");

		// The SKT order carries both the product id and the product name shown here; unpaid, it
		// shows msg2 and leaves 50 gems.
		Assert.Equal("0901246181", store.orders[0].pid);
		Assert.Equal("영혼석 120개", store.orders[0].pname);
		Assert.True(NoticeShows("msg2"));
		Assert.Equal(50, Gems);
	}

	[Fact]
	public void OnIPhoneNeitherTheLobbysGoogleHandlerNorAppleBuysAnything()
	{
		DHScene_MainMenu scene = Lobby(RuntimePlatform.IPhonePlayer);
		Assert.IsType<DHInAppPurchaseEvent_Google>(scene.inAppPurchaseEvent);
		Buy("Soul_100");
		scene.inAppPurchaseEvent = DHInAppPurchaseEvent.Create(DHInAppPurchaseEvent.Market.Apple, scene);
		Click(Shop + "Panel_Soul/Soul_100");
		Click(Shop + "Panel_Popup_BuyCash/Yes");
		// Ten frames with a never-true condition give any late reply time to land before checking
		// that nothing was ordered, noticed or credited.
		Player.RunUntil(() => false, 10);

		Assert.Empty(store.orders);
		Assert.False(Find(Notice).gameObject.activeInHierarchy);
		Assert.Equal(50, Gems);
	}

	[Fact]
	public void GooglePackWithoutAProductIdAsksWithAnEmptyIdAndIsRefused()
	{
		Lobby(RuntimePlatform.Android);
		Click("UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Menu/CashShop");
		Click(Shop + "Panel_Soul/Soul_100");
		// cashType is overridden after the pack is chosen and before Yes; the expected result is
		// an empty pid, a refusal and no store order.
		Find(Shop + "Panel_Popup_BuyCash/Yes").GetComponent<DHUIButton_BuyCashItem>().cashType = (CashType)7;
		Click(Shop + "Panel_Popup_BuyCash/Yes");

		Assert.True(Until(() => NoticeShows("msg2")));
		Assert.Equal(string.Empty, DHMyInfoManager.Singleton.purchaseInfo.pid);
		Assert.Empty(store.orders);
		Assert.Equal(50, Gems);
	}

	[Fact]
	public void AnOrderThatTheStoreDidNotPayIsNotCredited()
	{
		Lobby(RuntimePlatform.Android);
		// A purchase result arrives for a key the store never paid, and the web server's refusal
		// must show msg2 without crediting gems.
		DHAndroidManager.Singleton.PurchaseResult("0123456789abcdef0123456789abcdef");

		Assert.True(Until(() => NoticeShows("msg2")));
		Assert.Equal(50, Gems);
	}

	[Fact]
	public void APacksPopupShowsItsPriceInMoney()
	{
		Lobby(RuntimePlatform.Android);
		Click("UIScreenSpace/Camera/Anchor_Top/Panel_Main/Panel_Menu/CashShop");
		Click(Shop + "Panel_Soul/Soul_1200");

		Assert.Equal("1200 Gems", Find(Shop + "Panel_Popup_BuyCash/Name").GetComponent<NGUILabel>().text);
		// The price is shown with a thousands separator, not as a gem count.
		Assert.Equal("11,000", Find(Shop + "Panel_Popup_BuyCash/Price").GetComponent<NGUILabel>().text);
	}
}
