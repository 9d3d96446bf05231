using System;
using System.IO;
using System.Threading;
using UnityEngine;
using WebServer;
using Xunit;

/// <summary>
/// The rules of the web server for the main menu's calls (purchases, reinforcement, records), through the web client.
/// </summary>
public class MenuWebServerTests : Frames
{
	class Runner : MonoBehaviour
	{
	}

	static readonly uint Magician = DHUniqueCodeInfo.MakeUniqueCode(3, 4, 0);
	static readonly uint BerserkerSkin = DHUniqueCodeInfo.MakeUniqueCode(4, 6, 1);
	static readonly uint LifeGem1 = DHUniqueCodeInfo.MakeUniqueCode(5, 1, 1);
	static readonly uint LifeGem2 = DHUniqueCodeInfo.MakeUniqueCode(5, 1, 2);

	readonly string settingURL = DHWebServerRequest.baseURL;
	readonly DHWebServerRequest web = DHNetworkManager.Singleton.webServer;
	readonly DHMyInfoManager myInfo = DHMyInfoManager.Singleton;
	GameWebServer server;

	/// <summary>
	/// Ann's account (her gold, gems and items) on a web server, and her login.
	/// </summary>
	public MenuWebServerTests()
	{
		DHResourceInfoManager tables = DHResourceInfoManager.Singleton;
		new GameObject("Loader").AddComponent<Runner>().StartCoroutine(tables.StartLoadResourceInfo());
		Assert.True(Player.RunUntil(() => tables.isLoaded, 100));

		string accounts = Path.Combine(Application.persistentDataPath, "Accounts.json");
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(accounts, "[{\"usn\":10001,\"account\":\"ann@example.com\",\"password\":\"" + DHUtility.GetMD5String("secret1")
			+ "\",\"nickname\":\"Annie\",\"gold\":2000,\"gem\":5,\"swin\":3,\"slose\":2,\"pwin\":4,\"plose\":1,\"hero\":" + Magician
			+ ",\"items\":[{\"code\":" + Magician + ",\"count\":1},{\"code\":" + LifeGem1 + ",\"count\":3},{\"code\":" + LifeGem2 + ",\"count\":1}]}]");
		server = new GameWebServer(0, Path.Combine(Resources.Folder, "GameData"), accounts);
		server.Start();
		DHWebServerRequest.baseURL = server.BaseURL;
		Assert.Equal(200, Call(() => web.LoginID("ann@example.com", DHUtility.GetMD5String("secret1"))));
		Assert.Equal(200, Call(web.UserInfoGet));
	}

	public override void Dispose()
	{
		base.Dispose();
		server.Stop();
		DHWebServerRequest.baseURL = settingURL;
	}

	int Call(Action Request)
	{
		Request();
		Assert.True(SpinWait.SpinUntil(() => DHWebServerRequest.WebServerRequestCode.wait != web.isResponse(), 5000));
		return web.ReceivePacket();
	}

	int Count(uint Code)
	{
		return myInfo.ItemManager.GetShopItemData(5 == DHUniqueCodeInfo.GetHighCode(Code) ? DHItemManager.Mode_Shop.StatusGem : DHItemManager.Mode_Shop.Costume, Code).Count;
	}

	[Fact]
	public void ASkinNeedsItsHeroAndMoneyMustCoverThePrice()
	{
		Assert.Equal(403, Call(() => web.ItemBuy(BerserkerSkin, true)));
		Assert.Equal(402, Call(() => web.ItemBuy(DHUniqueCodeInfo.MakeUniqueCode(3, 6, 0), true)));
		Assert.Equal(2000, myInfo.MoneyManager.Gold);
		Assert.Equal(0, Count(BerserkerSkin));
	}

	[Fact]
	public void ResettingTheSingleRecordCostsGoldAndKeepsThePvPRecord()
	{
		Assert.Equal(200, Call(() => web.RequestResetLog(true)));
		DHClientData client = DHNetworkManager.Singleton.ClientData;
		Assert.Equal(0, client.swin + client.slose);
		Assert.Equal(4, client.pwin);
		Assert.Equal(500, myInfo.MoneyManager.Gold);

		Assert.Equal(402, Call(() => web.RequestResetLog(true)));
	}

	[Fact]
	public void ReinforcementRefusesASideGemAboveTheCenterAndGemsNotOwned()
	{
		Assert.Equal(400, Call(() => web.ItemReinforce("10001", LifeGem1.ToString(), LifeGem2.ToString(), LifeGem1.ToString(), LifeGem1.ToString())));
		Assert.Equal(403, Call(() => web.ItemReinforce("10001", LifeGem1.ToString(), LifeGem1.ToString(), LifeGem1.ToString(), LifeGem1.ToString())));
		Assert.Equal(3, Count(LifeGem1));
		Assert.Equal(5, myInfo.MoneyManager.SoulStone);
	}

	[Fact]
	public void LeavingAnUnfinishedMatchCountsAsALostPvPMatch()
	{
		Assert.Equal(200, Call(() => web.RequestUserEscape(10001, 77)));
		Assert.Equal(2, DHNetworkManager.Singleton.ClientData.plose);
	}
}
