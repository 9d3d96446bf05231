// Stand-in for the game server (the Photon server application of the game), not the real product. It keeps channels,
// rooms and users in memory and registers itself at an address for the Photon stand-in's peers. It answers every
// operation with a response (ReturnCode and the parameters the client reads) and sends the events, both computed from
// the request and the room's state: rooms and their user lists, matching of rooms into a full team, war ready/start,
// loading, the lockstep relay (each user's data of a turn goes to every peer of the room once all users have sent
// theirs, then ID -1 confirms the turn), client-to-client events, surrender votes, pauses, replays of the stored turns
// and sync checks. A user whose match is running when its peer drops stays in the room and may log in again to rejoin.
// The server knows no accounts: a user's nickname is its ID, level 1, no wins or losses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleFieldCommon.Operations;
using ExitGames.Client.Photon;

namespace GameServer
{
	public class BattleFieldServer : IPhotonServer
	{
		/// <summary>Channels are numbered 0 to ChannelCount - 1.</summary>
		public const int ChannelCount = 10;
		const int MaxSlotCount = 4;
		const byte RejoinNone = 0;			// DHGlobalData.RejoinState.None
		const byte RejoinEnable = 1;		// DHGlobalData.RejoinState.Enable

		enum RoomState
		{
			Waiting,
			Matching,
			Started,
			Finished,
		}

		class User
		{
			public long ID;
			public PhotonPeer peer;
			public int channel;
			public Room room;
			public int hero;
			public int skin;
			public int spellItem;
			public int[] badge;
			public bool ready;
			public byte loadPercent;
			public readonly Queue<Hashtable> turnData = new Queue<Hashtable>();
		}

		class Vote
		{
			public int team;
			public List<User> voters;
			public readonly Dictionary<long, bool> votes = new Dictionary<long, bool>();
		}

		class Room
		{
			public int channel;
			public int ID;
			public bool isOpen = true;
			public ROOM_WARINFO warInfo = ROOM_WARINFO.Type_Normal;
			public int missionID;
			public int maxUserCnt = MaxSlotCount;
			public long seed;
			public User master;
			public readonly User[] slots = new User[MaxSlotCount];
			public RoomState state = RoomState.Waiting;
			public int turn = 1;
			public bool loaded;
			public bool paused;
			public Vote vote;
			public readonly List<Dictionary<byte, object>> storage = new List<Dictionary<byte, object>>();
			public readonly Dictionary<int, long[]> syncSums = new Dictionary<int, long[]>();

			public IEnumerable<User> Users
			{
				get { return slots.Where(u => null != u); }
			}

			public int Count
			{
				get { return Users.Count(); }
			}

			public int SlotOf(User user)
			{
				return Array.IndexOf(slots, user);
			}
		}

		readonly Dictionary<long, User> users = new Dictionary<long, User>();
		readonly Dictionary<PhotonPeer, User> sessions = new Dictionary<PhotonPeer, User>();
		readonly List<Room> rooms = new List<Room>();
		readonly List<KeyValuePair<User, EventData>> pending = new List<KeyValuePair<User, EventData>>();
		readonly Random random = new Random();
		int lastRoomID;
		int lastLogID;

		/// <summary>
		/// Starts the server at an address such as "127.0.0.1:5055".
		/// </summary>
		public BattleFieldServer(string Address)
		{
			PhotonPeer.RegisterServer(Address, this);
		}

		/// <summary>
		/// Sends a notice (Common_Notice) to every connected user, in a room or in the lobby.
		/// </summary>
		public void SendNotice(string Text)
		{
			foreach (User user in users.Values.Where(u => null != u.peer))
				Send(user, EventCode.Common_Notice, Params(ParameterCode.Notice, Text));
			Flush();
		}

		#region connection
		void IPhotonServer.OnDisconnect(PhotonPeer Peer)
		{
			User user;
			if (false == sessions.TryGetValue(Peer, out user))
				return;

			sessions.Remove(Peer);
			user.peer = null;
			Room room = user.room;
			if (null != room && RoomState.Started == room.state)
			{
				user.turnData.Clear();
				SendToRoom(room, EventCode.Channel_RoomUserListUpdate, UserUpdate(room, user, room.SlotOf(user), false));
				CompleteTurns(room);
			}
			else
			{
				Leave(user, true);
			}
			Flush();
		}

		void IPhotonServer.OnOperationRequest(PhotonPeer Peer, byte Code, Dictionary<byte, object> P)
		{
			OperationResponse response = new OperationResponse();
			response.OperationCode = Code;
			response.Parameters = new Dictionary<byte, object>();

			User user;
			sessions.TryGetValue(Peer, out user);
			OperationCode operation = (OperationCode)Code;
			if (OperationCode.Login_LoginGame == operation)
				Login(Peer, P, response);
			else if (null != user)
				Handle(operation, user, P, response);
			else if (OperationCode.Common_Ping != operation && OperationCode.HeartBeat != operation)
				return;

			if ((short)ErrorCode.Operation != response.ReturnCode)
				response.DebugMessage = ((ErrorCode)response.ReturnCode).ToString();
			Peer.Deliver(response);
			Flush();
		}

		void Handle(OperationCode Operation, User user, Dictionary<byte, object> P, OperationResponse R)
		{
			Room room = user.room;
			switch (Operation)
			{
			case OperationCode.Login_LogOutGame:		LogOut(user);						break;
			case OperationCode.Main_ChannelList:		ChannelList(R);						break;
			case OperationCode.Main_ChannelMove:		ChannelMove(user, P, R);			break;
			case OperationCode.Main_RoomCreate:			RoomCreate(user, P, R);				break;
			case OperationCode.Main_RoomJoin:			RoomJoin(user, P, R);				break;
			case OperationCode.Main_ChannelMatchingAsk:	ChannelMatchingAsk(user, P);		break;
			case OperationCode.Channel_InvitationAsk:
			case OperationCode.Game_InviteFriend:		Invite(user, P);					break;
			case OperationCode.Game_RoomLeave:			RoomLeave(user, P, R);				break;
			case OperationCode.Game_Common_SlotInfo:	SlotInfo(user, P);					break;
			case OperationCode.Game_GiveUp_Ask:			GiveUpAsk(user, room, P, R);		break;
			case OperationCode.Game_GiveUp_Vote:		GiveUpVote(user, room, P, R);		break;
			}
			if (null == room)
				return;

			switch (Operation)
			{
			case OperationCode.Game_TeamMatchingAsk:	TeamMatchingAsk(room, P);			break;
			case OperationCode.Game_RoomOpen:			RoomOpen(room, P);					break;
			case OperationCode.Game_MapInfo:			MapInfo(room, P);					break;
			case OperationCode.Game_ChangeUserCount:	SetMaxUserCount(room, P);			break;
			case OperationCode.Game_TeamPos:			TeamPos(room, P);					break;
			case OperationCode.Game_KickOut:			KickOut(user, room, P);				break;
			case OperationCode.Game_UserList:			SendUserList(room, user);			break;
			case OperationCode.Game_ChangeHero:			ChangeHero(user, room, P);			break;
			case OperationCode.Game_Spell_Item:			SpellItem(user, room, P);			break;
			case OperationCode.Game_WarReady:			WarReady(user, room, P);			break;
			case OperationCode.Game_WarStart:			WarStart(user, room);				break;
			case OperationCode.Game_Loading:			Loading(user, room, P);				break;
			case OperationCode.Game_MasterRelay:		MasterRelay(user, room, P);			break;
			case OperationCode.Game_RaiseEvent:			RaiseEvent(user, room, P);			break;
			case OperationCode.Game_StorageMsg:			StorageMsg(user, room, P);			break;
			case OperationCode.Game_Sync_Check:			SyncCheck(room, P);					break;
			case OperationCode.Game_Pause:				Pause(user, room, P);				break;
			case OperationCode.Match_Result:			MatchResult(room);					break;
			}
		}
		#endregion

		#region login and channels
		void Login(PhotonPeer Peer, Dictionary<byte, object> P, OperationResponse R)
		{
			long id = (long)P[(byte)ParameterCode.ID];
			User user;
			if (users.TryGetValue(id, out user) && null != user.peer)
			{
				// the same user again: this peer takes over
				sessions.Remove(user.peer);
				Bind(user, Peer);
				R.ReturnCode = (short)ErrorCode.Login_AlreadySameClientLogined;
				return;
			}
			if (null == user)
			{
				user = new User();
				user.ID = id;
				users[id] = user;
			}
			Bind(user, Peer);

			bool rejoin = null != user.room && RoomState.Started == user.room.state;
			if (false == rejoin)
				user.channel = ValidChannel((int)P[(byte)ParameterCode.Channel], 0);
			R.Parameters = Params(ParameterCode.Channel, user.channel, ParameterCode.ID, id,
				ParameterCode.IsRejoin, rejoin ? RejoinEnable : RejoinNone);
		}

		void Bind(User user, PhotonPeer Peer)
		{
			user.peer = Peer;
			sessions[Peer] = user;
		}

		void LogOut(User user)
		{
			Leave(user, true);
			sessions.Remove(user.peer);
			user.peer = null;
		}

		static int ValidChannel(int Channel, int Otherwise)
		{
			return 0 <= Channel && Channel < ChannelCount ? Channel : Otherwise;
		}

		void ChannelList(OperationResponse R)
		{
			int[] channels = Enumerable.Range(0, ChannelCount).ToArray();
			int[] userCounts = channels.Select(c => users.Values.Count(u => null != u.peer && c == u.channel)).ToArray();
			R.Parameters = Params(ParameterCode.Channel, channels, ParameterCode.JoinCount, userCounts);
		}

		void ChannelMove(User user, Dictionary<byte, object> P, OperationResponse R)
		{
			if (null == user.room)
				user.channel = ValidChannel((int)P[(byte)ParameterCode.Channel], user.channel);
			R.Parameters = Params(ParameterCode.Channel, user.channel);
		}

		void Invite(User user, Dictionary<byte, object> P)
		{
			User guest;
			if (false == users.TryGetValue((long)P[(byte)ParameterCode.ID], out guest) || null == user.room)
				return;
			Send(guest, EventCode.Channel_InvitationAsk, Params(ParameterCode.Channel, user.room.channel,
				ParameterCode.RoomID, user.room.ID, ParameterCode.ID, user.ID, ParameterCode.UserKey, user.ID.ToString()));
		}

		void SlotInfo(User user, Dictionary<byte, object> P)
		{
			user.hero = (int)P[(byte)ParameterCode.NaviCode];
			if (null != user.room)
				SendToRoom(user.room, EventCode.Game_Common_SlotInfo, Params(ParameterCode.ID, user.ID, ParameterCode.NaviCode, user.hero));
		}
		#endregion

		#region rooms
		Room NewRoom(int Channel)
		{
			Room room = new Room();
			room.channel = Channel;
			room.ID = ++lastRoomID;
			room.seed = random.Next();
			rooms.Add(room);
			return room;
		}

		static void Seat(Room room, User user)
		{
			room.slots[Array.IndexOf(room.slots, null)] = user;
			user.room = room;
			user.channel = room.channel;
			user.ready = false;
			if (null == room.master)
				room.master = user;
		}

		/// <summary>
		/// Takes a user out of its room; the others hear of it (Notify) and of a new room master.
		/// </summary>
		void Leave(User user, bool Notify)
		{
			Room room = user.room;
			if (null == room)
				return;

			int slot = room.SlotOf(user);
			room.slots[slot] = null;
			user.room = null;
			user.ready = false;
			user.turnData.Clear();
			if (0 == room.Count)
			{
				rooms.Remove(room);
				return;
			}

			if (Notify)
				SendToRoom(room, EventCode.Channel_RoomUserListUpdate, UserUpdate(room, user, slot, false));
			if (user == room.master)
			{
				room.master = room.Users.First();
				SendToRoom(room, EventCode.Game_RoomMaster, Params(ParameterCode.ID, room.master.ID));
			}
			CompleteTurns(room);
		}

		void RoomCreate(User user, Dictionary<byte, object> P, OperationResponse R)
		{
			Leave(user, true);
			Room room = NewRoom(ValidChannel((int)P[(byte)ParameterCode.Channel], user.channel));
			Seat(room, user);
			R.Parameters = Params(ParameterCode.Channel, room.channel, ParameterCode.Room, RoomTable(room));
			SendUserList(room, null);
		}

		void RoomJoin(User user, Dictionary<byte, object> P, OperationResponse R)
		{
			int channel = (int)P[(byte)ParameterCode.Channel];
			int id = (int)P[(byte)ParameterCode.RoomID];
			Room room = rooms.FirstOrDefault(r => channel == r.channel && id == r.ID);

			if (null == room || RoomState.Finished == room.state)
				R.ReturnCode = (short)ErrorCode.Login_RoomErrorSessionEnd;
			else if (room == user.room)
			{
				// back into its own room: a rejoin of a running match
				R.Parameters = Params(ParameterCode.Channel, room.channel, ParameterCode.Room, RoomTable(room));
				SendUserList(room, user);
				if (RoomState.Started == room.state)
					SendToRoom(room, EventCode.Channel_RoomUserListUpdate, UserUpdate(room, user, room.SlotOf(user), true), user);
			}
			else if (RoomState.Waiting != room.state)
				R.ReturnCode = (short)ErrorCode.Login_RoomErrorPlaying;
			else if (false == room.isOpen || room.maxUserCnt <= room.Count)
				R.ReturnCode = (short)ErrorCode.Login_RoomErrorRoomMaxed;
			else
			{
				Leave(user, true);
				Seat(room, user);
				R.Parameters = Params(ParameterCode.Channel, room.channel, ParameterCode.Room, RoomTable(room));
				SendUserList(room, null);
			}
		}

		void RoomLeave(User user, Dictionary<byte, object> P, OperationResponse R)
		{
			Leave(user, true);
			R.Parameters = Params(ParameterCode.Channel, P[(byte)ParameterCode.Channel], ParameterCode.RoomID, P[(byte)ParameterCode.RoomID]);
		}

		void RoomOpen(Room room, Dictionary<byte, object> P)
		{
			room.isOpen = (bool)P[(byte)ParameterCode.IsOpen];
			SetMaxUserCount(room, P);
		}

		void MapInfo(Room room, Dictionary<byte, object> P)
		{
			room.missionID = (int)P[(byte)ParameterCode.MissionID];
			SetMaxUserCount(room, P);
			SendToRoom(room, EventCode.Game_MapInfo, Params(ParameterCode.MissionID, room.missionID));
		}

		/// <summary>
		/// The number of users the room's match needs: not fewer than are in it, not more than the slots.
		/// </summary>
		static void SetMaxUserCount(Room room, Dictionary<byte, object> P)
		{
			object count;
			if (P.TryGetValue((byte)ParameterCode.MaxUserCnt, out count))
				room.maxUserCnt = Math.Max(room.Count, Math.Min((int)count, MaxSlotCount));
		}

		void TeamPos(Room room, Dictionary<byte, object> P)
		{
			long[] order = (long[])P[(byte)ParameterCode.RoomUser];
			List<User> members = room.Users.ToList();
			if (MaxSlotCount < order.Length || members.Count != order.Count(id => members.Any(u => id == u.ID)))
				return;

			for (int i = 0; i < MaxSlotCount; i++)
				room.slots[i] = i < order.Length ? members.FirstOrDefault(u => order[i] == u.ID) : null;
			room.missionID = (int)P[(byte)ParameterCode.MissionID];
			SendToRoom(room, EventCode.Game_TeamPos, Params(ParameterCode.RoomUser, order));
		}

		void KickOut(User user, Room room, Dictionary<byte, object> P)
		{
			long id = (long)P[(byte)ParameterCode.ID];
			User kicked = room.Users.FirstOrDefault(u => id == u.ID);
			if (user != room.master || null == kicked || kicked == user || RoomState.Waiting != room.state)
				return;

			SendToRoom(room, EventCode.Game_KickOut, Params(ParameterCode.ID, id));
			Leave(kicked, false);
		}

		void ChangeHero(User user, Room room, Dictionary<byte, object> P)
		{
			user.hero = (int)P[(byte)ParameterCode.NaviCode];
			user.skin = (int)P[(byte)ParameterCode.SkinCode];
			SendToRoom(room, EventCode.Game_ChangeHero, Params(ParameterCode.ID, user.ID, ParameterCode.NaviCode, user.hero,
				ParameterCode.SkinCode, user.skin));
		}

		void SpellItem(User user, Room room, Dictionary<byte, object> P)
		{
			user.spellItem = (int)P[(byte)ParameterCode.SpellItem];
			SendToRoom(room, EventCode.Game_ChangeBoost, Params(ParameterCode.ID, user.ID, ParameterCode.SpellItem, user.spellItem));
		}
		#endregion

		#region matching
		/// <summary>
		/// A lone user asks for a match: it gets a room of its own (a Game_RoomJoinTeam answer) that is matched.
		/// </summary>
		void ChannelMatchingAsk(User user, Dictionary<byte, object> P)
		{
			Leave(user, true);
			Room room = NewRoom(ValidChannel((int)P[(byte)ParameterCode.Channel], user.channel));
			Seat(room, user);
			JoinTeam(user);
			SendUserList(room, null);
			Match(room, (ROOM_WARINFO)Convert.ToByte(P[(byte)ParameterCode.WarInfo]));
		}

		void TeamMatchingAsk(Room room, Dictionary<byte, object> P)
		{
			if (RoomState.Waiting == room.state)
				Match(room, (ROOM_WARINFO)Convert.ToByte(P[(byte)ParameterCode.WarInfo]));
		}

		/// <summary>
		/// Puts a room's users into the first matching room of the channel that has space for all of them; the room is
		/// complete when full, otherwise it waits for more.
		/// </summary>
		void Match(Room room, ROOM_WARINFO WarInfo)
		{
			room.warInfo = WarInfo;
			room.state = RoomState.Matching;
			Room target = rooms.FirstOrDefault(r => r != room && RoomState.Matching == r.state && room.channel == r.channel
				&& WarInfo == r.warInfo && room.Count + r.Count <= r.maxUserCnt);
			if (null != target)
			{
				foreach (User user in room.Users.ToList())
				{
					room.slots[room.SlotOf(user)] = null;
					Seat(target, user);
					JoinTeam(user);
				}
				rooms.Remove(room);
				SendUserList(target, null);
				room = target;
			}

			SendToRoom(room, EventCode.Game_TeamMatching, Params(ParameterCode.Channel, room.channel, ParameterCode.Room, RoomTable(room)));
			if (room.maxUserCnt == room.Count)
			{
				room.state = RoomState.Waiting;
				room.warInfo = ROOM_WARINFO.Type_Popular;
				SendToRoom(room, EventCode.Game_TeamMatching_Complete, Params());
			}
		}

		/// <summary>
		/// Tells a user the room it was put in, as an answer to Game_RoomJoinTeam.
		/// </summary>
		void JoinTeam(User user)
		{
			OperationResponse response = new OperationResponse();
			response.OperationCode = (byte)OperationCode.Game_RoomJoinTeam;
			response.Parameters = Params(ParameterCode.Channel, user.room.channel, ParameterCode.Room, RoomTable(user.room));
			user.peer.Deliver(response);
		}
		#endregion

		#region match
		void WarReady(User user, Room room, Dictionary<byte, object> P)
		{
			user.ready = true;
			user.badge = P[(byte)ParameterCode.Badge] as int[];
			SetMaxUserCount(room, P);
			SendToRoom(room, EventCode.Game_WarReady, Params(ParameterCode.ID, user.ID, ParameterCode.Badge, user.badge,
				ParameterCode.IsAllReady, IsAllReady(room)));
		}

		static bool IsAllReady(Room room)
		{
			return room.maxUserCnt == room.Count && room.Users.All(u => u.ready);
		}

		void WarStart(User user, Room room)
		{
			if (user != room.master || RoomState.Waiting != room.state || false == IsAllReady(room))
				return;

			room.state = RoomState.Started;
			foreach (User member in room.Users)
				member.loadPercent = 0;
			SendToRoom(room, EventCode.Game_WarStart, Params(ParameterCode.GameLogID, ++lastLogID));
		}

		/// <summary>
		/// Each user's progress goes to the room; when all are loaded, ID -1 starts the match (a rejoining user that
		/// finishes loading gets it alone).
		/// </summary>
		void Loading(User user, Room room, Dictionary<byte, object> P)
		{
			if (RoomState.Started != room.state)
				return;

			user.loadPercent = (byte)P[(byte)ParameterCode.LoadPercent];
			Dictionary<byte, object> allLoaded = Params(ParameterCode.ID, -1L, ParameterCode.LoadPercent, (byte)100);
			if (room.loaded)
			{
				if (100 <= user.loadPercent)
					Send(user, EventCode.Game_Loading, allLoaded);
				return;
			}

			SendToRoom(room, EventCode.Game_Loading, Params(ParameterCode.ID, user.ID, ParameterCode.LoadPercent, user.loadPercent));
			if (room.Users.Where(u => null != u.peer).All(u => 100 <= u.loadPercent))
			{
				room.loaded = true;
				SendToRoom(room, EventCode.Game_Loading, allLoaded);
			}
		}

		void MasterRelay(User user, Room room, Dictionary<byte, object> P)
		{
			if (RoomState.Started != room.state)
				return;

			user.turnData.Enqueue(P.ContainsKey((byte)ParameterCode.HashString) ? (Hashtable)P[(byte)ParameterCode.HashString] : null);
			CompleteTurns(room);
		}

		/// <summary>
		/// A turn is complete when every connected user of the room has sent its data of it: the data (none for a
		/// user that sent null) goes to all, ID -1 confirms the turn. Both are stored for replays.
		/// </summary>
		void CompleteTurns(Room room)
		{
			List<User> players = room.Users.Where(u => null != u.peer).ToList();
			while (RoomState.Started == room.state && 0 < players.Count && players.All(u => 0 < u.turnData.Count))
			{
				foreach (User player in players)
				{
					Hashtable data = player.turnData.Dequeue();
					if (null != data)
						Relay(room, Params(ParameterCode.Order, room.turn, ParameterCode.ID, player.ID, ParameterCode.HashString, data));
				}
				Relay(room, Params(ParameterCode.Order, room.turn, ParameterCode.ID, -1L));
				room.turn++;
			}
		}

		void Relay(Room room, Dictionary<byte, object> Turn)
		{
			room.storage.Add(Turn);
			SendToRoom(room, EventCode.Game_MasterRelay, Turn);
		}

		/// <summary>
		/// Replays the stored turns from a turn on to a recovering user, between Standby true and false.
		/// </summary>
		void StorageMsg(User user, Room room, Dictionary<byte, object> P)
		{
			int from = (int)P[(byte)ParameterCode.Order];
			Send(user, EventCode.Game_StorageMsg, Params(ParameterCode.Standby, true));
			foreach (Dictionary<byte, object> turn in room.storage.Where(t => from <= (int)t[(byte)ParameterCode.Order]))
				Send(user, EventCode.Game_MasterRelay, turn);
			Send(user, EventCode.Game_StorageMsg, Params(ParameterCode.Standby, false));
		}

		/// <summary>
		/// Relays a client's event (Code = its UserCode) to the user it names, or else to the others of the room.
		/// </summary>
		void RaiseEvent(User user, Room room, Dictionary<byte, object> P)
		{
			object target;
			bool specific = P.TryGetValue((byte)ParameterCode.ID, out target);
			object data;
			P.TryGetValue((byte)ParameterCode.HashString, out data);

			EventData relayed = new EventData();
			relayed.Code = (byte)P[(byte)ParameterCode.UserCode];
			relayed.Parameters = Params(ParameterCode.ID, user.ID, ParameterCode.HashString, data);
			foreach (User receiver in room.Users.Where(u => specific ? (long)target == u.ID : u != user))
				pending.Add(new KeyValuePair<User, EventData>(receiver, relayed));
		}

		/// <summary>
		/// Compares the sums of a turn with the first ones reported; a mismatch is told to the room once
		/// (SyncCheck: 1 health, 2 positions).
		/// </summary>
		void SyncCheck(Room room, Dictionary<byte, object> P)
		{
			int turn = (int)P[(byte)ParameterCode.Order];
			long hp = (long)P[(byte)ParameterCode.TotalHPSum];
			long pos = (long)P[(byte)ParameterCode.TotalPosSum];
			long[] first;
			if (false == room.syncSums.TryGetValue(turn, out first))
			{
				room.syncSums[turn] = new long[] { hp, pos };
				return;
			}
			if (null == first || (hp == first[0] && pos == first[1]))
				return;

			int wrong = (hp != first[0] ? 1 : 0) | (pos != first[1] ? 2 : 0);
			room.syncSums[turn] = null;
			SendToRoom(room, EventCode.Game_Sync_Check, Params(ParameterCode.Order, turn, ParameterCode.SyncCheck, (byte)wrong));
		}

		/// <summary>
		/// GameStatus true pauses the room for a recovery with another connected user as the data provider (asked
		/// again if already paused, failed if there is none); false resumes it with a new random seed.
		/// </summary>
		void Pause(User user, Room room, Dictionary<byte, object> P)
		{
			if (RoomState.Started != room.state)
				return;

			if (false == (bool)P[(byte)ParameterCode.GameStatus])
			{
				room.paused = false;
				room.seed = random.Next();
				SendToRoom(room, EventCode.Game_Pause, PauseParams(PauseValue.End, user, -1L, room.seed));
				return;
			}

			User provider = room.Users.FirstOrDefault(u => u != user && null != u.peer);
			if (null == provider)
				Send(user, EventCode.Game_Pause, PauseParams(PauseValue.FailedRecovery, user, -1L, room.seed));
			else if (room.paused)
				Send(user, EventCode.Game_Pause, PauseParams(PauseValue.RequestAgain, user, provider.ID, room.seed));
			else
			{
				room.paused = true;
				SendToRoom(room, EventCode.Game_Pause, PauseParams(PauseValue.Continue, user, provider.ID, room.seed));
			}
		}

		static Dictionary<byte, object> PauseParams(PauseValue Value, User Requester, long ProviderID, long Seed)
		{
			return Params(ParameterCode.GameStatus, (byte)Value, ParameterCode.ID, new long[] { Requester.ID, ProviderID },
				ParameterCode.RandomSeed, Seed);
		}

		void MatchResult(Room room)
		{
			if (RoomState.Started == room.state)
				room.state = RoomState.Finished;
		}
		#endregion

		#region surrender
		/// <summary>
		/// A user asks its team (slots 0 and 2 are Ataracia, 1 and 3 Demonicia) to give up the running match.
		/// </summary>
		void GiveUpAsk(User user, Room room, Dictionary<byte, object> P, OperationResponse R)
		{
			if (false == IsRoom(room, P))
				R.ReturnCode = (short)ErrorCode.GiveUp_NotExist;
			else if (user.ID != (long)P[(byte)ParameterCode.ID])
				R.ReturnCode = (short)ErrorCode.GiveUp_UserID_IncorrectUSN;
			else if (RoomState.Started != room.state || false == room.loaded)
				R.ReturnCode = (short)ErrorCode.GiveUp_Not_NotReady;
			else if (null != room.vote)
				R.ReturnCode = (short)ErrorCode.GiveUp_Ask_Block;
			else
			{
				Vote vote = new Vote();
				vote.team = room.SlotOf(user) % 2;
				vote.voters = room.Users.Where(u => null != u.peer && vote.team == room.SlotOf(u) % 2).ToList();
				room.vote = vote;
				foreach (User voter in vote.voters)
					Send(voter, EventCode.Game_GiveUp_Ask, Params(ParameterCode.ID, user.ID, ParameterCode.GiveUpValue, true));
			}
		}

		/// <summary>
		/// A team member's vote goes to the team; when all have voted, the result (ID -1; IsSurrender: more yes than
		/// no; GiveUpValue: the team is Demonicia) goes to the room.
		/// </summary>
		void GiveUpVote(User user, Room room, Dictionary<byte, object> P, OperationResponse R)
		{
			Vote vote = null == room ? null : room.vote;
			if (false == IsRoom(room, P))
				R.ReturnCode = (short)ErrorCode.GiveUp_Vote_NotExist;
			else if (user.ID != (long)P[(byte)ParameterCode.ID])
				R.ReturnCode = (short)ErrorCode.GiveUp_Vote_NotUserID;
			else if (null == vote || false == vote.voters.Contains(user))
				R.ReturnCode = (short)ErrorCode.GiveUp_Vote_Not_NotReady;
			else if (vote.votes.ContainsKey(user.ID))
				R.ReturnCode = (short)ErrorCode.GiveUp_Vote_Block;
			else
			{
				bool agree = (bool)P[(byte)ParameterCode.IsSurrender];
				bool demonicia = 1 == vote.team;
				vote.votes[user.ID] = agree;
				foreach (User voter in vote.voters)
					Send(voter, EventCode.Game_GiveUp_Vote, Params(ParameterCode.ID, user.ID, ParameterCode.GiveUpValue, demonicia,
						ParameterCode.IsSurrender, agree));
				if (vote.votes.Count < vote.voters.Count)
					return;

				int yes = vote.votes.Values.Count(v => v);
				room.vote = null;
				SendToRoom(room, EventCode.Game_GiveUp_Vote, Params(ParameterCode.ID, -1L, ParameterCode.GiveUpValue, demonicia,
					ParameterCode.IsSurrender, yes > vote.votes.Count - yes));
			}
		}

		static bool IsRoom(Room room, Dictionary<byte, object> P)
		{
			return null != room && room.channel == (int)P[(byte)ParameterCode.Channel] && room.ID == (int)P[(byte)ParameterCode.RoomID];
		}
		#endregion

		#region tables and sending
		static Dictionary<byte, object> Params(params object[] KeysAndValues)
		{
			Dictionary<byte, object> parameters = new Dictionary<byte, object>();
			for (int i = 0; i + 1 < KeysAndValues.Length; i += 2)
				parameters[(byte)(ParameterCode)KeysAndValues[i]] = KeysAndValues[i + 1];
			return parameters;
		}

		static Hashtable RoomTable(Room room)
		{
			Hashtable table = new Hashtable();
			table[(byte)ParameterCode.Channel] = room.channel;
			table[(byte)ParameterCode.RoomID] = room.ID;
			table[(byte)ParameterCode.RoomName] = "Room " + room.ID;
			table[(byte)ParameterCode.IsOpen] = room.isOpen;
			table[(byte)ParameterCode.Rule] = (byte)default(ROOM_RULE);
			table[(byte)ParameterCode.WarInfo] = (byte)room.warInfo;
			table[(byte)ParameterCode.MissionID] = room.missionID;
			table[(byte)ParameterCode.MaxUserCnt] = room.maxUserCnt;
			table[(byte)ParameterCode.IsDummy] = false;
			table[(byte)ParameterCode.RandomSeed] = room.seed;
			table[(byte)ParameterCode.RoomMaster] = room.master.ID;
			table[(byte)ParameterCode.JoinCount] = room.Count;
			return table;
		}

		static Hashtable UserTable(User user, int Slot)
		{
			Hashtable table = new Hashtable();
			table[(byte)ParameterCode.ID] = user.ID;
			table[(byte)ParameterCode.UserKey] = user.ID.ToString();
			table[(byte)ParameterCode.Level] = 1;
			table[(byte)ParameterCode.NaviCode] = user.hero;
			table[(byte)ParameterCode.RoomUser] = Slot + 1;
			table[(byte)ParameterCode.WinCount] = 0;
			table[(byte)ParameterCode.LoseCount] = 0;
			table[(byte)ParameterCode.SpellItem] = user.spellItem;
			table[(byte)ParameterCode.SkinCode] = user.skin;
			return table;
		}

		static Dictionary<byte, object> UserUpdate(Room room, User user, int Slot, bool In)
		{
			return Params(ParameterCode.RoomUserList, UserTable(user, Slot), ParameterCode.IsCheckInOut, In, ParameterCode.Order, room.turn);
		}

		/// <summary>
		/// The room's user list (keyed by slot number) to one user, or to all of the room.
		/// </summary>
		void SendUserList(Room room, User To)
		{
			Hashtable list = new Hashtable();
			foreach (User user in room.Users)
				list[room.SlotOf(user) + 1] = UserTable(user, room.SlotOf(user));
			Dictionary<byte, object> parameters = Params(ParameterCode.RoomUserList, list, ParameterCode.IsCheckInOut, true);
			if (null == To)
				SendToRoom(room, EventCode.Channel_RoomUserList, parameters);
			else
				Send(To, EventCode.Channel_RoomUserList, parameters);
		}

		void SendToRoom(Room room, EventCode Code, Dictionary<byte, object> Parameters, User Except = null)
		{
			foreach (User user in room.Users.Where(u => u != Except))
				Send(user, Code, Parameters);
		}

		/// <summary>
		/// Events wait until the answer of the operation is out, so that a client has its room before its events.
		/// </summary>
		void Send(User user, EventCode Code, Dictionary<byte, object> Parameters)
		{
			EventData eventData = new EventData();
			eventData.Code = (byte)Code;
			eventData.Parameters = Parameters;
			pending.Add(new KeyValuePair<User, EventData>(user, eventData));
		}

		void Flush()
		{
			foreach (KeyValuePair<User, EventData> message in pending)
				if (null != message.Key.peer)
					message.Key.peer.Deliver(message.Value);
			pending.Clear();
		}
		#endregion
	}
}
