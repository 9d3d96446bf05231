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
	/// <summary>
	/// Post uses a member's name as the request's path: friend_list posts to &lt;base
	/// URL&gt;/friend_list. Renaming a member changes the URL.
	/// </summary>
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
		user_insignia_set,
		item_reinforce,
		item_buy,
		item_buy_genkey,
		item_buy_cash,
		user_nickname_change,
		user_reset_log,
		user_escape,
		friend_list,
		friend_invite,
		friend_answer,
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

	/// <summary>
	/// Marks an answer whose result has not been read yet. The answer is read into the game at most
	/// once per request.
	/// </summary>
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

	/// <summary>
	/// The outcome of the last gem reinforcement: empty when it succeeded, "F" when it failed; and the gem it gave (the
	/// new gem, or the center gem that a failure leaves).
	/// </summary>
	public string reinforceSuccess = string.Empty;
	public int reinforceItemId;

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
		// A missing element gives an empty value. Whitespace around the text is dropped so that it
		// does not get into the URL.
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

		// isResponse is polled every frame. Reading only while result is RESULT_NONE keeps the
		// data from being applied again on each poll.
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

		// A caller that skips isResponse still gets the answer read here.
		int taken = RESULT_NONE == result ? ReadAnswer(requestCode, request) : result;
		// Clearing everything makes isResponse give Inviled again until the next Post.
		request.Dispose();
		request = null;
		requestCode = WebServerRequestCode.Inviled;
		result = RESULT_NONE;
		return taken;
	}

	void Post(WebServerRequestCode Code, params string[] NamesAndValues)
	{
		WWWForm form = new WWWForm();
		// Arguments come in name/value pairs. A trailing name without a value is dropped: ("a",
		// "1", "b") adds only a=1.
		for (int i = 0; i + 1 < NamesAndValues.Length; i += 2)
			form.AddField(NamesAndValues[i], NamesAndValues[i + 1]);

		DHClientData client = DHNetworkManager.Singleton.ClientData;
		// ClientData exists only after a login answer. The requests before it carry only their own
		// fields.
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
		// PlayerPrefs.GetInt gives 0 when CurrentDV was never stored.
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

	/// <summary>
	/// Keeps the 30 gem slots of a hero (0: locked, 1: open, else the gem in it); the gems put in or taken out go from or
	/// to the player's gems.
	/// </summary>
	public void UserInsigniaSet(uint HeroCode, uint[] Slots)
	{
		// The slots go as one comma list, e.g. "0,1,1,…".
		Post(WebServerRequestCode.user_insignia_set, "hero", HeroCode.ToString(), "slots", string.Join(",", Slots));
	}

	/// <summary>
	/// Reinforces the center gem with the three side gems (their codes; the reinforcement costs gems).
	/// </summary>
	public void ItemReinforce(string UserId, string Center, string Top, string Left, string Right)
	{
		Post(WebServerRequestCode.item_reinforce, "user_id", UserId, "center", Center, "top", Top, "left", Left, "right", Right);
	}

	/// <summary>
	/// Buys a shop item (a hero, a skin, a gem, a boost, a gem slot or gold) with gold or with gems.
	/// </summary>
	public void ItemBuy(uint Code, bool PayGold)
	{
		Post(WebServerRequestCode.item_buy, "code", Code.ToString(), "pay", PayGold ? "gold" : "gem");
	}

	/// <summary>
	/// Asks for the key of a store purchase of the product DHMyInfoManager.purchaseInfo.pid.
	/// </summary>
	public void ItemBuyGenKey()
	{
		Post(WebServerRequestCode.item_buy_genkey, "pid", DHMyInfoManager.Singleton.purchaseInfo.pid);
	}

	/// <summary>
	/// Takes the gems of a pack bought in the store: the order id of the store's paid answer, which the server checks.
	/// </summary>
	public void ItemBuyCash(string OrderId)
	{
		Post(WebServerRequestCode.item_buy_cash, "order", OrderId);
	}

	/// <summary>
	/// Changes the nickname of the player (for gold).
	/// </summary>
	public void RequestChangeNickname(string Nickname)
	{
		Post(WebServerRequestCode.user_nickname_change, "nickname", Nickname);
	}

	/// <summary>
	/// Clears the single-play (true) or the PvP (false) record of the player (for gold).
	/// </summary>
	public void RequestResetLog(bool Single)
	{
		Post(WebServerRequestCode.user_reset_log, "single", Single ? "1" : "0");
	}

	/// <summary>
	/// The player leaves the unfinished match of this log id for good.
	/// </summary>
	public void RequestUserEscape(long UserId, long LogId)
	{
		Post(WebServerRequestCode.user_escape, "user_id", UserId.ToString(), "log_id", LogId.ToString());
	}

	public void RequestFriendList()
	{
		Post(WebServerRequestCode.friend_list);
	}

	/// <summary>
	/// Asks the player of this nickname to be a friend.
	/// </summary>
	public void FriendInvite(string Nickname)
	{
		Post(WebServerRequestCode.friend_invite, "nickname", Nickname);
	}

	/// <summary>
	/// Accepts or refuses the friend request of a player.
	/// </summary>
	public void FriendAnswer(long Usn, bool Accept)
	{
		Post(WebServerRequestCode.friend_answer, "friend", Usn.ToString(), "accept", Accept ? "1" : "0");
	}
	#endregion

	#region Answers
	/// <summary>
	/// Takes the answer's data into the game and returns its result code.
	/// </summary>
	int ReadAnswer(WebServerRequestCode Code, WWW Answer)
	{
		// With no body, the HTTP status is the result.
		if (string.IsNullOrEmpty(Answer.text))
			return StatusOf(Answer);

		JsonElement root;
		try
		{
			root = JsonElement.Parse(Answer.text);
		}
		catch (JsonException)
		{
			return StatusOf(Answer);
		}

		// The answer's own "result" takes precedence over the HTTP status.
		int code = root.TryGetProperty("result", out JsonElement resultElement) ? resultElement.GetInt32() : StatusOf(Answer);
		if (root.TryGetProperty("logout", out JsonElement logout))
			LogOut = (OverlapLogOut)logout.GetInt32();
		// the version answer carries the newest data version with its update flags too (2: download it)
		if (WebServerRequestCode.user_info_version == Code && root.TryGetProperty("data_version", out JsonElement dataVersion))
			DHGlobalData.Singleton.newestDataVersion = dataVersion.GetInt32();
		// what the player has after a purchase, also when it was refused
		if (WebServerRequestCode.user_info_get != Code)
			ReadBelongings(root, DHNetworkManager.Singleton.ClientData);
		// Only 200 and -2 take the request's own data. Every other code returns here, but logout,
		// the data version and the belongings are read before this line.
		if (200 != code && -2 != code)
			return code;

		switch (Code)
		{
		case WebServerRequestCode.user_notice:
			DHNetworkManager.Singleton.notices = root.GetProperty("notices").Deserialize<List<Notice>>(jsonOptions);
			// The web pages are cleared before the refill, so repeated notice answers do not pile
			// up.
			DHNetworkManager.Singleton.webpages.Clear();
			foreach (WebPage page in root.GetProperty("webpages").Deserialize<List<WebPage>>(jsonOptions))
				DHNetworkManager.Singleton.webpages.Add(page.url);
			break;

		case WebServerRequestCode.user_login:
		case WebServerRequestCode.user_smartid:
			long usn = root.GetProperty("usn").GetInt64();
			// A login replaces ClientData as a whole with a new object.
			DHNetworkManager.Singleton.ClientData = new DHClientData(usn, root.GetProperty("guid").GetString(), new DHUserData(usn, root.GetProperty("nickname").GetString()));
			break;

		case WebServerRequestCode.user_nickname_set:
			DHNetworkManager.Singleton.ClientData.UserData.Nickname = root.GetProperty("nickname").GetString();
			break;

		case WebServerRequestCode.user_promotion:
			int index = 0;
			foreach (JsonElement sale in root.GetProperty("sale").EnumerateArray())
				DHNetworkManager.Singleton.ClientData.promotion.SetSale(index++, sale.GetUInt32());
			// ReadSales runs after every sale value is set, because the flags depend on several of
			// them.
			ReadSales(DHNetworkManager.Singleton.ClientData);
			break;

		case WebServerRequestCode.user_info_get:
			ReadUserInfo(root, DHNetworkManager.Singleton.ClientData);
			break;

		case WebServerRequestCode.user_insignia_get:
		case WebServerRequestCode.user_insignia_set:
			DHUserData user = DHNetworkManager.Singleton.ClientData.UserData;
			int slot = 0;
			foreach (JsonElement gem in root.GetProperty("slots").EnumerateArray())
				user.SetInsignia(slot++, gem.GetUInt32());
			// This is called after all slots are set.
			user.SetInitializeInsignia();
			break;

		case WebServerRequestCode.item_reinforce:
			reinforceSuccess = root.GetProperty("success").GetString();
			reinforceItemId = root.GetProperty("item_id").GetInt32();
			break;

		case WebServerRequestCode.item_buy_genkey:
			DHMyInfoManager.Singleton.purchaseInfo.key = root.GetProperty("key").GetString();
			break;

		case WebServerRequestCode.user_nickname_change:
			DHNetworkManager.Singleton.ClientData.UserData.Nickname = root.GetProperty("nickname").GetString();
			break;

		case WebServerRequestCode.user_reset_log:
		case WebServerRequestCode.user_escape:
			ReadRecord(root, DHNetworkManager.Singleton.ClientData);
			break;

		case WebServerRequestCode.friend_list:
		case WebServerRequestCode.friend_invite:
		case WebServerRequestCode.friend_answer:
			Dictionary<long, DHFriend_Data> friends = DHNetworkManager.Singleton.ClientData.Friend_List;
			// Invite and answer also return the whole list. Clearing first drops players that are
			// no longer in it.
			friends.Clear();
			foreach (JsonElement friend in root.GetProperty("friends").EnumerateArray())
			{
				long friendUsn = friend.GetProperty("usn").GetInt64();
				friends[friendUsn] = new DHFriend_Data(friendUsn, friend.GetProperty("nickname").GetString(), friend.GetProperty("level").GetInt32(),
					friend.GetProperty("win").GetInt32(), friend.GetProperty("lose").GetInt32(), friend.GetProperty("state").GetInt32(), 0, true);
			}
			break;
		}
		return code;
	}

	static void ReadUserInfo(JsonElement Info, DHClientData Client)
	{
		// The old level is kept before it is overwritten, so a level-up shows as a difference.
		Client.before_Level = Client.level;
		Client.level = Info.GetProperty("level").GetInt32();
		Client.experience = Info.GetProperty("experience").GetInt32();
		ReadRecord(Info, Client);
		Client.UserData.Level = (sbyte)Client.level;
		Client.UserData.Hero = Info.GetProperty("hero").GetUInt32();
		Client.UserData.Skin = Info.GetProperty("skin").GetUInt32();
		// ReadAnswer skips ReadBelongings for user_info_get, so here is the only place this
		// answer's belongings are read.
		ReadBelongings(Info, Client);
	}

	static void ReadRecord(JsonElement Info, DHClientData Client)
	{
		Client.swin = Info.GetProperty("swin").GetInt32();
		Client.slose = Info.GetProperty("slose").GetInt32();
		Client.pwin = Info.GetProperty("pwin").GetInt32();
		Client.plose = Info.GetProperty("plose").GetInt32();
	}

	/// <summary>
	/// Money, belongings and boosts, where the answer has them.
	/// </summary>
	static void ReadBelongings(JsonElement Info, DHClientData Client)
	{
		DHMyInfoManager myInfo = DHMyInfoManager.Singleton;
		JsonElement value;
		if (Info.TryGetProperty("gold", out value))
			myInfo.MoneyManager.Gold = Client.gold = value.GetInt32();
		if (Info.TryGetProperty("gem", out value))
			myInfo.MoneyManager.SoulStone = Client.gem = value.GetInt32();
		if (Info.TryGetProperty("items", out value))
		{
			List<KeyValuePair<uint, int>> owned = new List<KeyValuePair<uint, int>>();
			foreach (JsonElement item in value.EnumerateArray())
				owned.Add(new KeyValuePair<uint, int>(item.GetProperty("code").GetUInt32(), item.GetProperty("count").GetInt32()));
			myInfo.ItemManager.SetOwnedItems(owned);
		}
		// exp_boost_time stands for all four boost fields. Once it is present, the other three
		// must be too, since GetProperty throws KeyNotFoundException on a missing one.
		if (Info.TryGetProperty("exp_boost_time", out value))
		{
			myInfo.boostInfo.ExpCount = Info.GetProperty("exp_boost_count").GetInt32();
			myInfo.boostInfo.GoldCount = Info.GetProperty("gold_boost_count").GetInt32();
			myInfo.boostInfo.ExpTime = value.GetString();
			myInfo.boostInfo.GoldTime = Info.GetProperty("gold_boost_time").GetString();
		}
	}

	/// <summary>
	/// The shop's sale flags from the promotion's sale per kind of item: the soul stones' banners (their percent) from
	/// the sale of goods, where the gem packs are; the heroes' event prices, in gold and gems, from the sale of heroes;
	/// the shop's event from any sale.
	/// </summary>
	static void ReadSales(DHClientData Client)
	{
		uint soul = Client.promotion.GetSale((int)DHUIEvent_MainMenu_1_Main_CashShop.HIGHCODE_GOODS);
		bool hero = 0 != Client.promotion.GetSale((int)DHItemManager.KIND_OF_ITEM.HERO);
		// Only these four percents light a banner. A sale of 30 sets isSoulSaleEvent_30, Bga and
		// the tab. A sale of 25 sets no percent banner, but still sets Bga and the tab.
		Client.isSoulSaleEvent_20 = 20 == soul;
		Client.isSoulSaleEvent_30 = 30 == soul;
		Client.isSoulSaleEvent_50 = 50 == soul;
		Client.isSoulSaleEvent_100 = 100 == soul;
		Client.isSoulSaleEvent_Bga = Client.isSoulTabEvent = 0 != soul;
		Client.isHeroParticularSale = Client.HeroGoldSaleEvent = Client.HeroSoulSaleEvent = Client.HeroAllSaleEvent = hero;
		Client.isShopEventImage = System.Array.Exists(Client.promotion.sale, sale => 0 != sale);
	}

	static int StatusOf(WWW Answer)
	{
		string status;
		if (Answer.responseHeaders.TryGetValue("STATUS", out status))
			return int.Parse(status.Split(' ')[1]);
		// With no STATUS header, the result is 0.
		return 0;
	}
	#endregion
}
