using System.Collections;
using UnityEngine;

/// <summary>
/// The room of a PvP match (Panel_PvPRoom), kept by the game server: the players of the two teams with their heroes,
/// the room master's commands (kick out, move, invite friends, open the room, start), the matching of a quick match,
/// and the invitations of friends to their rooms. It acts through the game server client and follows its events.
/// </summary>
public class DHUIEvent_MainMenu_1_Main_PvPRoom
{
	/// <summary>
	/// The room's buttons. HeroChange has the value of DHUIEvent_MainMenu_1_Main_AIRoom.RoomMenu.HeroChange.
	/// </summary>
	public enum RoomMenu
	{
		Invalid = -1,
		Exit,
		GameStart,
		HeroChange,
		Invite,
		OpenRoom,
		CloseRoom,
	}

	/// <summary>
	/// The room master's buttons of a player's slot: kick the player out, or move the master to that slot.
	/// </summary>
	public enum HeroMenu
	{
		Invalid = -1,
		KickOut,
		Move,
	}

	/// <summary>
	/// The teams: the even slots of the room (0, 2) are Blue, the odd ones Red.
	/// </summary>
	public enum Player
	{
		Blue,
		Red,
	}

	const float LOGIN_TIMEOUT = 10f;

	DHUIEvent_MainMenu ownerEvent;
	Transform panel_PvPRoom;
	DHInvitationData invitation;

	private DHUIEvent_MainMenu_1_Main_PvPRoom() {}
	public DHUIEvent_MainMenu_1_Main_PvPRoom(DHUIEvent_MainMenu Owner)
	{
		ownerEvent = Owner;
	}

	public bool Initialize()
	{
		panel_PvPRoom = ownerEvent.panel_Center.FindChild("Panel_PvPRoom");
		return true;
	}

	/// <summary>
	/// The game server's events: into the room, its changes, out of it, and the start of the match.
	/// </summary>
	public void Process()
	{
		DHNetworkManager net = DHNetworkManager.Singleton;
		// a quick match's room comes as an update of a room that the player is not shown yet
		bool updated = net.isEvent(DHNetworkManager.GS_Event.UpdateRoom);
		if (net.isEvent(DHNetworkManager.GS_Event.JoinRoom) || (updated && null != net.currRoom && DHUIEvent_MainMenu.Panel_Main.PvPRoom != ownerEvent.CurrentSceneType))
		{
			net.isNetworkPlay = true;
			ownerEvent.OpenPanel(DHUIEvent_MainMenu.Panel_Main.PvPRoom);
			ShowRoom();
		}
		if (updated || net.isEvent(DHNetworkManager.GS_Event.Countdown))
			ShowRoom();
		if (net.isEvent(DHNetworkManager.GS_Event.KickOut) || net.isEvent(DHNetworkManager.GS_Event.ExitRoom))
			LeaveRoom();
		if (net.isEvent(DHNetworkManager.GS_Event.MatchingFail))
		{
			LeaveRoom();
			ownerEvent.ShowNotice(DHLocalization.getString("msg17"));
		}
		if (net.isEvent(DHNetworkManager.GS_Event.StartGame))
		{
			net.isNetworkPlay = true;
			DHGameManager.Singleton.RegisterLoadingScene(DHSceneBase.Type.GamePlay, DHSceneBase.SCENENAME_GAMEPLAY, net.LoadingIsComplete);
			Application.LoadLevel(DHSceneBase.SCENENAME_LOADING);
		}
	}

	void LeaveRoom()
	{
		DHNetworkManager.Singleton.isNetworkPlay = false;
		if (DHUIEvent_MainMenu.Panel_Main.PvPRoom == ownerEvent.CurrentSceneType)
			ownerEvent.OpenPanel(DHUIEvent_MainMenu.Panel_Main.Main);
	}

	/// <summary>
	/// Each slot of the room: its player's nickname, level and hero, and who is the room master.
	/// </summary>
	void ShowRoom()
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (null == room)
			return;
		for (int i = 0; i < room.MaxUserCount && i < 4; i++)
		{
			Transform slot = panel_PvPRoom.FindChild("Slot_" + i);
			DHUserData user = room.GetUser(i);
			slot.FindChild("Nickname").GetComponent<NGUILabel>().text = null == user ? string.Empty : "Lv." + user.Level + " " + user.Nickname;
			int index = null == user ? -1 : (int)DHUniqueCodeInfo.GetMiddleCode(user.Hero) - 3;
			slot.FindChild("Hero").GetComponent<NGUISprite>().spriteName = index < 0 || index >= DHHeroDataDefine.Heros.GetLength(0) ? string.Empty : DHHeroDataDefine.Heros[index, (int)DHHeroUtility.eSting.WithOuterLine];
			slot.FindChild("Master").gameObject.SetActive(null != user && user.UserID == room.roomMaster);
		}
	}

	bool IsRoomMaster()
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		return null != room && room.roomMaster == DHNetworkManager.Singleton.ClientData.UserData.UserID;
	}

	#region Into a room
	/// <summary>
	/// Asks the game server for a quick match of this type; it puts the player into a room.
	/// </summary>
	public void StartMatching(BattleFieldCommon.Operations.ROOM_WARINFO MatchType)
	{
		ownerEvent.ownerScene.StartCoroutine(LoggedIn(() => DHNetworkManager.Singleton.gameServer.Send_Game_MatchingAsk(DHNetworkManager.Singleton.ClientData.channel, MatchType)));
	}

	/// <summary>
	/// Makes a room of which the player is the master.
	/// </summary>
	public void MakeRoom()
	{
		ownerEvent.ownerScene.StartCoroutine(LoggedIn(() => DHNetworkManager.Singleton.gameServer.Send_Game_RoomCreate(DHNetworkManager.Singleton.ClientData.channel)));
	}

	/// <summary>
	/// Connects and logs in to the game server when the player is not (leaving a room logs out), tells it the chosen
	/// hero, then sends.
	/// </summary>
	IEnumerator LoggedIn(System.Func<bool> Send)
	{
		DHNetworkManager net = DHNetworkManager.Singleton;
		if (net.gameServer.IsDisConnected || DHNetworkManager.ServerMode.GameServer_LoginAccepted != net.CurrentServerMode)
		{
			net.CurrentServerMode = DHNetworkManager.ServerMode.Invalid;
			net.gameServer.ConnectGameServer(net.adress_GameServer);
			float waited = 0f;
			while (false == net.gameServer.IsConnected && waited < LOGIN_TIMEOUT)
			{
				waited += Time.deltaTime;
				yield return null;
			}
			DHClientData client = net.ClientData;
			net.gameServer.Send_Game_LoginGame(client.UserData.UserID, client.GUID, client.channel, DHGameDataDefine.GAMEROOM_ID_INVALID, DHGameDataDefine.GAMELOG_ID_INVALID);
			while (DHNetworkManager.ServerMode.GameServer_LoginAccepted != net.CurrentServerMode && waited < LOGIN_TIMEOUT)
			{
				waited += Time.deltaTime;
				yield return null;
			}
			if (DHNetworkManager.ServerMode.GameServer_LoginAccepted != net.CurrentServerMode)
			{
				ownerEvent.ShowNotice(DHLocalization.getString("msg7"));
				yield break;
			}
		}
		net.SendChosenHero();
		Send();
	}
	#endregion

	#region In the room
	/// <summary>
	/// The room master's command on a player's slot (the slot within its team).
	/// </summary>
	public void PlayerMenu(Player playerColor, int playerSlotNumber, HeroMenu selectMenu)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (null == room)
			return;
		int slot = 2 * playerSlotNumber + (Player.Red == playerColor ? 1 : 0);
		DHUserData user = room.GetUser(slot);
		long me = DHNetworkManager.Singleton.ClientData.UserData.UserID;

		switch (selectMenu)
		{
		case HeroMenu.KickOut:
			if (IsRoomMaster() && null != user && user.UserID != me)
				DHNetworkManager.Singleton.gameServer.Send_Game_KickOut(room.ChannelNumber, room.RoomNumber, user.UserID);
			break;

		case HeroMenu.Move:
			if (null != user)
				break;
			long[] slots = new long[room.MaxUserCount];
			for (int i = 0; i < slots.Length; i++)
			{
				DHUserData other = room.GetUser(i);
				slots[i] = null == other || other.UserID == me ? DHGameDataDefine.USERID_INVALID : other.UserID;
			}
			slots[slot] = me;
			DHNetworkManager.Singleton.gameServer.Send_Game_TeamPos(room.ChannelNumber, room.RoomNumber, slots, (int)room.missionID);
			break;
		}
	}

	/// <summary>
	/// Leave the room; start the match (the player is ready, the master starts it when all are); change the hero (value:
	/// its middle code, when owned); invite friends; open or close the room to others.
	/// </summary>
	public void RoomMenuSelect(RoomMenu selectMenu, int value)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		DHGameServerRequest server = DHNetworkManager.Singleton.gameServer;

		switch (selectMenu)
		{
		case RoomMenu.Exit:
			panel_PvPRoom.FindChild("Panel_Popup_NoticeMessage").gameObject.SetActive(false);
			if (null != room)
				server.Send_Game_RoomLeave(room.ChannelNumber, room.RoomNumber);
			LeaveRoom();
			break;

		case RoomMenu.GameStart:
			if (null != room)
				server.Send_Game_WarReady(room.ChannelNumber, room.RoomNumber, IsRoomMaster() ? room.joinUserCount : 0);
			break;

		case RoomMenu.HeroChange:
			uint hero = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.HERO, (uint)value, 0u);
			DHItemData item = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, hero);
			if (null == room || null == item || 1 > item.Count)
				break;
			DHNetworkManager.Singleton.ClientData.UserData.Hero = hero;
			server.Send_Game_ChangeHero(room.ChannelNumber, room.RoomNumber, (int)hero);
			break;

		case RoomMenu.Invite:
			ShowFriends();
			break;

		case RoomMenu.OpenRoom:
		case RoomMenu.CloseRoom:
			if (null != room && IsRoomMaster())
				server.Send_Game_RoomOpen(room.ChannelNumber, room.RoomNumber, RoomMenu.OpenRoom == selectMenu);
			break;
		}
	}

	/// <summary>
	/// The friends that can be invited: those who take invitations.
	/// </summary>
	void ShowFriends()
	{
		Transform list = panel_PvPRoom.FindChild("PvPFriendList");
		list.gameObject.SetActive(true);
		Transform grid = list.FindChild("FriendGrid");
		for (int i = grid.childCount - 1; 0 <= i; i--)
			Object.Destroy(grid.GetChild(i).gameObject);
		grid.DetachChildren();
		foreach (DHFriend_Data friend in DHNetworkManager.Singleton.ClientData.Friend_List.Values)
		{
			if (DHUIEvent_MainMenu_1_Main_Message.STATE_FRIEND != friend.state || false == friend.invite)
				continue;
			Transform item = ownerEvent.ownerScene.GetGameObject(DHUIEvent_MainMenu_1_Main_Message.PREFABPATH_FRIENDITEM).transform;
			item.parent = grid;
			item.name = friend.usn.ToString();
			item.FindChild("Nickname").GetComponent<NGUILabel>().text = friend.nickname;
		}
		grid.GetComponent<NGUIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Invites a friend into the room; his button is spent.
	/// </summary>
	public void InvitationAsk(Transform buttonTrans, long fusn)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (null == room)
			return;
		DHNetworkManager.Singleton.gameServer.Send_Game_InvitationAsk(room.ChannelNumber, room.RoomNumber, fusn);
		BoxCollider button = buttonTrans.GetComponent<BoxCollider>();
		if (null != button)
			button.enabled = false;
	}
	#endregion

	#region Invitations to friends' rooms
	/// <summary>
	/// An invitation of a friend: the popup that asks to join his room, unless the player turned invites off.
	/// </summary>
	public void InvitationAccept(DHInvitationData invitationData)
	{
		if (false == DHNetworkManager.Singleton.ClientData.isInvite)
			return;
		invitation = invitationData;
		Transform popup = ownerEvent.panel_Center.FindChild("Panel_Popup_InvitationAccept");
		popup.FindChild("Nickname").GetComponent<NGUILabel>().text = invitationData.nickname;
		popup.gameObject.SetActive(true);
	}

	/// <summary>
	/// Joins the room of the invitation.
	/// </summary>
	public void InvitationAcceptYes()
	{
		ownerEvent.panel_Center.FindChild("Panel_Popup_InvitationAccept").gameObject.SetActive(false);
		ownerEvent.panel_Center.FindChild("Panel_PvPInvitationList").gameObject.SetActive(false);
		if (null == invitation)
			return;
		DHNetworkManager.Singleton.isInvitation = true;
		DHNetworkManager.Singleton.JoinRoom(invitation.roomNumber, invitation.roomMasterUSN, DHGameDataDefine.GAMELOG_ID_INVALID);
		DHNetworkManager.Singleton.isNetworkPlay = true;
		invitation = null;
	}
	#endregion
}
