// Stand-in for the game's web server (accounts, notices, user data, the game-data bundle); not the real server.
// An HttpListener on 127.0.0.1 that answers the requests of DHWebServerRequest from its own memory: a POST to
// /<request code> with a form, answered by JSON {"result": <code>, ...data}. GET /gamedata/<production> answers the
// game-data bundle: a zip of the table files of a folder, whose content gives the data version. Accounts live in
// memory; the host may keep them in a file between its starts.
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

		static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

		readonly List<Account> accounts = new List<Account>();
		readonly List<NoticeData> notices = new List<NoticeData>();
		readonly List<string> webPages = new List<string>();
		readonly uint[] sale = new uint[SALE_COUNT];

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
		public void Start()
		{
			MakeBundle();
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
				accounts.Add(new Account { usn = FIRST_USN + accounts.Count, account = accountName, password = password.ToLowerInvariant() });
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
				uint[] slots;
				if (false == account.insignia.TryGetValue(hero, out slots))
					slots = new uint[INSIGNIA_SLOT_COUNT];
				return Result(200, "slots", slots);
			}
			return null;
		}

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
