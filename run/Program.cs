// The host's part: does what the Unity player does. It starts the web server stand-in on the port of the server
// settings and the game server stand-in at the settings' game-server address, loads the first scene and runs frames in
// real time, until the game quits or the given seconds have passed, then stops the web server. It prints what the game
// shows: the state label, the panels and alerts, the notices and the scenes. A player's input is scripted: notices are
// accepted; with --signup, the login panel's sign-up is filled and sent, then the nickname. A saved login (PlayerPrefs)
// logs in by itself. With --room, the player makes a room of the game server in the main menu and starts its war; the
// game server session's steps are printed.
//   dotnet run --project run [-- --seconds N] [--signup <email> <password> <nickname>] [--room]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GameServer;
using UnityEngine;
using WebServer;

static class Program
{
	const string FirstScene = "Scene_Intro";
	const string IntroRoot = "SceneRoot_Intro";
	const string Center = IntroRoot + "/UIScreenSpace/Camera/Anchor_Center/";
	const string MenuRoot = "SceneRoot_MainMenu";
	const string MenuCamera = MenuRoot + "/UIScreenSpace/Camera/";

	// what the intro shows: caption, object that must be active (under Anchor_Center), its label ("" = none)
	static readonly string[][] Shown =
	{
		new[] { "state", "Panel_Main/Panel_0_Start", "Label" },
		new[] { "notice", "Panel_Notice", "Title" },
		new[] { "login panel", "Panel_Main/Panel_Popup_Login", "" },
		new[] { "login alert", "Panel_Main/Panel_Popup_Login/AlertView", "NGUILabel" },
		new[] { "sign-up panel", "Panel_Main/Panel_Popup_Account", "label" },
		new[] { "sign-up alert", "Panel_Main/Panel_Popup_Account/AlertView", "NGUILabel" },
		new[] { "nickname panel", "Panel_Nickname", "" },
		new[] { "nickname alert", "Panel_Nickname/AlertView", "NGUILabel" },
		new[] { "alert", "Panel_Main/AlertView", "NGUILabel" },
		new[] { "alert view", "AlertView", "MainText" },
	};

	static readonly Dictionary<string, string> shownNow = new Dictionary<string, string>();
	static readonly HashSet<string> sceneRoots = new HashSet<string>();

	/// <summary>
	/// Runs the host loop and always returns 0. The web server is stopped only after the loop ends
	/// normally.
	/// </summary>
	static int Main(string[] args)
	{
		float seconds = 20f;
		string[] signup = null;
		for (int i = 0; i < args.Length; i++)
		{
			// float.Parse throws on a value that is not a number. A later --seconds overrides an
			// earlier one.
			if (args[i] == "--seconds" && i + 1 < args.Length) seconds = float.Parse(args[i + 1]);
			// --signup is ignored unless three values follow it.
			if (args[i] == "--signup" && i + 3 < args.Length) signup = new[] { args[i + 1], args[i + 2], args[i + 3] };
			// Setting roomStep to 0 switches on the scripted room (PlayRoom).
			if (args[i] == "--room") roomStep = 0;
		}

		Uri webServerURL = new Uri(DHWebServerRequest.baseURL);
		GameWebServer webServer = new GameWebServer(webServerURL.Port, Path.Combine(Resources.Folder, "GameData"),
			Path.Combine(AppContext.BaseDirectory, "WebServer", "Accounts.json"));
		webServer.Start();
		Console.WriteLine("Web server stand-in on " + webServer.BaseURL);
		string gameServerAddress = DHWebServerRequest.ReadSetting("GameServer");
		new BattleFieldServer(gameServerAddress);
		Console.WriteLine("Game server stand-in at " + gameServerAddress);

		Player.Start(FirstScene);
		Console.WriteLine("Started " + FirstScene);
		bool signupSent = false, nicknameSent = false;
		// Ends when the game time reaches the given seconds or the game asks to quit, whichever
		// comes first.
		while (Time.time < seconds && false == Application.quitRequested)
		{
			Player.RunFrame();
			PrintScenes();
			if (null != GameObject.Find(IntroRoot))
			{
				// Printed both before and after the scripted input, so one frame shows what
				// prompted the input and what it caused.
				PrintShown();
				// A notice is accepted in every frame it is shown.
				if (Active("Panel_Notice"))
				{
					Console.WriteLine("  > OK (notice)");
					Select(DHUIEvent_Login_0_Start.Item.Notice);
				}
				// signupSent keeps the sign-up to one attempt, even if the login panel shows again
				// after a failure.
				if (null != signup && false == signupSent && Active("Panel_Main/Panel_Popup_Login"))
				{
					signupSent = true;
					Console.WriteLine("  > sign up " + signup[0]);
					// Provision_OK goes first: Type throws when a label path finds no object, so
					// the account fields must be findable before they are filled.
					Select(DHUIEvent_Login_0_Start.Item.Provision_OK);
					Type("Panel_Main/Panel_Popup_Account/EmailInput/label", signup[0]);
					Type("Panel_Main/Panel_Popup_Account/PassInput/label", signup[1]);
					// The password is typed twice, once into the confirmation field.
					Type("Panel_Main/Panel_Popup_Account/PassConfirmInput/label", signup[1]);
					Select(DHUIEvent_Login_0_Start.Item.New_Account);
				}
				if (null != signup && false == nicknameSent && Active("Panel_Nickname"))
				{
					nicknameSent = true;
					Console.WriteLine("  > nickname " + signup[2]);
					Type("Panel_Nickname/NicknameInput/label", signup[2]);
					Select(DHUIEvent_Login_0_Start.Item.Nickname);
				}
				PrintShown();
			}
			// The room script runs only with --room, and only while the main menu root exists.
			if (roomStep >= 0 && null != GameObject.Find(MenuRoot) && false == PlayRoom())
				break;
			// Sleeps one whole frame time. The time the frame itself took is not subtracted, so a
			// run is a little slower than real time.
			Thread.Sleep((int)(Player.frameTime * 1000));
		}
		Console.WriteLine("Ran " + Player.frameCount + " frames, " + Time.time.ToString("F1") + " s; last scene " + (null == DHGameManager.Singleton.currScene ? string.Empty : DHGameManager.Singleton.currScene.sceneName));
		webServer.Stop();
		return 0;
	}

	#region Scripted input
	/// <summary>
	/// activeInHierarchy is used so that a child of a hidden panel counts as hidden.
	/// </summary>
	static bool Active(string Path)
	{
		GameObject shown = GameObject.Find(Center + Path);
		return null != shown && shown.activeInHierarchy;
	}

	static void Type(string LabelPath, string Text)
	{
		// Throws if the path finds nothing or the object has no NGUILabel.
		GameObject.Find(Center + LabelPath).GetComponent<NGUILabel>().text = Text;
	}

	static void Select(DHUIEvent_Login_0_Start.Item Item)
	{
		GameObject.Find(IntroRoot).SendMessage("SelectItem", Item);
	}
	#endregion

	#region Scripted room (--room)
	/// <summary>
	/// Steps 0 to 3 of PlayRoom. After the war starts it goes back to -1, which stops the script.
	/// </summary>
	static int roomStep = -1;	// -1: no room

	/// <summary>
	/// The main menu logs in to the game server; then the player makes a room and starts: alone in it, he is all the
	/// players, so the room master's ready starts the war. Always true: once the war has started, the run goes on through
	/// the match's loading and play.
	/// </summary>
	static bool PlayRoom()
	{
		DHNetworkManager net = DHNetworkManager.Singleton;
		DHGameRoomData room = net.currRoom;
		// Each step acts only once its condition holds. Otherwise the final else leaves roomStep
		// unchanged, so the step is tried again next frame.
		if (0 == roomStep && DHNetworkManager.ServerMode.GameServer_LoginAccepted == net.CurrentServerMode)
		{
			Console.WriteLine("[game server] login accepted: user " + net.ClientData.UserData.UserID + ", channel " + net.ClientData.channel);
			Console.WriteLine("  > make a room");
			GameObject.Find(MenuCamera + "Anchor_Top/Panel_Main/Panel_Menu/GameStart").SendMessage("OnActivate", true);
			GameObject.Find(MenuCamera + "Anchor_Center/Panel_Main/Panel_Play/Panel_PopupGameStart/MakeRoom").SendMessage("OnClick");
		}
		else if (1 == roomStep && null != room && 0 < room.GetUserLength())
		{
			Console.WriteLine("[game server] room " + room.RoomNumber + " created on channel " + room.ChannelNumber + ", room master " + room.roomMaster);
			Console.WriteLine("[game server] users: " + string.Join(", ", room.GetUserInfoList().Select(u => u.Nickname + " (" + u.UserID + ")")));
			// a player of the room picks one of his heroes
			uint hero = 0;
			foreach (DHItemData item in DHMyInfoManager.Singleton.ItemManager.GetItemList(DHItemManager.Mode_Shop.Heroes).Values)
				if (0 == hero && 0 < item.Count) hero = DHUniqueCodeInfo.GetMiddleCode(item.Code);
			// A hero's row in Heros is its middle code minus 3. For example, middle code 5 selects
			// row 2 and the button Hero_05.
			Console.WriteLine("  > hero " + DHHeroDataDefine.Heros[hero - 3, (int)DHHeroUtility.eSting.Name]);
			GameObject.Find(MenuCamera + "Anchor_Center/Panel_Main/Panel_PvPRoom/HeroSelect/Hero_" + hero.ToString("00")).SendMessage("OnActivate", true);
			Console.WriteLine("  > start");
			GameObject.Find(MenuCamera + "Anchor_Center/Panel_Main/Panel_PvPRoom/StartButton").SendMessage("OnClick");
		}
		else if (2 == roomStep && null != room && DHUserData.PlayStatus.Ready == net.ClientData.UserData.CurrentPlayStatus)
			Console.WriteLine("[game server] war ready: " + net.ClientData.UserData.Nickname);
		else if (3 == roomStep && null != room && DHGameRoomData.RoomState.Loading <= room.state)
		{
			Console.WriteLine("[game server] war started: game log " + net.webServer.gameID + ", room kept for a rejoin: " + DHGlobalData.Singleton.PrevRoomInfo.roomNumber);
			roomStep = -1;
			return true;
		}
		else
			return true;
		// Reached only after a step has acted.
		roomStep++;
		return true;
	}
	#endregion

	#region What the game shows
	static void PrintShown()
	{
		foreach (string[] shown in Shown)
		{
			string now = string.Empty;
			if (Active(shown[1]))
				now = string.Empty == shown[2] ? "shown" : GameObject.Find(Center + shown[1] + "/" + shown[2]).GetComponent<NGUILabel>().text;
			string before;
			shownNow.TryGetValue(shown[0], out before);
			// A missing entry counts as empty, so items that start hidden print nothing.
			if (now == (before ?? string.Empty))
				continue;
			// A hidden item is stored as empty but not printed, so the same text shown again later
			// is printed again.
			shownNow[shown[0]] = now;
			if (string.Empty != now)
				Console.WriteLine("[" + shown[0] + "] " + now);
		}
	}

	static void PrintScenes()
	{
		HashSet<string> roots = new HashSet<string>();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (null == t.parent && t.name.StartsWith("SceneRoot_")) roots.Add(t.name);
		foreach (string root in roots)
			if (sceneRoots.Add(root)) Console.WriteLine("Scene loaded: " + root);
		sceneRoots.RemoveWhere(root =>
		{
			if (roots.Contains(root)) return false;
			Console.WriteLine("Scene closed: " + root);
			return true;
		});
	}
	#endregion
}
