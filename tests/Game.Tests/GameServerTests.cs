using System;
using GameServer;
using UnityEngine;
using Xunit;

using Hashtable = System.Collections.Hashtable;

/// <summary>
/// A game-server session of two players in one process, each with its own network manager and game-server client,
/// against the stand-in at the address of the server settings: login, a room, the war, the turn relay, a surrender
/// vote and a rejoin. (The join of a room that is gone ends in the main menu's alert: MainMenuTests.)
/// </summary>
public class GameServerTests : Frames
{
	const long AnnID = 11, BobID = 22;
	const string MENU = "SceneRoot_MainMenu/UIScreenSpace/Camera/Anchor_Center/Panel_Main/";
	const string MATCH = "SceneRoot_GamePlay/UIScreenSpace/Camera/";

	static readonly uint Berserker = DHUniqueCodeInfo.MakeUniqueCode(3, 6, 0);

	readonly DHNetworkManager ann, bob;
	readonly BattleFieldServer server;

	public GameServerTests()
	{
		ann = Client(AnnID, "Ann");
		bob = Client(BobID, "Bob");
		server = new BattleFieldServer(ann.adress_GameServer);
	}

	public override void Dispose()
	{
		// Collected before the cleanup, but asserted after it. A failed assert must not skip the
		// resets, or the next test would inherit the statics.
		string[] exceptions = Debug.lines.FindAll(line => line.StartsWith("Exception")).ToArray();
		DHSlaveTurnClient.Release();
		// Global data is shared by both clients and by later tests, so it is reset here.
		DHGlobalData.Singleton.gameState = DHGlobalData.GameState.Null;
		DHGlobalData.Singleton.isRejoining = DHGlobalData.RejoinState.None;
		DHGlobalData.Singleton.DeletePreviousRoomInfo();
		base.Dispose();
		Assert.Empty(exceptions);
	}

	#region Helper
	static DHNetworkManager Client(long ID, string Nickname)
	{
		DHNetworkManager net = new GameObject("DHNetworkManager_" + Nickname).AddComponent<DHNetworkManager>();
		UnityEngine.Object.DontDestroyOnLoad(net.gameObject);	// as the game's manager, it outlives the scenes
		DHUserData user = new DHUserData(ID, Nickname);
		user.Hero = DHUniqueCodeInfo.MakeUniqueCode(3, 4, 0);	// a player has a hero (the Magician)
		net.ClientData = new DHClientData(ID, "guid", user);
		// Left disabled. As enables one manager at a time, so only one Update runs per frame.
		net.enabled = false;
		return net;
	}

	/// <summary>
	/// Makes one client's manager the Singleton and the only one that runs, does what it is given and runs frames
	/// (its Update services its peer).
	/// </summary>
	void As(DHNetworkManager Client, Action<DHNetworkManager> Do = null, int Frames = 4)
	{
		(Client == ann ? bob : ann).enabled = false;
		// The other is disabled first, so the two are never enabled in the same frame.
		Client.enabled = true;
		if (null != Do)
			Do(Client);
		for (int i = 0; i < Frames; ++i)
			Player.RunFrame();
	}

	/// <summary>
	/// Ann logs in and makes a room, Bob joins it; both have the user list.
	/// </summary>
	void Room()
	{
		As(ann, net => net.ConfirmPreviousGame());
		As(ann, net => net.gameServer.Send_Game_RoomCreate(net.ClientData.channel));
		// Bob joins by room number and master ID, with no game log. The rejoin passes a log ID
		// instead.
		As(bob, net => net.JoinRoom(ann.currRoom.RoomNumber, AnnID, DHGameDataDefine.GAMELOG_ID_INVALID));
		// Ann runs again to receive Bob's join.
		As(ann);
	}

	/// <summary>
	/// Both are ready: the room master starts the war when it hears that all are; with Loaded, both load the match.
	/// </summary>
	void War(bool Loaded)
	{
		As(ann, net => net.gameServer.Send_Game_WarReady(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, 2));
		As(bob, net => net.gameServer.Send_Game_WarReady(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, 2));
		// Each is serviced once more to receive the war's start.
		As(ann);
		As(bob);
		if (false == Loaded)
			return;
		As(ann, net => net.gameServer.Send_Game_Loading(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, 100));
		As(bob, net => net.gameServer.Send_Game_Loading(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, 100));
		As(ann);
	}

	/// <summary>
	/// In the lobby (Scene_MainMenu, which logs Ann in to the game server) Ann makes a room; Bob joins it as an
	/// invitation does.
	/// </summary>
	void LobbyRoom()
	{
		DHResourceInfoManager tables = DHResourceInfoManager.Singleton;
		DHGameManager.Singleton.StartCoroutine(tables.StartLoadResourceInfo());
		// The main menu needs the tables, so they must be loaded before the scene.
		Assert.True(Player.RunUntil(() => tables.isLoaded, 100));
		As(ann, net => Application.LoadLevel(DHSceneBase.SCENENAME_MAINMENU));
		As(ann, net => Click(MENU + "Panel_Play/Panel_PopupGameStart/MakeRoom"));
		As(bob, net => net.JoinRoom(ann.currRoom.RoomNumber, AnnID, DHGameDataDefine.GAMELOG_ID_INVALID));
		As(ann);
	}

	/// <summary>
	/// Both are ready: Ann's war starts and she loads the match (Scene_Loading, then Scene_GamePlay). Bob sends his
	/// data of the coming turns, then reports his match loaded (he is not serviced again: his client would play
	/// Ann's turns as well).
	/// </summary>
	void LobbyMatch(int BobsTurns)
	{
		LobbyRoom();
		As(bob, net => net.gameServer.Send_Game_WarReady(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, 0));
		As(ann, net => Click(MENU + "Panel_PvPRoom/StartButton"), 10);
		As(bob, net =>
		{
			// Sent before Ann's match has loaded, to be relayed once the turns start.
			for (int i = 0; i < BobsTurns; ++i)
				net.gameServer.Send_Game_MasterRelay(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, (byte)DHSlaveTurnClient.SlaveCode.SC_TurnEvent, null);
		}, 1);

		// until Bob has loaded, Ann's loading waits and so do the turns
		As(ann, null, 10);
		Assert.NotNull(GameObject.Find("SceneRoot_Loading"));
		Assert.Equal(0, DHFixedUpdator.Singleton.CurrentTurn);
		// Bob gets a single frame here.
		As(bob, net => net.gameServer.Send_Game_Loading(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, 100), 1);
		As(ann, null, 20);
	}

	// the vote panel of the match (Scene_GamePlay's NGUIPanel_RetireVote): four vote sprites, Accept and Deny
	static DHUIPanel_RetireVote VotePanel()
	{
		GameObject panel = new GameObject("NGUIPanel_RetireVote");
		// Inactive while wired, so the panel's components see the sprites and buttons when it is
		// activated.
		panel.SetActive(false);
		DHUIPanel_RetireVote vote = panel.AddComponent<DHUIPanel_RetireVote>();
		vote.spriteList = new NGUISprite[4];
		for (int i = 0; i < vote.spriteList.Length; ++i)
			vote.spriteList[i] = Child(panel, "Vote" + (i + 1)).AddComponent<NGUISprite>();
		// The tests press buttons[1] as Deny.
		vote.buttons = new[] { Child(panel, "Accept").transform, Child(panel, "Deny").transform };
		NGUIButtonMessage deny = vote.buttons[1].gameObject.AddComponent<NGUIButtonMessage>();
		deny.target = panel;
		deny.functionName = "OnDeny";
		panel.SetActive(true);
		return vote;
	}

	// a click on an object of a scene (found from its root, also when hidden)
	static void Click(string Path)
	{
		// The path must hold a slash. GameObject.Find only finds the active root, while
		// transform.Find also reaches hidden children.
		int slash = Path.IndexOf('/');
		GameObject.Find(Path.Substring(0, slash)).transform.Find(Path.Substring(slash + 1)).gameObject.SendMessage("OnClick");
	}

	static GameObject Child(GameObject Parent, string Name)
	{
		GameObject child = new GameObject(Name);
		child.transform.parent = Parent.transform;
		return child;
	}
	#endregion

	[Fact]
	public void TheGameServerAcceptsTheLoginAndGivesTheChannel()
	{
		As(ann, net => net.ConfirmPreviousGame());

		Assert.Same(ann, DHNetworkManager.Singleton);
		Assert.Equal(DHNetworkManager.ServerMode.GameServer_LoginAccepted, ann.CurrentServerMode);
		Assert.Equal(0, ann.ClientData.channel);
		Assert.Equal(DHGlobalData.RejoinState.None, DHGlobalData.Singleton.isRejoining);
		Assert.Equal(DHNetworkManager.ServerMode.Invalid, bob.CurrentServerMode);

		// a notice of the server reaches her in the lobby, where she has no room
		server.SendNotice("maintenance at noon");
		// The check is that no exception is logged while she has no room.
		As(ann);
		Assert.DoesNotContain(Debug.lines, line => line.StartsWith("Exception"));
	}

	[Fact]
	public void AnnMakesARoomBobJoinsItAndBothHaveBothPlayers()
	{
		Room();

		foreach (DHNetworkManager client in new[] { ann, bob })
		{
			Assert.True(client.isEvent(DHNetworkManager.GS_Event.JoinRoom));
			Assert.Equal(ann.currRoom.RoomNumber, client.currRoom.RoomNumber);
			Assert.Equal(AnnID, client.currRoom.roomMaster);
			Assert.Equal(AnnID, client.currRoom.GetUser(0).UserID);
			Assert.Equal(BobID, client.currRoom.GetUser(1).UserID);
			Assert.Same(client.ClientData.UserData, client.currRoom.FindUser(client.ClientData.UserData.UserID));
		}
		Assert.True(ann.isRoomMaster);
		Assert.False(bob.isRoomMaster);
		Assert.Equal(DHGlobalData.GameState.JoinSuccess, DHGlobalData.Singleton.gameState);
	}

	[Fact]
	public void WhenBothAreReadyTheRoomMasterStartsTheWarAndTheRoomIsKeptForARejoin()
	{
		Room();
		War(false);

		foreach (DHNetworkManager client in new[] { ann, bob })
		{
			Assert.True(client.isEvent(DHNetworkManager.GS_Event.StartGame));
			Assert.Equal(DHGameRoomData.RoomState.Loading, client.currRoom.state);
			Assert.Equal(DHUserData.PlayStatus.Ready, client.currRoom.FindUser(BobID).CurrentPlayStatus);
		}
		DHGlobalData.PreviousRoomInfo previous = DHGlobalData.Singleton.PrevRoomInfo;
		Assert.Equal(ann.currRoom.RoomNumber, previous.roomNumber);
		Assert.Equal(AnnID, previous.roomMasterUSN);
		// The kept log ID is Bob's web-server game ID read as a number.
		Assert.Equal(long.Parse(bob.webServer.gameID), previous.logID);
		Assert.Equal("Bob", previous.allPlayersHero[1].nickname);
	}

	[Fact]
	public void ATurnCommandOfAnnArrivesDecodedInBobsTurnClient()
	{
		Room();
		War(true);
		Assert.True(ann.isEvent(DHNetworkManager.GS_Event.StartTurn));
		DHGlobalData.Singleton.gameState = DHGlobalData.GameState.GamePlaying;	// as the match does when it starts

		DHNetCToCTurnData buy = new DHNetCToCTurnData();
		buy.Initialize();
		buy.SetTurnEventDefine(DHTurnEventDefine.TurnEvent.BuyHeroItem);
		buy.BuyHeroItem_ShooterID = 5;
		buy.BuyHeroItem_ItemCode = 42;
		Hashtable data = new Hashtable();
		buy.ToHashTable(data, 0);
		As(ann, net => net.gameServer.Send_Game_MasterRelay(net.currRoom.ChannelNumber, net.currRoom.RoomNumber,
			(byte)DHSlaveTurnClient.SlaveCode.SC_TurnEvent, data));

		// Bob's turn client sends his data of turn 1 as it starts: the server relays the turn and confirms it
		As(bob, net => new DHSlaveTurnClient().SendFirstTurns());
		Assert.True(DHSlaveTurnClient.Singleton.IsConfirmedTurn(1));
		DHNetCToCTurnData received = Assert.Single(DHSlaveTurnClient.Singleton.StartTurn(1));
		Assert.Equal(DHTurnEventDefine.TurnEvent.BuyHeroItem, received.turnEventCode);
		Assert.Equal(5, received.BuyHeroItem_ShooterID);
		Assert.Equal(42, received.BuyHeroItem_ItemCode);
	}

	[Fact]
	public void AnnAsksHerTeamToSurrenderAndBobsNoKeepsThemPlaying()
	{
		Room();
		As(ann, net => net.gameServer.Send_Game_TeamPos(net.currRoom.ChannelNumber, net.currRoom.RoomNumber,
			new[] { AnnID, DHGameDataDefine.USERID_INVALID, BobID, DHGameDataDefine.USERID_INVALID }, 0));
		War(true);
		DHUIPanel_RetireVote panel = VotePanel();

		// Ann's ask comes with her own yes; Bob, in his match, is asked
		As(ann, net => net.AskForGiveUpVoteStart());
		As(bob, net => new DHSlaveTurnClient());
		Assert.True(panel.gameObject.activeSelf);
		// Green marks a yes, so slot 0 is Ann's own vote.
		Assert.Equal(Color.green, panel.spriteList[0].color);
		Assert.True(panel.buttons[1].gameObject.activeSelf);

		// his no ends the vote: the team plays on
		panel.buttons[1].gameObject.SendMessage("OnClick");
		As(bob);
		// Red marks Bob's no.
		Assert.Equal(Color.red, panel.spriteList[1].color);
		Assert.False(panel.gameObject.activeSelf);
	}

	[Fact]
	public void BobDropsOutOfTheStartedWarAndRejoinsItWithTheRoomKeptForHim()
	{
		Room();
		War(false);
		As(bob, net => net.gameServer.Disconnect());
		As(ann);
		// A dropped player keeps his place but loses his play status.
		Assert.Equal(DHUserData.PlayStatus.None, ann.currRoom.FindUser(BobID).CurrentPlayStatus);

		// as the main menu does when he says yes to going back: he logs in and joins the room of his last war
		DHGlobalData.PreviousRoomInfo previous = DHGlobalData.Singleton.PrevRoomInfo;
		As(bob, net => net.JoinRoom(previous.roomNumber, previous.roomMasterUSN, previous.logID));
		Assert.Equal(DHGlobalData.GameState.JoinSuccess, DHGlobalData.Singleton.gameState);
		Assert.Equal(AnnID, bob.currRoom.GetUser(0).UserID);
		As(ann);
		// After the rejoin he is back, as Invited.
		Assert.Equal(DHUserData.PlayStatus.Invited, ann.currRoom.FindUser(BobID).CurrentPlayStatus);
	}

	[Fact]
	public void EachSeesTheHeroAndTheTeamSlotThatTheOtherChose()
	{
		// Set before the room is made, so the room has the Berserker from the start.
		bob.ClientData.UserData.Hero = Berserker;
		LobbyRoom();

		// Bob takes the second slot of the blue team
		As(bob, net => GameObject.Find("SceneRoot_MainMenu").GetComponent<DHScene_MainMenu>().PlayerMenu(DHUIEvent_MainMenu_1_Main_PvPRoom.Player.Blue, 1, DHUIEvent_MainMenu_1_Main_PvPRoom.HeroMenu.Move));
		As(ann);

		foreach (DHNetworkManager client in new[] { ann, bob })
		{
			Assert.Equal(DHUniqueCodeInfo.MakeUniqueCode(3, 4, 0), client.currRoom.GetUser(0).Hero);
			// Blue slot 1, the second of that team, is room user 2.
			Assert.Equal(BobID, client.currRoom.GetUser(2).UserID);
			Assert.Equal(Berserker, client.currRoom.GetUser(2).Hero);
		}
	}

	[Fact]
	public void TheMatchStartsItsTurnsWhenBothHaveLoadedAndShowsTheServersNotice()
	{
		LobbyMatch(10);

		Assert.Null(GameObject.Find("SceneRoot_Loading"));
		Assert.Equal(DHGameRoomData.RoomState.GamePlay, ann.currRoom.state);
		Assert.True(DHFixedUpdator.Singleton.CurrentTurn > 0);
		server.SendNotice("maintenance at noon");
		As(ann);
		Assert.Equal("maintenance at noon", GameObject.Find(MATCH + "NGUIAnchor_Center/PlayMessage/NGUIPanel_Information/Sprite_Label").GetComponent<NGUILabel>().text);
	}

	[Fact]
	public void BobsPauseAndResumeWaitUntilAnnsMatchIsLoaded()
	{
		Room();
		War(false);
		VotePanel();	// Bob is in his match; Ann's does not load here

		As(bob, net => net.gameServer.Send_Game_Pause(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, true));
		As(ann);
		Assert.Equal(DHGlobalData.RecoverPrevGameState.PauseGameTurn, DHGlobalData.Singleton.recoverPrevGameState);
		As(bob, net => net.gameServer.Send_Game_Pause(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, false));
		As(ann);
		Assert.Equal(DHGlobalData.RecoverPrevGameState.None, DHGlobalData.Singleton.recoverPrevGameState);
		Assert.DoesNotContain(Debug.lines, line => line.StartsWith("Exception"));
	}

	[Fact]
	public void TheSurrenderButtonAsksAnnsTeamAndHerYesEndsTheMatch()
	{
		// Bob sends enough turns for the surrender to go through before they run out.
		LobbyMatch(100);
		Click(MATCH + "NGUIAnchor_TopRight/NGUIPanel_Menu/Surrender");
		As(ann);
		Assert.Equal(Color.green, DHUIPanel_RetireVote.singleton.spriteList[0].color);

		As(ann, null, 70);
		Assert.True(GameObject.Find(MATCH + "NGUIAnchor_Center/NGUIPanel_Result").activeSelf);
		Assert.Equal(DHLocalization.getString("play_defeat"), GameObject.Find(MATCH + "NGUIAnchor_Center/PlayMessage/NGUIPanel_Information/Sprite_Label").GetComponent<NGUILabel>().text);
	}

	[Fact]
	public void AnnDropsAndRejoinsWithHerPurchaseAndBobsTurn()
	{
		const int BobsTurns = 30;
		LobbyMatch(BobsTurns);
		As(ann, null, 30);
		Click(MATCH + "NGUIAnchor_Center/NGUIPanel_Shop/Items/Item_DullEdgedSword");
		As(ann, null, 20);
		Assert.NotNull(DHScene_GamePlay.Singleton.myCharacter.Inventory.contItem[0]);

		// she drops and starts again: the lobby asks whether to go back, she says yes
		As(ann, net => net.gameServer.Disconnect());
		As(ann, net => Application.LoadLevel(DHSceneBase.SCENENAME_MAINMENU));
		As(ann, net => Click(MENU + "AlertView/ButtonPack/Button1"));
		As(ann, null, 200);

		DHScene_GamePlay scene = DHScene_GamePlay.Singleton;
		Assert.Equal(DHUniqueCodeInfo.MakeUniqueCode(6, 1, 1), scene.myCharacter.Inventory.contItem[0].code);
		// The turns stop at the last one Bob sent, so she replays exactly his 30.
		Assert.Equal(BobsTurns, DHFixedUpdator.Singleton.CurrentTurn);
	}

	[Fact]
	public void BobInTheRedTeamsSecondSlotShowsInTheRedSlotOfTheLoadingAndOfItsRejoin()
	{
		LobbyRoom();
		As(bob, net => GameObject.Find("SceneRoot_MainMenu").GetComponent<DHScene_MainMenu>().PlayerMenu(DHUIEvent_MainMenu_1_Main_PvPRoom.Player.Red, 1, DHUIEvent_MainMenu_1_Main_PvPRoom.HeroMenu.Move));
		As(ann);
		// Red slot 1, the second of that team, is room user 3.
		Assert.Equal(BobID, ann.currRoom.GetUser(3).UserID);
		As(bob, net => net.gameServer.Send_Game_WarReady(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, 0));
		As(ann, net => Click(MENU + "Panel_PvPRoom/StartButton"), 10);
		AssertLoadingShowsInTheRedSlot(" " + BobID);	// the server knows no accounts: his nickname is his ID

		// Ann drops and goes back: the loading of the rejoin shows him there too
		As(bob, net => net.gameServer.Send_Game_Loading(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, 100), 1);
		As(ann, null, 20);
		As(ann, net => net.gameServer.Disconnect());
		As(ann, net => Application.LoadLevel(DHSceneBase.SCENENAME_MAINMENU));
		As(ann, net => Click(MENU + "AlertView/ButtonPack/Button1"), 1);
		Assert.True(Player.RunUntil(() => null != GameObject.Find("SceneRoot_Loading"), 100));
		Assert.Equal(DHGlobalData.RejoinState.Enable, DHGlobalData.Singleton.isRejoining);
		AssertLoadingShowsInTheRedSlot(" Bob");	// the saved room is Bob's, as both clients share the global data here
	}

	static void AssertLoadingShowsInTheRedSlot(string NameEnd)
	{
		Transform panel = GameObject.Find("SceneRoot_Loading").GetComponent<DHScene_Loading>().object_UIScreenSpace.FindChild("Camera/Anchor_Main/Panel_Main");
		Transform red = panel.FindChild("RedTeam/Hero1");
		Assert.True(red.gameObject.activeInHierarchy);
		Assert.EndsWith(NameEnd, red.FindChild("Name").GetComponent<NGUILabel>().text);
		// Only Bob is in the red team, so its second hero stays hidden.
		Assert.False(panel.FindChild("RedTeam/Hero2").gameObject.activeSelf);
	}

	[Fact]
	public void AnnInvitesBobIntoHerRoomAndBobHasTheInvitation()
	{
		As(bob, net => net.ConfirmPreviousGame());
		As(ann, net => net.ConfirmPreviousGame());
		As(ann, net => net.gameServer.Send_Game_RoomCreate(net.ClientData.channel));
		As(ann, net => net.gameServer.Send_Game_InvitationAsk(net.currRoom.ChannelNumber, net.currRoom.RoomNumber, BobID));
		As(bob);

		// The invitation is kept under the inviter's ID.
		Assert.Equal(ann.currRoom.RoomNumber, bob.ClientData.Invitation_List[AnnID].roomNumber);
	}
}
