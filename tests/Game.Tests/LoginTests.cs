/*
 * Runs the intro scene's login flow end to end against a local GameWebServer. The constructor
 * serves the GameData folder from Resources and points DHWebServerRequest.baseURL at the server's
 * BaseURL. Each test drives the scene with Player frames and SelectItem messages, then checks the
 * NGUI hierarchy, shared singletons and PlayerPrefs. The helpers build on one another
 * (StartToTheNotice, then StartToTheLoginPanel, then SignUp, then SetNickname), so each test
 * starts from the furthest step it needs. Dispose stops the last server and restores the URL and
 * the bundle field, so no test sees another test's server or bundle.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using WebServer;
using Xunit;
using LoginItem = DHUIEvent_Login_0_Start.Item;

/// <summary>
/// The intro's login against the web server stand-in on 127.0.0.1: version check, game-data bundle, notice,
/// sign-up, nickname, ID login and the saved login.
/// </summary>
public class LoginTests : Frames
{
	const string LoginPanel = "Panel_Main/Panel_Popup_Login";

	/// <summary>
	/// Field initializers run before the constructor body, so this holds the URL from before Serve
	/// replaced it, and Dispose writes it back.
	/// </summary>
	readonly string settingURL = DHWebServerRequest.baseURL;
	GameWebServer server;

	public LoginTests()
	{
		// Cleared before the start so the NotNull check on the bundle in the version-check test
		// can only pass on a bundle loaded during that test.
		DHGlobalData.Singleton.targetAssetBundle = null;
		Serve(Path.Combine(Resources.Folder, "GameData"));
	}

	public override void Dispose()
	{
		base.Dispose();
		server.Stop();
		DHWebServerRequest.baseURL = settingURL;
		DHGlobalData.Singleton.targetAssetBundle = null;
	}

	#region Helpers
	void Serve(string GameDataFolder)
	{
		// Serve may run twice in one test, as the version-check test does with its own folder;
		// stopping the first server here means Dispose's single Stop call is enough.
		if (null != server)
			server.Stop();
		server = new GameWebServer(0, GameDataFolder);
		server.Start();
		DHWebServerRequest.baseURL = server.BaseURL;
	}

	// WWW is real HTTP: frames run in real time (up to 10 s) until the answers have come
	static bool Until(Func<bool> Condition)
	{
		Stopwatch clock = Stopwatch.StartNew();
		// Each frame sleeps 1 ms, and the predicate ends the run when Condition holds or 10 s have
		// passed; with a frame limit of int.MaxValue, time is the only bound. The trailing
		// Condition() makes a run that stopped on the time limit return false, so
		// Assert.True(Until(...)) fails on a timeout instead of passing.
		return Player.RunUntil(() => { Thread.Sleep(1); return Condition() || clock.Elapsed.TotalSeconds > 10; }, int.MaxValue) && Condition();
	}

	static Transform Find(string Path)
	{
		// Paths are relative to the intro's center anchor; once the intro root is gone,
		// GameObject.Find returns null and this throws, so it only works while the intro scene is
		// loaded.
		return GameObject.Find("SceneRoot_Intro").transform.FindChild("UIScreenSpace/Camera/Anchor_Center/" + Path);
	}

	static bool Active(string Path)
	{
		return Find(Path).gameObject.activeInHierarchy;
	}

	static string Text(string LabelPath)
	{
		return Find(LabelPath).GetComponent<NGUILabel>().text;
	}

	static void Type(string LabelPath, string Value)
	{
		Find(LabelPath).GetComponent<NGUILabel>().text = Value;
	}

	static void Select(LoginItem Item)
	{
		// SendMessage calls SelectItem at once, so checks right after a Select see its synchronous
		// effects without a frame; anything waiting on HTTP needs Until.
		GameObject.Find("SceneRoot_Intro").SendMessage("SelectItem", Item);
	}

	static void StartToTheNotice()
	{
		Player.Start("Scene_Intro");
		Assert.True(Until(() => Active("Panel_Notice")));
	}

	static void StartToTheLoginPanel()
	{
		StartToTheNotice();
		Select(LoginItem.Notice);
		Assert.True(Active(LoginPanel));
	}

	static void SignUp(string Email, string Password)
	{
		StartToTheLoginPanel();
		Select(LoginItem.Provision_OK);
		Type("Panel_Main/Panel_Popup_Account/EmailInput/label", Email);
		Type("Panel_Main/Panel_Popup_Account/PassInput/label", Password);
		// The confirmation gets the same value; leaving it empty is refused with login20, as
		// EmptyPasswordOrConfirmationIsRefusedWithLogin20 shows.
		Type("Panel_Main/Panel_Popup_Account/PassConfirmInput/label", Password);
		Select(LoginItem.New_Account);
		Assert.True(Until(() => Active("Panel_Nickname")));
	}

	static bool MainMenuLoaded()
	{
		// Requiring the intro root to be gone as well means the switch counts as done only after
		// the intro has left, not while both roots are present.
		return null != GameObject.Find("SceneRoot_MainMenu") && null == GameObject.Find("SceneRoot_Intro");
	}

	static void SetNickname(string Nickname)
	{
		Type("Panel_Nickname/NicknameInput/label", Nickname);
		Select(LoginItem.Nickname);
	}

	/// <summary>A signed-up account with its nickname; the saved login is forgotten.</summary>
	static void Account(string Email, string Password, string Nickname)
	{
		SignUp(Email, Password);
		SetNickname(Nickname);
		Assert.True(Until(MainMenuLoaded));
		// Deleting USERID keeps the next start from logging in by itself, so a later
		// StartToTheLoginPanel stops at the login panel.
		PlayerPrefs.DeleteKey("USERID");
	}
	#endregion

	[Fact]
	public void VersionCheckDownloadsTheBundleAndLoadsTheTablesFromIt()
	{
		// Copies the GameData files into persistentDataPath and serves that copy; File.Copy
		// without overwrite throws if a file of the same name is already there.
		string folder = Path.Combine(Application.persistentDataPath, "GameData");
		Directory.CreateDirectory(folder);
		foreach (string file in Directory.GetFiles(Path.Combine(Resources.Folder, "GameData")))
			File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
		string messages = Path.Combine(folder, "GUIMainMessage.xml");
		// Puts a text that the Resources copy does not hold in place of login_account_notice, so
		// the label check can only pass if the tables came from the downloaded bundle.
		File.WriteAllText(messages, File.ReadAllText(messages).Replace("login_account_notice", "Tables of the bundle"));
		Serve(folder);

		StartToTheLoginPanel();

		Assert.NotNull(DHGlobalData.Singleton.targetAssetBundle);
		Assert.Equal(0, DHResourceInfoManager.Singleton.failedCount);
		Assert.Equal("Tables of the bundle", Text("Panel_Main/Panel_Popup_Account/label"));
		Assert.NotEqual(0, PlayerPrefs.GetInt("CurrentDV"));
		// The stored data version must be non-zero and equal to the newest version the check
		// reported.
		Assert.Equal(DHGlobalData.Singleton.newestDataVersion, PlayerPrefs.GetInt("CurrentDV"));
	}

	[Fact]
	public void BundleThatFailsToDownloadStopsTheStartWithUpdate2()
	{
		StartToTheNotice();
		DHGlobalData.Singleton.targetAssetBundle = null;
		// Directory.Delete with recursive set throws if Cache does not exist, so the start up to
		// the notice must have created it.
		Directory.Delete(Path.Combine(Application.persistentDataPath, "Cache"), true);
		server.Stop();

		// the version check said the data is current, but the bundle is not cached and the network is gone
		GameObject.Find("SceneRoot_Intro").GetComponent<DHScene_Intro>().uiEvent.uiStart.VersionResult(200);
		Assert.True(Until(() => Active("AlertView")));
		Assert.Equal(DHLocalization.getString("update2"), Text("AlertView/MainText"));
		Assert.Null(DHGlobalData.Singleton.targetAssetBundle);
	}

	[Fact]
	public void NoticeIsShownAndAcceptingItOpensTheLogin()
	{
		StartToTheNotice();
		// notices[0] needs at least one notice from the server; the shown title comes from it.
		Assert.Equal(DHNetworkManager.Singleton.notices[0].title, Text("Panel_Notice/Title"));
		Assert.False(Active(LoginPanel));

		Select(LoginItem.Notice);
		Assert.False(Active("Panel_Notice"));
		// Accepting the notice empties the client's notice list as well as hiding the panel.
		Assert.Empty(DHNetworkManager.Singleton.notices);
		Assert.True(Active(LoginPanel));
	}

	[Fact]
	public void SignUpLogsTheNewAccountInAndAsksForItsNickname()
	{
		SignUp("ann@example.com", "secret1");

		Assert.False(Active("Panel_Main/Panel_Popup_Account"));
		Assert.False(Active(LoginPanel));
		// A UserID above 0 shows the server answered the sign-up with an account; the nickname
		// stays empty until SetNickname.
		Assert.True(DHNetworkManager.Singleton.ClientData.UserData.UserID > 0);
		Assert.Equal(string.Empty, DHNetworkManager.Singleton.ClientData.UserData.Nickname);
	}

	[Fact]
	public void NicknameFinishesTheLoginAndLoadsTheMainMenu()
	{
		SignUp("ann@example.com", "secret1");
		SetNickname("Annie");

		Assert.True(Until(MainMenuLoaded));
		Assert.Equal("Annie", DHNetworkManager.Singleton.ClientData.UserData.Nickname);
		Assert.Equal("ann@example.com", PlayerPrefs.GetString("USERID"));
		// PASSWORD is saved as DHUtility.GetMD5String of the password, not as the typed text.
		Assert.Equal(DHUtility.GetMD5String("secret1"), PlayerPrefs.GetString("PASSWORD"));
	}

	[Fact]
	public void TooShortNicknameIsRefused()
	{
		SignUp("ann@example.com", "secret1");
		SetNickname("Ann");
		// A predicate that never holds runs all 30 frames; three letters are refused here, while
		// the five-letter nickname in the other tests is accepted.
		Player.RunUntil(() => false, 30);

		Assert.True(Active("Panel_Nickname"));
		Assert.Equal(DHLocalization.getString("login6"), Text("Panel_Nickname/AlertView/NGUILabel"));
	}

	[Fact]
	public void LoginWithIdAndPasswordLoadsTheMainMenu()
	{
		Account("ann@example.com", "secret1", "Annie");
		StartToTheLoginPanel();
		Type(LoginPanel + "/AccountInput/label", "ann@example.com");
		Type(LoginPanel + "/PassInput/label", "secret1");
		Select(LoginItem.Login_ID);

		Assert.True(Until(MainMenuLoaded));
		Assert.Equal("Annie", DHNetworkManager.Singleton.ClientData.UserData.Nickname);
	}

	[Fact]
	public void WrongPasswordKeepsTheLoginPanelWithLogin4()
	{
		Account("ann@example.com", "secret1", "Annie");
		StartToTheLoginPanel();
		Type(LoginPanel + "/AccountInput/label", "ann@example.com");
		Type(LoginPanel + "/PassInput/label", "secret2");
		Select(LoginItem.Login_ID);

		Assert.True(Until(() => Active(LoginPanel + "/AlertView")));
		Assert.Equal(DHLocalization.getString("login4"), Text(LoginPanel + "/AlertView/NGUILabel"));
		Assert.True(Active(LoginPanel));
		// After the failed answer, Block_Button must not be left active.
		Assert.False(Active("Panel_Main/Block_Button"));
	}

	[Fact]
	public void SavedLoginLogsInByItselfOnTheNextStart()
	{
		// Unlike Account, this keeps USERID, so the saved login is still there on the second
		// start.
		SignUp("ann@example.com", "secret1");
		SetNickname("Annie");
		Assert.True(Until(MainMenuLoaded));

		StartToTheNotice();
		Select(LoginItem.Notice);
		// After the notice, the login panel is skipped and the main menu loads from the saved
		// login.
		Assert.False(Active(LoginPanel));
		Assert.True(Until(MainMenuLoaded));
		Assert.Equal("Annie", DHNetworkManager.Singleton.ClientData.UserData.Nickname);
	}

	[Fact]
	public void EmptyPasswordOrConfirmationIsRefusedWithLogin20()
	{
		StartToTheLoginPanel();
		Type(LoginPanel + "/AccountInput/label", "ann@example.com");
		// An account without a password is refused with login20 at once, checked without any frame
		// in between.
		Select(LoginItem.Login_ID);
		Assert.Equal(DHLocalization.getString("login20"), Text(LoginPanel + "/AlertView/NGUILabel"));

		Select(LoginItem.Provision_OK);
		Type("Panel_Main/Panel_Popup_Account/EmailInput/label", "ann@example.com");
		Type("Panel_Main/Panel_Popup_Account/PassInput/label", "secret1");
		Select(LoginItem.New_Account);
		// Here the confirmation is left empty, which gets the same login20, this time on the
		// account popup.
		Assert.Equal(DHLocalization.getString("login20"), Text("Panel_Main/Panel_Popup_Account/AlertView/NGUILabel"));
	}

	[Fact]
	public void TermsShowTheTextsOfTheWebServer()
	{
		StartToTheLoginPanel();
		Select(LoginItem.Contract);

		// Both texts come from the web server, so each label is awaited; the provision label only
		// has to become non-empty first.
		Assert.True(Until(() => string.Empty != Text("Panel_Main/Panel_Popup_Provision/ProvisionInfo_Panel/NGUILabel")));
		Assert.True(Until(() => Text("Panel_Main/Panel_Popup_Provision/Consent_Panel/NGUILabel").StartsWith("Terms of service")));
		Assert.StartsWith("Collection of personal information", Text("Panel_Main/Panel_Popup_Provision/ProvisionInfo_Panel/NGUILabel"));
	}
}
