// Stand-in for the game's web server (accounts, notices, user data, the game-data bundle); not the real server.
// An HttpListener on 127.0.0.1 that answers the requests of DHWebServerRequest from its own memory: a POST to
// /<request code> with a form, answered by JSON {"result": <code>, ...data}. GET /gamedata/<production> answers the
// game-data bundle: a zip of the table files of a folder, whose content gives the data version; the prices of the
// shop come from the same tables. GET /terms_text.php and /personal_text.php answer the texts of WebServer/*.txt. Accounts live in memory; the host may keep them in a file between its starts.
// A gem pack bought in the phone's store is credited only when the store stand-in (Store.PhoneStore) has the order paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace WebServer
{
	public sealed class GameWebServer : IDisposable
	{
		#region State
		sealed class Account
		{
			public long usn;
			public string account = string.Empty;
			public string password = string.Empty;
			public string nickname = string.Empty;
			public string guid = string.Empty;
			public int level = 1, experience, gold, gem, swin, slose, pwin, plose;
			public uint hero, skin;
			public Dictionary<uint, uint[]> insignia = new Dictionary<uint, uint[]>();
			public List<OwnedItem> items = new List<OwnedItem>();
			public int exp_boost_count, gold_boost_count;
			public string exp_boost_time = string.Empty, gold_boost_time = string.Empty;
			// gem slots bought beyond those that the level unlocks
			public int bought_slots;
			// usn of the other player: 0 friends, 1 asked by the other, 2 asked by this one
			public Dictionary<long, int> friends = new Dictionary<long, int>();
		}

		/// <summary>
		/// An article of the shop, from the design tables: its prices in gold and in gems (0: not sold for it), and what
		/// it gives beside itself.
		/// </summary>
		sealed class Goods
		{
			public int gold, gem;
			// heroes: the event prices while the promotion's sale of heroes is on (0: none)
			public int eventGold, eventGem;
			// gold packs: the gold; boosts: how long, and whether it is the experience boost; gem slots: the slot's number
			public int amount;
			public TimeSpan duration;
			public bool expBoost;
			public int slotType;
		}

		sealed class OwnedItem
		{
			public uint code;
			public int count;
		}

		sealed class NoticeData
		{
			public uint no;
			public string title, link, img, type, ver;
			public DateTime start_dt, end_dt, reg_dt;
		}

		const int INSIGNIA_SLOT_COUNT = 30;
		const int SALE_COUNT = 16;
		const long FIRST_USN = 10001;
		const uint BASIC_HERO = (3u << 24) | (4u << 16);
		const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
		const int NICKNAME_CHANGE_GOLD = 5000;
		const int SINGLE_RESET_GOLD = 1500;
		const int PVP_RESET_GOLD = 3000;
		// kinds of items (the high code), as the promotion's sale table is indexed
		const uint KIND_HERO = 3, KIND_SKIN = 4, KIND_GEM = 5, KIND_GOODS = 7;
		const uint GOODS_GOLD = 1, GOODS_CASH = 2, GOODS_BOOST = 3, GOODS_GEMSLOT = 4;
		// the gem packs (GUIGameCash, the low code from 1) as products of the stores: Google and Apple, KT, SKT
		static readonly string[][] STORE_PRODUCTS = new string[][]
		{
			new string[] { "100gem", "550gem", "1200gem", "3900gem", "7000gem", "15000gem" },
			new string[] { "0001", "0002", "0003", "0004", "0005", "0006" },
			new string[] { "0901245819", "0901246180", "0901246181", "0901246182", "0901246183", "0901246184" },
		};

		static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

		readonly List<Account> accounts = new List<Account>();
		readonly List<NoticeData> notices = new List<NoticeData>();
		readonly List<string> webPages = new List<string>();
		readonly uint[] sale = new uint[SALE_COUNT];
		readonly Dictionary<uint, Goods> shop = new Dictionary<uint, Goods>();
		readonly Dictionary<int, int> unlockedSlots = new Dictionary<int, int>();
		// the keys of store purchases that were given: to whom (usn) and for which product
		readonly Dictionary<string, string> purchaseKeys = new Dictionary<string, string>();
		readonly Random random = new Random();

		// the version of the game data that it serves (from the tables' content)
		int dataVersion;
		int port;
		readonly string gameDataFolder;
		readonly string accountsFile;
		byte[] bundle;
		HttpListener listener;
		Task serving;
		#endregion

		/// <summary>
		/// Port 0: a free port. GameDataFolder: the table files of the bundle. AccountsFile (may be null): where the
		/// accounts are kept between starts.
		/// </summary>
		public GameWebServer(int Port, string GameDataFolder, string AccountsFile = null)
		{
			port = Port;
			gameDataFolder = GameDataFolder;
			accountsFile = AccountsFile;

			DateTime now = DateTime.Now;
			notices.Add(new NoticeData { no = 1, title = "Welcome to the hero battle!", link = string.Empty, img = "notice_welcome", type = "N", ver = string.Empty, start_dt = now.Date, end_dt = now.Date.AddDays(30), reg_dt = now });
		}

		public int Port
		{
			get { return port; }
		}

		public string BaseURL
		{
			get { return "http://127.0.0.1:" + port + "/"; }
		}

		#region Start and stop
		/// <summary>
		/// The promotion's sale of a kind of item (its high code), in percent, as the game's operators set it.
		/// </summary>
		public void SetSale(int Kind, uint Percent)
		{
			sale[Kind] = Percent;
		}

		public void Start()
		{
			MakeBundle();
			ReadShop();
			if (null != accountsFile && File.Exists(accountsFile))
				accounts.AddRange(JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(accountsFile), jsonOptions));

			if (0 == port)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			listener = new HttpListener();
			listener.Prefixes.Add(BaseURL);
			listener.Start();
			serving = Task.Run(Serve);
		}

		public void Stop()
		{
			if (null == listener)
				return;
			listener.Close();
			serving.Wait();
			listener = null;
		}

		public void Dispose()
		{
			Stop();
		}

		void MakeBundle()
		{
			using MemoryStream zip = new MemoryStream();
			using (IncrementalHash hash = IncrementalHash.CreateHash(HashAlgorithmName.SHA256))
			{
				using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
				{
					foreach (string file in Directory.GetFiles(gameDataFolder).OrderBy(f => f, StringComparer.Ordinal))
					{
						byte[] data = File.ReadAllBytes(file);
						using (Stream entry = archive.CreateEntry(Path.GetFileName(file)).Open())
							entry.Write(data, 0, data.Length);
						hash.AppendData(Encoding.UTF8.GetBytes(Path.GetFileName(file)));
						hash.AppendData(data);
					}
				}
				dataVersion = BitConverter.ToInt32(hash.GetHashAndReset(), 0) & 0x7FFFFFFF;
			}
			bundle = zip.ToArray();
		}

		/// <summary>
		/// The shop's articles and the gem slots of each level, from the design tables of the bundle's folder.
		/// </summary>
		void ReadShop()
		{
			foreach (XElement data in Table("UnitStatus"))
			{
				uint hero = Code(data.Element("UniqueCode"));
				shop[hero] = new Goods { gold = Int(data, "Cost_GameMoney"), gem = Int(data, "Cost_GameCash"), eventGold = Int(data, "Cost_EventGameMoney"), eventGem = Int(data, "Cost_EventGameCash") };
				for (int rating = 1; rating < Int(data, "SkinItemAmount"); rating++)
					shop[Code(KIND_SKIN, Middle(hero), (uint)rating)] = new Goods { gold = Int(data, "SkinItemMoney"), gem = Int(data, "SkinItemCash") };
			}
			foreach (XElement data in Table("GemStatus").Concat(Table("GUIGemSlot")))
			{
				XElement trade = data.Element("TradeInfo");
				shop[Code(data.Element("UniqueCode"))] = new Goods { gold = Int(trade, "Price_Gold"), gem = Int(trade, "Price_Gem"), slotType = Int(data, "Type") };
			}
			foreach (XElement data in Table("GUIBoostItem"))
			{
				XElement trade = data.Element("TradeInfo");
				XElement duration = data.Element("CertificationInfo").Element("Duration");
				double value = double.Parse((string)duration.Attribute("Value"), System.Globalization.CultureInfo.InvariantCulture);
				TimeSpan length = (string)duration.Attribute("Type") switch { "Day" => TimeSpan.FromDays(value), "Hour" => TimeSpan.FromHours(value), "Minute" => TimeSpan.FromMinutes(value), _ => TimeSpan.FromSeconds(value) };
				bool exp = "0" != (string)data.Element("StatusInfo").Element("ExtraClientExperience").Attribute("Percent");
				shop[Code(data.Element("UniqueCode"))] = new Goods { gold = Int(trade, "Price_GameMoney"), gem = Int(trade, "Price_GameCash"), duration = length, expBoost = exp };
			}
			foreach (XElement data in Table("GUIGameMoney"))
				shop[Code(data.Element("UniqueCode"))] = new Goods { gem = Int(data, "Price"), amount = Int(data, "Amount") };
			foreach (XElement data in Table("GUIGameCash2"))
				shop[Code(data.Element("UniqueCode"))] = new Goods { amount = Int(data.Element("ItemInformation").Element("LocalInformation"), "Amount") };
			foreach (XElement data in Table("User"))
				unlockedSlots[Int(data, "Level")] = Int(data, "UnlockedInsigniaSlotCount");
		}

		IEnumerable<XElement> Table(string Name)
		{
			string file = Path.Combine(gameDataFolder, Name + ".xml");
			return File.Exists(file) ? XDocument.Load(file).Root.Elements("Data") : Enumerable.Empty<XElement>();
		}

		static int Int(XElement Parent, string Name)
		{
			XElement element = Parent.Element(Name);
			int value;
			return null != element && int.TryParse(element.Value, out value) ? value : 0;
		}

		static uint Code(XElement UniqueCode)
		{
			return Code((uint)Int(UniqueCode, "High"), (uint)Int(UniqueCode, "Middle"), (uint)Int(UniqueCode, "Low"));
		}

		static uint Code(uint High, uint Middle, uint Low)
		{
			return (High << 24) | (Middle << 16) | Low;
		}

		static uint High(uint Code)
		{
			return Code >> 24;
		}

		static uint Middle(uint Code)
		{
			return (Code >> 16) & 0xFF;
		}

		static uint Low(uint Code)
		{
			return Code & 0xFFFF;
		}

		async Task Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				Handle(context);
			}
		}

		void Handle(HttpListenerContext Context)
		{
			HttpListenerResponse response = Context.Response;
			try
			{
				string path = Context.Request.Url.AbsolutePath.Trim('/');
				byte[] body;
				if (path.StartsWith("gamedata/"))
				{
					body = bundle;
					response.ContentType = "application/zip";
				}
				else if (path.EndsWith("_text.php"))
				{
					// the terms texts of the sign-up: plain files beside the server's data
					body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "WebServer", Path.ChangeExtension(path, ".txt")));
					response.ContentType = "text/plain; charset=utf-8";
				}
				else
				{
					string text;
					using (StreamReader reader = new StreamReader(Context.Request.InputStream))
						text = reader.ReadToEnd();
					Dictionary<string, object> answer = Answer(path, System.Web.HttpUtility.ParseQueryString(text));
					if (null == answer)
						response.StatusCode = 404;
					body = null == answer ? new byte[0] : JsonSerializer.SerializeToUtf8Bytes(answer, jsonOptions);
					response.ContentType = "application/json";
				}
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
			}
			catch (Exception)
			{
				response.StatusCode = 500;
			}
			response.Close();
		}
		#endregion

		#region Answers
		/// <summary>
		/// The answer to one request code with its form; null: no such request.
		/// </summary>
		Dictionary<string, object> Answer(string Code, System.Collections.Specialized.NameValueCollection Form)
		{
			string accountName = Form["account"] ?? string.Empty;
			string password = Form["password"] ?? string.Empty;
			Account account;

			switch (Code)
			{
			case "user_info_version":
				// the client sends its data version; the app version is not sent, so only the data update bit is set
				int clientVersion;
				int.TryParse(Form["data_version"], out clientVersion);
				return Result(clientVersion == dataVersion ? 200 : 2, "data_version", dataVersion);

			case "user_notice":
				DateTime now = DateTime.Now;
				List<NoticeData> current = notices.Where(n => n.start_dt <= now && now <= n.end_dt).ToList();
				List<object> pages = webPages.Select((url, i) => (object)new Dictionary<string, object> { { "no", i + 1 }, { "url", url }, { "img", string.Empty } }).ToList();
				return Result(200, "notices", current, "webpages", pages);

			case "new_account":
				if (string.Empty == accountName || false == Regex.IsMatch(password, "^[0-9a-fA-F]{32}$"))
					return Result(400);
				if (false == Regex.IsMatch(accountName, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
					return Result(306);
				if (null != FindAccount(accountName))
					return Result(301);
				// a new player starts with the basic hero (the Magician: high 3, middle 4)
				Account created = new Account { usn = FIRST_USN + accounts.Count, account = accountName, password = password.ToLowerInvariant(), hero = BASIC_HERO };
				created.items.Add(new OwnedItem { code = BASIC_HERO, count = 1 });
				accounts.Add(created);
				Save();
				return Result(200);

			case "user_login":
				account = FindAccount(accountName);
				if (null == account)
					return Result(304);
				if (false == string.Equals(account.password, password, StringComparison.OrdinalIgnoreCase))
					return Result(303);
				account.guid = Guid.NewGuid().ToString("N");
				Save();
				return Result(string.Empty == account.nickname ? -2 : 200, "usn", account.usn, "guid", account.guid, "nickname", account.nickname);

			case "find_pass":
				return Result(null == FindAccount(accountName) ? 303 : 200);

			case "user_nickname_set":
				account = Session(Form);
				if (null == account)
					return Result(401);
				string nickname = (Form["nickname"] ?? string.Empty).Trim();
				if (false == IsValidNickname(nickname))
					return Result(306);
				if (accounts.Any(a => a != account && string.Equals(a.nickname, nickname, StringComparison.OrdinalIgnoreCase)))
					return Result(302);
				account.nickname = nickname;
				Save();
				return Result(200, "nickname", nickname);

			case "user_promotion":
				return null == Session(Form) ? Result(401) : Result(200, "sale", sale);

			case "user_info_get":
				account = Session(Form);
				if (null == account)
					return Result(401);
				return Result(200, "level", account.level, "experience", account.experience, "gold", account.gold, "gem", account.gem,
					"swin", account.swin, "slose", account.slose, "pwin", account.pwin, "plose", account.plose, "hero", account.hero, "skin", account.skin,
					"items", account.items, "exp_boost_count", account.exp_boost_count, "gold_boost_count", account.gold_boost_count,
					"exp_boost_time", account.exp_boost_time, "gold_boost_time", account.gold_boost_time);

			case "user_insignia_get":
				account = Session(Form);
				uint hero;
				if (null == account || Form["user_id"] != account.usn.ToString() || false == uint.TryParse(Form["hero"], out hero))
					return Result(401);
				return Result(200, "slots", Slots(account, hero));

			case "user_insignia_set":
				account = Session(Form);
				if (null == account)
					return Result(401);
				return InsigniaSet(account, Form);

			case "item_buy":
				account = Session(Form);
				if (null == account)
					return Result(401);
				return Buy(account, Form);

			case "item_reinforce":
				account = Session(Form);
				if (null == account || Form["user_id"] != account.usn.ToString())
					return Result(401);
				return Reinforce(account, Form);

			case "item_buy_genkey":
				// the key that the store purchase of the product carries, to be checked when the store's receipt comes
				account = Session(Form);
				if (null == account)
					return Result(401);
				if (0 == StorePack(Form["pid"]))
					return Result(404);
				string key = Guid.NewGuid().ToString("N");
				purchaseKeys[key] = account.usn + " " + Form["pid"];
				return Result(200, "key", key);

			case "item_buy_cash":
				account = Session(Form);
				if (null == account)
					return Result(401);
				return BuyCash(account, Form["order"]);

			case "user_nickname_change":
				account = Session(Form);
				if (null == account)
					return Result(401);
				string newNickname = (Form["nickname"] ?? string.Empty).Trim();
				if (false == IsValidNickname(newNickname))
					return Result(306);
				if (accounts.Any(a => a != account && string.Equals(a.nickname, newNickname, StringComparison.OrdinalIgnoreCase)))
					return Result(302);
				if (account.gold < NICKNAME_CHANGE_GOLD)
					return Result(402);
				account.gold -= NICKNAME_CHANGE_GOLD;
				account.nickname = newNickname;
				Save();
				return Result(200, "nickname", newNickname, "gold", account.gold);

			case "user_reset_log":
				account = Session(Form);
				if (null == account)
					return Result(401);
				bool single = "1" == Form["single"];
				int cost = single ? SINGLE_RESET_GOLD : PVP_RESET_GOLD;
				if (account.gold < cost)
					return Result(402);
				account.gold -= cost;
				if (single)
					account.swin = account.slose = 0;
				else
					account.pwin = account.plose = 0;
				Save();
				return Record(200, account, "gold", account.gold);

			case "user_escape":
				// leaving an unfinished match for good counts as a lost PvP match
				account = Session(Form);
				long logId;
				if (null == account || Form["user_id"] != account.usn.ToString() || false == long.TryParse(Form["log_id"], out logId) || logId < 0)
					return Result(401);
				account.plose++;
				Save();
				return Record(200, account);

			case "friend_list":
				account = Session(Form);
				return null == account ? Result(401) : Friends(200, account);

			case "friend_invite":
				account = Session(Form);
				if (null == account)
					return Result(401);
				Account invited = accounts.FirstOrDefault(a => string.Empty != a.nickname && string.Equals(a.nickname, (Form["nickname"] ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
				if (null == invited || invited == account)
					return Friends(404, account);
				if (account.friends.ContainsKey(invited.usn) && 2 != account.friends[invited.usn])
					return Friends(409, account);
				account.friends[invited.usn] = 2;
				invited.friends[account.usn] = 1;
				Save();
				return Friends(200, account);

			case "friend_answer":
				account = Session(Form);
				if (null == account)
					return Result(401);
				long asking;
				int state;
				if (false == long.TryParse(Form["friend"], out asking) || false == account.friends.TryGetValue(asking, out state) || 1 != state)
					return Friends(404, account);
				Account asker = accounts.First(a => a.usn == asking);
				if ("1" == Form["accept"])
				{
					account.friends[asking] = 0;
					asker.friends[account.usn] = 0;
				}
				else
				{
					account.friends.Remove(asking);
					asker.friends.Remove(account.usn);
				}
				Save();
				return Friends(200, account);
			}
			return null;
		}

		#region Belongings
		int Count(Account Owner, uint Code)
		{
			OwnedItem item = Owner.items.FirstOrDefault(i => i.code == Code);
			return null == item ? 0 : item.count;
		}

		void Add(Account Owner, uint Code, int Count)
		{
			OwnedItem item = Owner.items.FirstOrDefault(i => i.code == Code);
			if (null == item)
				Owner.items.Add(item = new OwnedItem { code = Code });
			item.count += Count;
			if (0 == item.count)
				Owner.items.Remove(item);
		}

		/// <summary>
		/// The answer with what the player has now: money, items and boosts.
		/// </summary>
		static Dictionary<string, object> Belongings(int Code, Account Owner, params object[] More)
		{
			Dictionary<string, object> answer = Result(Code, More);
			answer["gold"] = Owner.gold;
			answer["gem"] = Owner.gem;
			answer["items"] = Owner.items;
			answer["exp_boost_count"] = Owner.exp_boost_count;
			answer["gold_boost_count"] = Owner.gold_boost_count;
			answer["exp_boost_time"] = Owner.exp_boost_time;
			answer["gold_boost_time"] = Owner.gold_boost_time;
			return answer;
		}

		static Dictionary<string, object> Record(int Code, Account Owner, params object[] More)
		{
			Dictionary<string, object> answer = Result(Code, More);
			answer["swin"] = Owner.swin;
			answer["slose"] = Owner.slose;
			answer["pwin"] = Owner.pwin;
			answer["plose"] = Owner.plose;
			return answer;
		}

		/// <summary>
		/// Buys an article for gold or gems: heroes and skins once (a skin of an owned hero), gems and boosts (not while
		/// one of its kind runs), gem slots in their order, gold for gems. A gem's price falls by the gem sale; a hero costs
		/// its event price while the heroes are on sale.
		/// </summary>
		Dictionary<string, object> Buy(Account Owner, System.Collections.Specialized.NameValueCollection Form)
		{
			uint code;
			Goods goods;
			if (false == uint.TryParse(Form["code"], out code) || false == shop.TryGetValue(code, out goods))
				return Belongings(404, Owner);
			uint kind = High(code);
			if ((KIND_HERO == kind || KIND_SKIN == kind) && 0 < Count(Owner, code))
				return Belongings(409, Owner);
			if (KIND_SKIN == kind && 0 == Count(Owner, Code(KIND_HERO, Middle(code), 0)))
				return Belongings(403, Owner);
			bool boost = KIND_GOODS == kind && GOODS_BOOST == Middle(code);
			if (boost && Running(goods.expBoost ? Owner.exp_boost_time : Owner.gold_boost_time))
				return Belongings(409, Owner);
			bool slot = KIND_GOODS == kind && GOODS_GEMSLOT == Middle(code);
			if (slot && OpenSlots(Owner) + 1 != goods.slotType)
				return Belongings(409, Owner);
			bool payGold = "gold" == Form["pay"];
			int price = payGold ? goods.gold : goods.gem;
			int eventPrice = payGold ? goods.eventGold : goods.eventGem;
			if (KIND_HERO == kind && 0 != sale[KIND_HERO] && 0 < eventPrice)
				price = eventPrice;
			if (KIND_GEM == kind)
				price -= (int)(price * sale[KIND_GEM] / 100);
			if (0 >= price)
				return Belongings(400, Owner);
			if ((payGold ? Owner.gold : Owner.gem) < price)
				return Belongings(402, Owner);

			if (payGold)
				Owner.gold -= price;
			else
				Owner.gem -= price;

			if (boost && goods.expBoost)
				Owner.exp_boost_time = DateTime.Now.Add(goods.duration).ToString(TIME_FORMAT);
			else if (boost)
				Owner.gold_boost_time = DateTime.Now.Add(goods.duration).ToString(TIME_FORMAT);
			else if (slot)
				Owner.bought_slots++;
			else if (KIND_GOODS == kind && GOODS_GOLD == Middle(code))
				Owner.gold += goods.amount;
			else
				Add(Owner, code, 1);
			if (KIND_HERO == kind && 0 == Owner.hero)
				Owner.hero = code;
			Save();
			return Belongings(200, Owner);
		}

		/// <summary>
		/// The low code of the gem pack that a store's product is, else 0.
		/// </summary>
		static uint StorePack(string Pid)
		{
			foreach (string[] products in STORE_PRODUCTS)
				if (0 <= Array.IndexOf(products, Pid))
					return (uint)Array.IndexOf(products, Pid) + 1;
			return 0;
		}

		/// <summary>
		/// Credits the gems of a pack bought in the store. The store checks the receipt: a paid order, once; its product
		/// must be a pack, and a key that it carries must be one given to this player for that product.
		/// </summary>
		Dictionary<string, object> BuyCash(Account Owner, string OrderId)
		{
			Store.PhoneStore.Order order = Store.PhoneStore.Singleton.Consume(OrderId);
			Goods goods;
			if (null == order || false == shop.TryGetValue(Code(KIND_GOODS, GOODS_CASH, StorePack(order.pid)), out goods))
				return Belongings(402, Owner);
			string owner;
			if (false == string.IsNullOrEmpty(order.key) && (false == purchaseKeys.Remove(order.key, out owner) || Owner.usn + " " + order.pid != owner))
				return Belongings(403, Owner);
			Owner.gem += goods.amount;
			Save();
			return Belongings(200, Owner);
		}

		static bool Running(string EndTime)
		{
			DateTime end;
			return DateTime.TryParse(EndTime, out end) && end > DateTime.Now;
		}

		int OpenSlots(Account Owner)
		{
			int unlocked;
			unlockedSlots.TryGetValue(Owner.level, out unlocked);
			return Math.Min(INSIGNIA_SLOT_COUNT, unlocked + Owner.bought_slots);
		}

		/// <summary>
		/// A hero's gem slots: the gem in it, else 1 when it is open, 0 when locked.
		/// </summary>
		uint[] Slots(Account Owner, uint Hero)
		{
			uint[] gems;
			if (false == Owner.insignia.TryGetValue(Hero, out gems))
				gems = new uint[INSIGNIA_SLOT_COUNT];
			uint[] slots = new uint[INSIGNIA_SLOT_COUNT];
			for (int i = 0; i < INSIGNIA_SLOT_COUNT; i++)
				slots[i] = 1 < gems[i] ? gems[i] : (i < OpenSlots(Owner) ? 1u : 0u);
			return slots;
		}

		/// <summary>
		/// Puts gems into an owned hero's open slots and takes them out: the gems come from and go back to the player's.
		/// </summary>
		Dictionary<string, object> InsigniaSet(Account Owner, System.Collections.Specialized.NameValueCollection Form)
		{
			uint hero;
			if (false == uint.TryParse(Form["hero"], out hero) || 0 == Count(Owner, hero))
				return Belongings(403, Owner, "slots", Slots(Owner, hero));
			uint[] wanted;
			try
			{
				wanted = (Form["slots"] ?? string.Empty).Split(',').Select(uint.Parse).ToArray();
			}
			catch (FormatException)
			{
				return Belongings(400, Owner, "slots", Slots(Owner, hero));
			}
			uint[] now = Slots(Owner, hero);
			if (INSIGNIA_SLOT_COUNT != wanted.Length)
				return Belongings(400, Owner, "slots", now);

			Dictionary<uint, int> change = new Dictionary<uint, int>();
			for (int i = 0; i < INSIGNIA_SLOT_COUNT; i++)
			{
				if (1 < wanted[i] && (0 == now[i] || KIND_GEM != High(wanted[i])))
					return Belongings(400, Owner, "slots", now);
				if (1 < wanted[i])
					change[wanted[i]] = (change.TryGetValue(wanted[i], out int put) ? put : 0) + 1;
				if (1 < now[i])
					change[now[i]] = (change.TryGetValue(now[i], out int taken) ? taken : 0) - 1;
			}
			if (change.Any(c => Count(Owner, c.Key) < c.Value))
				return Belongings(402, Owner, "slots", now);

			foreach (KeyValuePair<uint, int> c in change)
				Add(Owner, c.Key, -c.Value);
			Owner.insignia[hero] = wanted.Select(g => 1 < g ? g : 0u).ToArray();
			Save();
			return Belongings(200, Owner, "slots", Slots(Owner, hero));
		}

		/// <summary>
		/// Reinforces a center gem with three side gems of its grade or lower (the grade: the low code modulo 5, where
		/// 0 is the highest and cannot be raised). It costs as many gems as the center's grade; the chance adds 33% for
		/// each side gem, 10% less for each grade below the center, and 1% for all three. Success gives the next gem
		/// and uses all four; a failure uses the side gems.
		/// </summary>
		Dictionary<string, object> Reinforce(Account Owner, System.Collections.Specialized.NameValueCollection Form)
		{
			uint center, top, left, right;
			if (false == uint.TryParse(Form["center"], out center) || false == uint.TryParse(Form["top"], out top)
				|| false == uint.TryParse(Form["left"], out left) || false == uint.TryParse(Form["right"], out right))
				return Belongings(400, Owner);
			uint[] sides = new uint[] { top, left, right };
			uint grade = Low(center) % 5;
			uint next = center + 1;
			if (KIND_GEM != High(center) || 0 == grade || false == shop.ContainsKey(next)
				|| sides.Any(g => KIND_GEM != High(g) || 0 == Low(g) % 5 || Low(g) % 5 > grade))
				return Belongings(400, Owner);
			if (new uint[] { center, top, left, right }.GroupBy(g => g).Any(g => Count(Owner, g.Key) < g.Count()))
				return Belongings(403, Owner);
			if (Owner.gem < grade)
				return Belongings(402, Owner);

			int chance = 1;
			foreach (uint side in sides)
				chance += 33 - (int)(grade - Low(side) % 5) * 10;
			Owner.gem -= (int)grade;
			foreach (uint side in sides)
				Add(Owner, side, -1);
			bool success = random.Next(100) < chance;
			if (success)
			{
				Add(Owner, center, -1);
				Add(Owner, next, 1);
			}
			Save();
			return Belongings(200, Owner, "success", success ? string.Empty : "F", "item_id", success ? next : center);
		}

		/// <summary>
		/// The answer with the player's friends: usn, nickname, level, PvP record, and state (0 friends, 1 asked by the
		/// other, 2 asked by the player).
		/// </summary>
		Dictionary<string, object> Friends(int Code, Account Owner)
		{
			List<object> friends = new List<object>();
			foreach (KeyValuePair<long, int> pair in Owner.friends)
			{
				Account friend = accounts.First(a => a.usn == pair.Key);
				friends.Add(new Dictionary<string, object> { { "usn", friend.usn }, { "nickname", friend.nickname }, { "level", friend.level }, { "win", friend.pwin }, { "lose", friend.plose }, { "state", pair.Value } });
			}
			return Result(Code, "friends", friends);
		}
		#endregion

		static Dictionary<string, object> Result(int Code, params object[] NamesAndValues)
		{
			Dictionary<string, object> answer = new Dictionary<string, object> { { "result", Code } };
			for (int i = 0; i + 1 < NamesAndValues.Length; i += 2)
				answer[(string)NamesAndValues[i]] = NamesAndValues[i + 1];
			return answer;
		}

		Account FindAccount(string Name)
		{
			return accounts.FirstOrDefault(a => string.Equals(a.account, Name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The logged-in account of the request (its usn and the guid of its last login), else null.
		/// </summary>
		Account Session(System.Collections.Specialized.NameValueCollection Form)
		{
			long usn;
			if (false == long.TryParse(Form["usn"], out usn))
				return null;
			return accounts.FirstOrDefault(a => a.usn == usn && string.Empty != a.guid && a.guid == Form["guid"]);
		}

		/// <summary>
		/// Letters and digits only, 4 to 10 wide (a Korean letter counts 2).
		/// </summary>
		static bool IsValidNickname(string Nickname)
		{
			int width = Nickname.Sum(c => c >= '가' && c <= '힣' ? 2 : 1);
			return width >= 4 && width <= 10 && Regex.IsMatch(Nickname, "^[a-zA-Z0-9가-힣]+$");
		}

		void Save()
		{
			if (null == accountsFile)
				return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(accountsFile)));
			File.WriteAllText(accountsFile, JsonSerializer.Serialize(accounts, jsonOptions));
		}
		#endregion
	}
}
