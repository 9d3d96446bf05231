/// <summary>
/// The protocol shared by the game client and the game server.
/// The game compiles it, and so does the stubs assembly for the server stand-in (stubs/Stubs.csproj, STANDIN_SERVER),
/// where its types are internal: no assembly sees two public copies. The server reads what a client sends by value (a
/// boxed enum of the game's copy through Convert.ToByte).
/// </summary>
namespace BattleFieldCommon.Operations
{
	/// <summary>
	/// The operations a client asks of the game server (Photon operation codes).
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum OperationCode : byte
	{
		Login_LoginGame				= 1,
		Login_LogOutGame			= 2,
		HeartBeat					= 3,
		IamAlive					= 4,
		Common_Ping					= 5,

		Main_ChannelList			= 10,
		Main_ChannelMove			= 11,
		Main_RoomCreate				= 12,
		Main_RoomJoin				= 13,
		Main_ChannelMatchingAsk		= 14,
		Channel_InvitationAsk		= 15,

		Game_RoomJoinTeam			= 20,
		Game_RoomLeave				= 21,
		Game_RoomOpen				= 22,
		Game_MapInfo				= 23,
		Game_ChangeUserCount		= 24,
		Game_TeamPos				= 25,
		Game_KickOut				= 26,
		Game_InviteFriend			= 27,
		Game_UserList				= 28,
		Game_TeamMatchingAsk		= 29,
		Game_Common_SlotInfo		= 30,
		Game_ChangeHero				= 31,
		Game_Spell_Item				= 32,
		Game_Sync_Slot				= 33,

		Game_WarReady				= 40,
		Game_WarStart				= 41,
		Game_Loading				= 42,
		Game_MasterRelay			= 43,
		Game_RaiseEvent				= 44,
		Game_StorageMsg				= 45,
		Game_Sync_Check				= 46,
		Game_Pause					= 47,
		Game_GiveUp_Ask				= 48,
		Game_GiveUp_Vote			= 49,
		Match_Result				= 50,
	}

	/// <summary>
	/// Keys of the parameters of operations and events, and of the room and user tables (boxed byte keys).
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum ParameterCode : byte
	{
		Version			= 1,
		ID				= 2,
		GUID			= 3,
		Channel			= 4,
		RoomID			= 5,
		GameLogID		= 6,
		IsRejoin		= 7,

		Room			= 10,
		RoomName		= 11,
		IsOpen			= 12,
		Rule			= 13,
		WarInfo			= 14,
		MissionID		= 15,
		MaxUserCnt		= 16,
		IsDummy			= 17,
		RandomSeed		= 18,
		RoomMaster		= 19,
		JoinCount		= 20,

		RoomUserList	= 30,
		RoomUser		= 31,
		UserKey			= 32,
		Level			= 33,
		NaviCode		= 34,
		SkinCode		= 35,
		WinCount		= 36,
		LoseCount		= 37,
		SpellItem		= 38,
		Badge			= 39,
		IsCheckInOut	= 40,
		IsAllReady		= 41,
		LoadPercent		= 42,

		UserCode		= 50,
		HashString		= 51,
		ReceiverGroup	= 52,
		Cache			= 53,
		Order			= 54,
		Standby			= 55,
		GameStatus		= 56,
		IsSurrender		= 57,
		GiveUpValue		= 58,
		SyncCheck		= 59,
		SyncIs			= 60,
		TotalHPSum		= 61,
		TotalPosSum		= 62,
		Notice			= 63,
	}

	/// <summary>
	/// Events the game server sends. They start at 100: codes below are the clients' own relayed events.
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum EventCode : byte
	{
		Channel_RoomUserList		= 100,
		Channel_RoomUserListUpdate	= 101,
		Channel_LevelUp				= 102,
		Channel_InvitationAsk		= 103,
		Common_Notice				= 104,

		Game_MapInfo				= 110,
		Game_TeamPos				= 111,
		Game_KickOut				= 112,
		Game_RoomMaster				= 113,
		Game_ChangeHero				= 114,
		Game_ChangeBoost			= 115,
		Game_Common_SlotInfo		= 116,
		Game_Sync_Slot				= 117,
		Game_TeamMatching			= 118,
		Game_TeamMatching_Complete	= 119,
		Game_MatchingInfo			= 120,

		Game_WarReady				= 130,
		Game_WarStart				= 131,
		Game_Loading				= 132,
		Game_GameStart				= 133,
		Game_MasterRelay			= 134,
		Game_StorageMsg				= 135,
		Game_Sync_Check				= 136,
		Game_Pause					= 137,
		Game_GiveUp_Ask				= 138,
		Game_GiveUp_Vote			= 139,
		Game_Result					= 140,
		Game_Result_TimeOver		= 141,
	}

	/// <summary>
	/// Return codes of operation responses; Operation is success.
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum ErrorCode : short
	{
		Operation						= 0,

		Login_AlreadySameClientLogined	= 1,
		Login_RoomErrorSessionEnd		= 2,
		Login_RoomErrorPlaying			= 3,
		Login_RoomErrorRoomMaxed		= 4,
		Login_RoomErrorMaintenance		= 5,
		Login_RoomErrorTeamBlanced		= 6,

		GiveUp_NotExist					= 10,
		GiveUp_Ask_Block				= 11,
		GiveUp_Not_NotReady				= 12,
		GiveUp_UserID_IncorrectUSN		= 13,
		GiveUp_NoMaster					= 14,

		GiveUp_Vote_Block				= 20,
		GiveUp_Vote_NotExist			= 21,
		GiveUp_Vote_NotUserID			= 22,
		GiveUp_Vote_Not_NotReady		= 23,
	}

	/// <summary>
	/// The kind of war a room plays.
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum ROOM_WARINFO : byte
	{
		Type_Normal,
		Type_Popular,
	}

	/// <summary>
	/// The rule of a room. No client names one; rooms carry the default (0).
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum ROOM_RULE : byte
	{
	}

	/// <summary>
	/// What a Game_Sync_Slot event carries (SyncIs).
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum SyncType
	{
		Badge,
		RejoinStart,
		RejoinReady,
	}

	/// <summary>
	/// The state a Game_Pause event announces (GameStatus): End resumes with a new random seed, Continue pauses for
	/// a recovery, RequestAgain asks the recovering client to ask its data provider again, FailedRecovery ends it.
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum PauseValue : byte
	{
		End,
		Continue,
		RequestAgain,
		FailedRecovery,
	}

	/// <summary>
	/// Keys of the client-to-client payloads that the server forwards (int keys, clear of DHNetCToCMSPacketDefine's).
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	enum Code
	{
		UserID = 400,
	}

	/// <summary>
	/// Parts of unique codes (see DHUniqueCodeInfo) that the protocol names.
	/// </summary>
#if STANDIN_SERVER
	internal
#else
	public
#endif
	static class UniqueCode
	{
		/// <summary>
		/// High codes. Structure: the missions (Mission table, high 9).
		/// </summary>
		public enum MajorCode
		{
			Structure = 9,
		}

		public static class MiddleCode
		{
			/// <summary>
			/// Spot is the middle code of the maps; Base (the basic PvP map) and All are their low codes.
			/// </summary>
			public enum Structure
			{
				Spot = 1,
				Base = 1,
				All = 2,
			}
		}
	}
}

namespace BattleFieldCommon.Item
{
#if STANDIN_SERVER
	internal
#else
	public
#endif
	static class SpellItem
	{
		/// <summary>
		/// The spell items of a player as one code: the first scroll's bit value in the low byte, the second's in the next.
		/// </summary>
		public static int MakeSellItemCode(int First, int Second)
		{
			return First | Second << 8;
		}
	}
}
