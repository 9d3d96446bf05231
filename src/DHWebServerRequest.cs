using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Client of the game's web server (accounts, notices, user data). One request at a time: a call posts a form to
/// &lt;base URL&gt;/&lt;request code&gt; through WWW, and the UI event polls isResponse() and ReceivePacket() each frame.
/// The answer is JSON with the request's result code ("result", else the HTTP status) and its data.
/// </summary>
public class DHWebServerRequest
{
	public enum WebServerRequestCode
	{
		wait,
		Inviled,
		user_info_version,
		user_notice,
		auth,
		user_smartid,
		user_login,
		find_pass,
		new_account,
		user_nickname_set,
		user_promotion,
		user_info_get,
		user_insignia_get,
	}

	/// <summary>
	/// Why the last session ended: logged in elsewhere, or the password changed.
	/// </summary>
	public enum OverlapLogOut
	{
		Inviled,
		OverLap,
		WrongPass,
	}

	public const int RESULT_NONE = -999;
	public const string SETTINGS_PATH = "ServerSettings";

	/// <summary>
	/// The web server's base URL, from the server settings (Resources/ServerSettings, &lt;WebServer&gt;).
	/// </summary>
	public static string baseURL = ReadSetting("WebServer");

	public OverlapLogOut LogOut = OverlapLogOut.Inviled;

	/// <summary>
	/// The log id of the match being played, sent with the match's reports.
	/// </summary>
	public string gameID = string.Empty;

	WWW request;
	WebServerRequestCode requestCode = WebServerRequestCode.Inviled;
	int result = RESULT_NONE;

	static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };

	#region Settings
	/// <summary>
	/// Reads one value of the server settings (a flat XML file of Resources).
	/// </summary>
	public static string ReadSetting(string Name)
	{
		TextAsset settings = Resources.Load(SETTINGS_PATH, typeof(TextAsset)) as TextAsset;
		if (null == settings)
			return string.Empty;

		System.Xml.XmlDocument document = new System.Xml.XmlDocument();
		document.LoadXml(settings.text);
		System.Xml.XmlNode node = document.DocumentElement.SelectSingleNode(Name);
		return null == node ? string.Empty : node.InnerText.Trim();
	}
	#endregion

	#region Polling
	/// <summary>
	/// wait while a request is on its way, the code of the answered request until its result is taken, else Inviled.
	/// </summary>
	public WebServerRequestCode isResponse()
	{
		if (null == request)
			return WebServerRequestCode.Inviled;
		if (false == request.isDone)
			return WebServerRequestCode.wait;

		if (RESULT_NONE == result)
			result = ReadAnswer(requestCode, request);
		return requestCode;
	}

	/// <summary>
	/// The result of the answered request (taken once), or RESULT_NONE.
	/// </summary>
	public int ReceivePacket()
	{
		if (null == request || false == request.isDone)
			return RESULT_NONE;

		int taken = RESULT_NONE == result ? ReadAnswer(requestCode, request) : result;
		request.Dispose();
		request = null;
		requestCode = WebServerRequestCode.Inviled;
		result = RESULT_NONE;
		return taken;
	}

	void Post(WebServerRequestCode Code, params string[] NamesAndValues)
	{
		WWWForm form = new WWWForm();
		for (int i = 0; i + 1 < NamesAndValues.Length; i += 2)
			form.AddField(NamesAndValues[i], NamesAndValues[i + 1]);

		DHClientData client = DHNetworkManager.Singleton.ClientData;
		if (null != client)
		{
			form.AddField("usn", client.UserData.UserIDStr);
			form.AddField("guid", client.GUID);
		}

		requestCode = Code;
		result = RESULT_NONE;
		request = new WWW(baseURL.TrimEnd('/') + "/" + Code.ToString(), form);
	}
	#endregion

	#region Requests
	/// <summary>
	/// Checks the app and game-data versions: 200 when both are current, else bit 1 (app update) and bit 2 (data update).
	/// </summary>
	public void UserInfoVersion()
	{
		Post(WebServerRequestCode.user_info_version, "data_version", PlayerPrefs.GetInt("CurrentDV").ToString());
	}

	public void RequestNotice()
	{
		Post(WebServerRequestCode.user_notice);
	}

	public void RequestAuth()
	{
		Post(WebServerRequestCode.auth, "account", DHMyInfoManager.Singleton.smartAccount);
	}

	public void UserSmartid(string Account, bool AutoCreate)
	{
		Post(WebServerRequestCode.user_smartid, "account", Account, "create", AutoCreate ? "1" : "0");
	}

	public void LoginID(string Account, string Password)
	{
		Post(WebServerRequestCode.user_login, "account", Account, "password", Password);
	}

	public void FindPass(string Account)
	{
		Post(WebServerRequestCode.find_pass, "account", Account);
	}

	public void NewAccount(string Account, string Password)
	{
		Post(WebServerRequestCode.new_account, "account", Account, "password", Password);
	}

	public void NicknameSet(string Nickname)
	{
		Post(WebServerRequestCode.user_nickname_set, "nickname", Nickname);
	}

	public void RequestPromotionInfo()
	{
		Post(WebServerRequestCode.user_promotion);
	}

	public void UserInfoGet()
	{
		Post(WebServerRequestCode.user_info_get);
	}

	/// <summary>
	/// Asks for the 30 gem slots of a hero of the player.
	/// </summary>
	public void UserInsigniaGet(string UserId, string HeroCode)
	{
		Post(WebServerRequestCode.user_insignia_get, "user_id", UserId, "hero", HeroCode);
	}
	#endregion

	#region Answers
	/// <summary>
	/// Takes the answer's data into the game and returns its result code.
	/// </summary>
	int ReadAnswer(WebServerRequestCode Code, WWW Answer)
	{
		if (string.IsNullOrEmpty(Answer.text))
			return StatusOf(Answer);

		JsonElement root;
		try
		{
			root = JsonDocument.Parse(Answer.text).RootElement;
		}
		catch (JsonException)
		{
			return StatusOf(Answer);
		}

		int code = root.TryGetProperty("result", out JsonElement resultElement) ? resultElement.GetInt32() : StatusOf(Answer);
		if (root.TryGetProperty("logout", out JsonElement logout))
			LogOut = (OverlapLogOut)logout.GetInt32();
		// the version answer carries the newest data version with its update flags too (2: download it)
		if (WebServerRequestCode.user_info_version == Code && root.TryGetProperty("data_version", out JsonElement dataVersion))
			DHGlobalData.Singleton.newestDataVersion = dataVersion.GetInt32();
		if (200 != code && -2 != code)
			return code;

		switch (Code)
		{
		case WebServerRequestCode.user_notice:
			DHNetworkManager.Singleton.notices = root.GetProperty("notices").Deserialize<List<Notice>>(jsonOptions);
			DHNetworkManager.Singleton.webpages.Clear();
			foreach (WebPage page in root.GetProperty("webpages").Deserialize<List<WebPage>>(jsonOptions))
				DHNetworkManager.Singleton.webpages.Add(page.url);
			break;

		case WebServerRequestCode.user_login:
		case WebServerRequestCode.user_smartid:
			long usn = root.GetProperty("usn").GetInt64();
			DHNetworkManager.Singleton.ClientData = new DHClientData(usn, root.GetProperty("guid").GetString(), new DHUserData(usn, root.GetProperty("nickname").GetString()));
			break;

		case WebServerRequestCode.user_nickname_set:
			DHNetworkManager.Singleton.ClientData.UserData.Nickname = root.GetProperty("nickname").GetString();
			break;

		case WebServerRequestCode.user_promotion:
			int index = 0;
			foreach (JsonElement sale in root.GetProperty("sale").EnumerateArray())
				DHNetworkManager.Singleton.ClientData.promotion.SetSale(index++, sale.GetUInt32());
			break;

		case WebServerRequestCode.user_info_get:
			ReadUserInfo(root, DHNetworkManager.Singleton.ClientData);
			break;

		case WebServerRequestCode.user_insignia_get:
			DHUserData user = DHNetworkManager.Singleton.ClientData.UserData;
			int slot = 0;
			foreach (JsonElement gem in root.GetProperty("slots").EnumerateArray())
				user.SetInsignia(slot++, gem.GetUInt32());
			user.SetInitializeInsignia();
			break;
		}
		return code;
	}

	static void ReadUserInfo(JsonElement Info, DHClientData Client)
	{
		Client.before_Level = Client.level;
		Client.level = Info.GetProperty("level").GetInt32();
		Client.experience = Info.GetProperty("experience").GetInt32();
		Client.gold = Info.GetProperty("gold").GetInt32();
		Client.gem = Info.GetProperty("gem").GetInt32();
		Client.swin = Info.GetProperty("swin").GetInt32();
		Client.slose = Info.GetProperty("slose").GetInt32();
		Client.pwin = Info.GetProperty("pwin").GetInt32();
		Client.plose = Info.GetProperty("plose").GetInt32();
		Client.UserData.Level = (sbyte)Client.level;
		Client.UserData.Hero = Info.GetProperty("hero").GetUInt32();
		Client.UserData.Skin = Info.GetProperty("skin").GetUInt32();

		DHMyInfoManager myInfo = DHMyInfoManager.Singleton;
		myInfo.MoneyManager.Gold = Client.gold;
		myInfo.MoneyManager.SoulStone = Client.gem;
		List<KeyValuePair<uint, int>> owned = new List<KeyValuePair<uint, int>>();
		foreach (JsonElement item in Info.GetProperty("items").EnumerateArray())
			owned.Add(new KeyValuePair<uint, int>(item.GetProperty("code").GetUInt32(), item.GetProperty("count").GetInt32()));
		myInfo.ItemManager.SetOwnedItems(owned);
		myInfo.boostInfo.ExpCount = Info.GetProperty("exp_boost_count").GetInt32();
		myInfo.boostInfo.GoldCount = Info.GetProperty("gold_boost_count").GetInt32();
		myInfo.boostInfo.ExpTime = Info.GetProperty("exp_boost_time").GetString();
		myInfo.boostInfo.GoldTime = Info.GetProperty("gold_boost_time").GetString();
	}

	static int StatusOf(WWW Answer)
	{
		string status;
		if (Answer.responseHeaders.TryGetValue("STATUS", out status))
			return int.Parse(status.Split(' ')[1]);
		return 0;
	}
	#endregion
}
