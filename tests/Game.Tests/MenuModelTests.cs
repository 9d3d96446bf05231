/*
 * Checks main-menu data and scripts without loading the menu scene: each test builds the small
 * object tree a script looks for by name, runs a frame and reads labels and active flags. The
 * constructor loads the resource tables, then installs a new client and new boost and scroll infos
 * in the shared singletons so earlier tests' values do not leak. Answering serves one JSON reply
 * on a free local port and points DHWebServerRequest.baseURL at it, and Dispose restores the
 * configured web server address.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu's data (shop, money, boosts, scrolls) and the menu scripts that run without the main-menu scene.
/// </summary>
public class MenuModelTests : Frames
{
	/// <summary>
	/// An empty behaviour that gives the table-loading coroutine a MonoBehaviour to run on.
	/// </summary>
	class Runner : MonoBehaviour
	{
	}

	static readonly uint Magician = DHUniqueCodeInfo.MakeUniqueCode(3, 4, 0);
	static readonly uint LifeGem2 = DHUniqueCodeInfo.MakeUniqueCode(5, 1, 2);

	/// <summary>
	/// A shared singleton: changes made in one test persist, except boostInfo and scrollInfo, which
	/// the constructor replaces.
	/// </summary>
	readonly DHMyInfoManager myInfo = DHMyInfoManager.Singleton;
	/// <summary>
	/// New for each test and set as ClientData, so the sale and promotion flags set on it are the
	/// ones the scripts read.
	/// </summary>
	DHClientData client;

	public MenuModelTests()
	{
		DHResourceInfoManager tables = DHResourceInfoManager.Singleton;
		new GameObject("Loader").AddComponent<Runner>().StartCoroutine(tables.StartLoadResourceInfo());
		Assert.True(Player.RunUntil(() => tables.isLoaded, 100));

		client = new DHClientData(7, "guid", new DHUserData(7, "Tester"));
		DHNetworkManager.Singleton.ClientData = client;
		myInfo.boostInfo = new DHBoostInfo();
		myInfo.scrollInfo = new ScrollInfo();
	}

	public override void Dispose()
	{
		// Answering overwrote baseURL with a local address, so it is read back from the WebServer
		// setting.
		DHWebServerRequest.baseURL = DHWebServerRequest.ReadSetting("WebServer");
		base.Dispose();
	}

	/// <summary>
	/// The scripts find their parts by child name, so each child is created with the name a script
	/// expects.
	/// </summary>
	static GameObject Child(GameObject Parent, string Name)
	{
		GameObject child = new GameObject(Name);
		child.transform.parent = Parent.transform;
		return child;
	}

	[Fact]
	public void UserInfoFromTheWebServerFillsMoneyBelongingsAndBoostsAndMyMoneyShowsTheGold()
	{
		string answer = "{\"result\":200,\"level\":3,\"experience\":120,\"gold\":12345,\"gem\":40,\"swin\":0,\"slose\":0,\"pwin\":0,\"plose\":0,"
			+ "\"hero\":" + Magician + ",\"skin\":0,\"items\":[{\"code\":" + Magician + ",\"count\":1},{\"code\":" + LifeGem2 + ",\"count\":3}],"
			+ "\"exp_boost_count\":2,\"gold_boost_count\":0,\"exp_boost_time\":\"2030-01-01 10:00:00\",\"gold_boost_time\":\"\"}";
		// Disposing the listener after the one answer stops the local server.
		using (HttpListener server = Answering(answer))
		{
			DHWebServerRequest web = DHNetworkManager.Singleton.webServer;
			web.UserInfoGet();
			// The reply arrives on another thread, so the test spins for up to 5000 ms until
			// isResponse leaves wait; ReceivePacket then returns the reply's result code, and the
			// reply's values are expected in the managers afterwards.
			Assert.True(SpinWait.SpinUntil(() => DHWebServerRequest.WebServerRequestCode.wait != web.isResponse(), 5000));
			Assert.Equal(200, web.ReceivePacket());
		}

		// gem becomes SoulStone; the items give one hero and three LifeGem2, while a different gem
		// code stays at 0.
		Assert.Equal(40, myInfo.MoneyManager.SoulStone);
		Assert.Equal(1, myInfo.ItemManager.GetHeroCount());
		Assert.Equal(3, myInfo.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, LifeGem2).Count);
		Assert.Equal(0, myInfo.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, DHUniqueCodeInfo.MakeUniqueCode(5, 1, 1)).Count);
		Assert.Equal(2, myInfo.boostInfo.ExpCount);
		Assert.Equal("2030-01-01 10:00:00", myInfo.boostInfo.ExpTime);

		GameObject info = new GameObject("Panel_Info");
		GameObject icon = Child(info, "Money");
		NGUILabel gold = Child(info, "Gold_Label").AddComponent<NGUILabel>();
		// DHUI_MyMoney on Gold_Label shows 12,345 with a thousands separator after one frame.
		gold.gameObject.AddComponent<DHUI_MyMoney>();
		Player.RunFrame();
		Assert.Equal("12,345", gold.text);

		myInfo.MoneyManager.Gold -= 12000;
		// InitMymoney refreshes the label after gold drops to 345, and the sibling Money icon ends
		// at (145, -77, -9).
		gold.GetComponent<DHUI_MyMoney>().InitMymoney();
		Assert.Equal("345", gold.text);
		Assert.Equal(new Vector3(145f, -77f, -9f), icon.transform.localPosition);
	}

	[Fact]
	public void BoostPopupShowsTheDaysLeftAndHidesWhatThePlayerHasNot()
	{
		myInfo.boostInfo.ExpCount = 1;
		// An expiry 2 days and 3 hours ahead shows as "2d", counting only whole days.
		myInfo.boostInfo.ExpTime = DateTime.Now.AddDays(2).AddHours(3).ToString("yyyy-MM-dd HH:mm:ss");

		GameObject popup = new GameObject("Panel_PopupBoost");
		foreach (string label in new string[] { "ExpBoostTerm", "ExpBoostCount", "GoldBoostTerm", "GoldBoostCount" })
			Child(popup, label).AddComponent<NGUILabel>();
		GameObject menu = new GameObject("Panel_Menu");
		Child(menu, "Option");
		GameObject button = Child(menu, "Button_BoostPopup");
		foreach (string icon in new string[] { "ExpBackground", "ExpBoost", "GoldBackground", "GoldBoost" })
			Child(button, icon);
		// The collider is kept to check that the button turns it off once no boost is owned.
		BoxCollider collider = button.AddComponent<BoxCollider>();
		button.AddComponent<DHButton_MainMenu_OpenBoostPopup>().PopupBoost = popup.transform;
		Player.RunFrame();

		Assert.Equal("2d", popup.transform.FindChild("ExpBoostTerm").GetComponent<NGUILabel>().text);
		Assert.True(button.transform.FindChild("ExpBoost").gameObject.activeSelf);
		Assert.False(button.transform.FindChild("GoldBoost").gameObject.activeSelf);
		Assert.True(collider.enabled);

		myInfo.boostInfo.ExpCount = 0;
		myInfo.boostInfo.ExpTime = string.Empty;
		// With no boosts left, a click and a frame hide the Exp icon and turn the collider off.
		button.SendMessage("OnClick");
		Player.RunFrame();
		Assert.False(button.transform.FindChild("ExpBoost").gameObject.activeSelf);
		Assert.False(collider.enabled);
	}

	[Fact]
	public void SaleBannersFollowTheServersSaleFlags()
	{
		client.isSoulSaleEvent_20 = true;
		GameObject soulSale = new GameObject("SoulSale20");
		soulSale.AddComponent<DHNonAction_MainMenu_Event_OnOff>().eventType = DHNonAction_MainMenu_Event_OnOff.type.SoulSaleEvent_20;
		GameObject gemSale = new GameObject("GemSale");
		gemSale.AddComponent<DHNonAction_MainMenu_Event_OnOff>().eventType = DHNonAction_MainMenu_Event_OnOff.type.gemDiscountEvent;
		Player.RunFrame();
		Assert.True(soulSale.activeSelf);
		Assert.False(gemSale.activeSelf);

		// With the flag cleared, one frame hides the banner again, so the script rechecks the flag
		// while it runs.
		client.isSoulSaleEvent_20 = false;
		Player.RunFrame();
		Assert.False(soulSale.activeSelf);
	}

	[Fact]
	public void HeroBuyPanelShowsTheTablesEventGoldPriceDuringAHeroGoldSale()
	{
		myInfo.SelectHeroItem = Magician;
		myInfo.SelectHeroSkinItem = 0;
		// With both hero sale flags on, the gold button's event panel shows and the price is the
		// table's event gold price, 9,600.
		client.isHeroSaleEvent = true;
		client.HeroGoldSaleEvent = true;

		GameObject goldButton = new GameObject("GoldBuy");
		GameObject panelEvent = Child(goldButton, "Panel_Event");
		Child(panelEvent, "BonusTypeImage");
		Child(panelEvent, "EventImage");
		NGUILabel price = Child(goldButton, "GoldPrice").AddComponent<NGUILabel>();
		panelEvent.SetActive(false);
		goldButton.AddComponent<DHNonAction_MainMenu_Event_OnOff>().eventType = DHNonAction_MainMenu_Event_OnOff.type.heroEvent;
		Player.RunFrame();
		Assert.True(panelEvent.activeSelf);
		Assert.Equal("9,600", price.text);

		client.isHeroSaleEvent = false;
		Player.RunFrame();
		Assert.False(panelEvent.activeSelf);
	}

	[Fact]
	public void AnImagePulseOfTwoWidgetsShowsBothAtThePaceOfAPulseOfOne()
	{
		// After three frames the single widget's green has dropped below 1, and each widget of the
		// pair matches it exactly.
		NGUIWidget[] pair = Pulse(2), single = Pulse(1);
		for (int i = 0; i < 3; ++i)
			Player.RunFrame();

		Assert.True(single[0].color.g < 1f);
		foreach (NGUIWidget widget in pair)
			Assert.Equal(single[0].color, widget.color);
	}

	// a pulse toward red of the given number of widgets
	static NGUIWidget[] Pulse(int Widgets)
	{
		// A pulse with enabledFlag set toward red, with one NGUISprite child per widget.
		GameObject image = new GameObject("Image");
		DHNonAction_MainMenu_Image_Colorring pulse = image.AddComponent<DHNonAction_MainMenu_Image_Colorring>();
		pulse.enabledFlag = true;
		pulse.changeColor = Color.red;
		pulse.targetWidgets = new NGUIWidget[Widgets];
		for (int i = 0; i < Widgets; ++i)
			pulse.targetWidgets[i] = Child(image, "Widget" + i).AddComponent<NGUISprite>();
		return pulse.targetWidgets;
	}

	[Fact]
	public void TwoSpellScrollsAtMostAndTheirSalePricesComeFromSkillStatusAndThePromotion()
	{
		ScrollInfo scrolls = myInfo.scrollInfo;
		// Taking Blink and Heal fills both scroll slots, so ScrollCheck is false until InitScroll
		// frees Blink's.
		scrolls.GetScroll((int)ScrollInfo.ScrollType.Blink, 0);
		scrolls.GetScroll((int)ScrollInfo.ScrollType.Heal, 0);
		Assert.False(scrolls.ScrollCheck());
		scrolls.InitScroll((int)ScrollInfo.ScrollType.Blink);
		Assert.True(scrolls.ScrollCheck());
		Assert.Equal("12_1_a", scrolls.SingleScrollSprName(scrolls.scroll1));
		Assert.Equal("12_1_3", scrolls.SingleScrollSprName(scrolls.scroll2));

		DHItemManager shop = myInfo.ItemManager;
		uint blink = scrolls.ReturnScrollCode(ScrollInfo.ScrollType.Blink);
		// Blink's promotion applies only while isShopEventImage is on, and then its price is 400.
		Assert.False(shop.SpellPromotionJudgMent(blink));
		Assert.Null(shop.GetPromotionSpellData(DHUniqueCodeInfo.GetLowCode(blink)));
		client.isShopEventImage = true;
		Assert.True(shop.SpellPromotionJudgMent(blink));
		Assert.Equal("400", shop.GetPromotionSpellData(DHUniqueCodeInfo.GetLowCode(blink)).GetPrice());

		Assert.False(shop.All_DisCountSpell);
		// A spell sale of 30 turns on the discount for every spell at 30 percent.
		client.promotion.SetSale((int)DHItemManager.KIND_OF_ITEM.SPELL, 30);
		Assert.True(shop.All_DisCountSpell);
		Assert.Equal(30u, shop.DisCountSpell_Percent);
	}

	[Fact]
	public void AUsersHeroAndGemsComeBackFromItsSnapshotAndGoIntoItsClone()
	{
		DHUserData user = client.UserData;
		user.Hero = Magician;
		user.Skin = 2;
		user.WinCount = 4;
		user.SetInsignia(0, LifeGem2);
		user.SetInitializeInsignia();

		// a snapshot restores the hero and his gem into a user who had no gems of that hero
		DHSnapShot snapShot = new DHSnapShot(DHSnapShot.DEFAULT_BYTES_SIZE);
		user.Encrypt(snapShot);
		DHUserData restored = new DHUserData(7, "Tester");
		restored.Decrypt(snapShot);
		Assert.Equal(Magician, restored.Hero);
		Assert.Equal(LifeGem2, restored.GetInsignia(0));
		Assert.Equal(100f, restored.SumOfGemStatus.StatusLifeReal(DHStatusData.VALUETYPE_CONSTANT));
		// The snapshot leaves the restored user's initialize flag for Magician false, while Clone
		// copies it as true.
		Assert.False(restored.GetInitializeInsignia(Magician));

		DHUserData clone = (DHUserData)user.Clone();
		Assert.Equal(Magician, clone.Hero);
		Assert.Equal(2u, clone.Skin);
		Assert.Equal(4, clone.WinCount);
		Assert.Equal(LifeGem2, clone.GetInsignia(0));
		Assert.Equal(100f, clone.SumOfGemStatus.StatusLifeReal(DHStatusData.VALUETYPE_CONSTANT));
		Assert.True(clone.GetInitializeInsignia(Magician));
	}

	/// <summary>A one-answer web server on this machine, which the web client is pointed at.</summary>
	static HttpListener Answering(string Json)
	{
		// Binding port 0 lets the system choose a free port, which is read and released for the
		// HttpListener to use.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();

		HttpListener server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		DHWebServerRequest.baseURL = "http://127.0.0.1:" + port;
		// Answers only the first request, writing the JSON as UTF-8 with a JSON content type and
		// closing the response.
		server.BeginGetContext(result =>
		{
			HttpListenerContext context = server.EndGetContext(result);
			byte[] body = Encoding.UTF8.GetBytes(Json);
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}, null);
		return server;
	}
}
