using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Hashtable = System.Collections.Hashtable;

/// <summary>
/// The game's network: the web server (accounts, notices), the game server (rooms and matches), the events that
/// they raise for the scenes, and the ads.
/// </summary>
public class DHNetworkManager : MonoBehaviour
{
	static DHNetworkManager instance;

	public static DHNetworkManager Singleton
	{
		get
		{
			if (null == instance)
			{
				GameObject managerObject = new GameObject("DHNetworkManager");
				DontDestroyOnLoad(managerObject);
				instance = managerObject.AddComponent<DHNetworkManager>();
			}
			return instance;
		}
	}

	#region Events
	/// <summary>
	/// What the servers tell the scenes; a scene takes an event once.
	/// </summary>
	public enum GS_Event
	{
		JoinRoom,
		UpdateRoom,
		MatchingFail,
		KickOut,
		StartGame,
		StartTurn,
		ExitRoom,
		Countdown,
		Disconnect,
		StandbyAD,
	}

	readonly HashSet<GS_Event> contEvent = new HashSet<GS_Event>();

	public void setEvent(GS_Event Event)
	{
		contEvent.Add(Event);
	}

	/// <summary>
	/// True once after the event was set.
	/// </summary>
	public bool isEvent(GS_Event Event)
	{
		return contEvent.Remove(Event);
	}

	public void clearEvent()
	{
		contEvent.Clear();
	}
	#endregion

	#region Web server
	public DHWebServerRequest webServer = new DHWebServerRequest();

	/// <summary>
	/// The logged-in player (null until the web server's login).
	/// </summary>
	public DHClientData ClientData;
	public List<Notice> notices = new List<Notice>();
	public List<string> webpages = new List<string>();
	#endregion

	#region Game server
	public enum ServerMode
	{
		Invalid,
		GameServer_LoginAccepted,
		GameServer_TeamChange_Receive,
	}

	/// <summary>
	/// The game server's address (host:port), from the server settings (Resources/ServerSettings, &lt;GameServer&gt;).
	/// </summary>
	public string adress_GameServer = DHWebServerRequest.ReadSetting("GameServer");

	public DHGameServerRequest gameServer;

	/// <summary>
	/// The room of the game server that the player is in (null: none).
	/// </summary>
	public DHGameRoomData currRoom;
	public ServerMode CurrentServerMode = ServerMode.Invalid;
	public ServerMode TeamChangeDecision = ServerMode.Invalid;
	public string noticeMessage = string.Empty;
	public bool isNetworkPlay;
	public bool isInvitation;

	/// <summary>
	/// The match's events with the other players (chat, turn data, votes) through the game server.
	/// </summary>
	public DHNetworkEvent_ClientToClient eventPlayGame = new DHNetworkEvent_ClientToClient();

	public bool isRoomMaster
	{
		get { return null != currRoom && null != ClientData && currRoom.roomMaster == ClientData.UserData.UserID; }
	}

	void Awake()
	{
		gameServer = new DHGameServerRequest(this);
		gameServer.SetEvent_GamePlay(eventPlayGame);
	}

	/// <summary>
	/// The manager that was enabled last is the Singleton.
	/// </summary>
	void OnEnable()
	{
		instance = this;
	}

	void Update()
	{
		gameServer.Update();
	}

	/// <summary>
	/// Connects to the game server and logs in with the web server's account; ends false when it cannot.
	/// </summary>
	IEnumerator LoginGameServer(int RoomNumber, int LogID)
	{
		if (ServerMode.GameServer_LoginAccepted == CurrentServerMode && gameServer.IsConnected)
			yield break;

		if (false == gameServer.ConnectGameServer(adress_GameServer))
			yield break;
		while (false == gameServer.IsConnected)
		{
			if (gameServer.IsDisConnected)
				yield break;
			yield return null;
		}

		gameServer.Send_Game_LoginGame(ClientData.UserData.UserID, ClientData.GUID, ClientData.channel, RoomNumber, LogID);
		while (ServerMode.GameServer_LoginAccepted != CurrentServerMode && gameServer.IsConnected)
			yield return null;
	}

	/// <summary>
	/// Asks the game server whether the last match still runs (its answer to the login tells the main menu).
	/// </summary>
	public void ConfirmPreviousGame()
	{
		DHGlobalData.PreviousRoomInfo previous = DHGlobalData.Singleton.PrevRoomInfo;
		StartCoroutine(LoginGameServer(previous.roomNumber, (int)previous.logID));
	}

	/// <summary>
	/// Joins a room of the game server (logging in first); DHGlobalData.gameState tells how it went.
	/// </summary>
	public void JoinRoom(int RoomNumber, long RoomMasterUSN, long LogID)
	{
		DHGlobalData.Singleton.gameState = DHGlobalData.GameState.Null;
		StartCoroutine(JoinRoomSequence(RoomNumber, (int)LogID));
	}

	IEnumerator JoinRoomSequence(int RoomNumber, int LogID)
	{
		yield return LoginGameServer(RoomNumber, LogID);
		if (ServerMode.GameServer_LoginAccepted != CurrentServerMode)
		{
			DHGlobalData.Singleton.gameState = DHGlobalData.GameState.JoinFailed;
			yield break;
		}
		if (DHGameDataDefine.GAMELOG_ID_INVALID == LogID)	// a rejoin plays on with the match's hero
			SendChosenHero();
		gameServer.Send_Game_RoomJoin(ClientData.channel, RoomNumber, ClientData.UserData.UserID, LogID);
	}

	/// <summary>
	/// Tells the game server the hero chosen in the main menu, before the player goes into a room: the room's user
	/// list shows it.
	/// </summary>
	public void SendChosenHero()
	{
		gameServer.Send_Game_Common_SlotInfo(ClientData.channel, ClientData.UserData.UserID, (int)ClientData.UserData.Hero);
	}

	/// <summary>
	/// Scene_Loading's callback in network play: the match is loaded, which the game server hears once; it may start
	/// when the server tells that every player has loaded (the room plays).
	/// </summary>
	public bool LoadingIsComplete()
	{
		if (DHGameManager.LoadingStatus.WaitForOther != DHGameManager.Singleton.loadingStatus)
			gameServer.Send_Game_Loading(currRoom.ChannelNumber, currRoom.RoomNumber, 100);
		return DHGameRoomData.RoomState.GamePlay == currRoom.state;
	}

	public void GameServer_Logout()
	{
		gameServer.Send_Game_LogOutGame();
	}

	/// <summary>
	/// Leaves the room and tells the scenes.
	/// </summary>
	public void ExitRoom()
	{
		if (null != currRoom)
			gameServer.Send_Game_RoomLeave(currRoom.ChannelNumber, currRoom.RoomNumber);
		isNetworkPlay = false;
		setEvent(GS_Event.ExitRoom);
	}

	public void AskForGiveUpVoteStart()
	{
		gameServer.Send_GiveUp_Ask(currRoom.ChannelNumber, currRoom.RoomNumber, ClientData.UserData.UserID);
	}

	public void ExpressMyVoteOpinion(bool Agree)
	{
		gameServer.Send_GiveUp_Vote(currRoom.ChannelNumber, currRoom.RoomNumber, ClientData.UserData.UserID, Agree);
	}

	public void Game_RaiseEventToSpecificUser(byte Code, long UserID, Hashtable Message, byte ReceiverGroup)
	{
		gameServer.Send_Game_RaiseEventToSpecificUser(currRoom.ChannelNumber, currRoom.RoomNumber, UserID, Code, Message, ReceiverGroup);
	}
	#endregion

	#region Ads
	// The ad network is not here: an ad is ready at once and showing it does nothing.
	bool adReady;

	public void StandbyAD()
	{
		adReady = true;
		setEvent(GS_Event.StandbyAD);
	}

	public bool isReadyAD()
	{
		return adReady;
	}

	public void ShowAD()
	{
		adReady = false;
	}
	#endregion
}
