using BattleFieldCommon.Operations;

/// <summary>
/// A room of the game server as the client knows it: its users by slot (the even slots are one team, the odd ones the
/// other), the room master, the mission and the state of its match.
/// </summary>
public class DHGameRoomData
{
	public enum RoomState
	{
		SelectTeam,
		Matching,
		SelectHero,
		Loading,
		GamePlay,
		GamePlayFinished,
		GamePlayResult,
	}

	public int ChannelNumber;
	public int RoomNumber;
	public string RoomName = string.Empty;
	public bool isOpen;
	public bool isUseStructure;
	public ROOM_RULE Rule;
	public ROOM_WARINFO WarInfo;
	public uint missionID;
	public int randomSeed;
	public RoomState state = RoomState.SelectTeam;
	public long roomMaster = DHGameDataDefine.USERID_INVALID;
	public int joinUserCount;

	/// <summary>
	/// False once the server found the clients' states apart.
	/// </summary>
	public bool sync = true;

	DHUserData[] contSlot;

	private DHGameRoomData() {}

	public static DHGameRoomData CreateGameRoom(int ChannelNumber, int RoomNumber, int MaxUserCount, string RoomName, bool IsOpen, bool IsUseStructure, ROOM_RULE Rule, ROOM_WARINFO WarInfo, uint MissionID, int RandomSeed)
	{
		if (MaxUserCount <= 0)
			return null;

		DHGameRoomData room = new DHGameRoomData();
		room.ChannelNumber = ChannelNumber;
		room.RoomNumber = RoomNumber;
		room.RoomName = RoomName;
		room.isOpen = IsOpen;
		room.isUseStructure = IsUseStructure;
		room.Rule = Rule;
		room.WarInfo = WarInfo;
		room.missionID = MissionID;
		room.randomSeed = RandomSeed;
		room.contSlot = new DHUserData[MaxUserCount];
		return room;
	}

	public int MaxUserCount
	{
		get { return contSlot.Length; }
	}

	public int MaxTeamUserCount
	{
		get { return contSlot.Length / 2; }
	}

	#region Users
	/// <summary>
	/// The user in a slot, or null.
	/// </summary>
	public DHUserData GetUser(int Slot)
	{
		if (Slot < 0 || Slot >= contSlot.Length)
			return null;
		return contSlot[Slot];
	}

	public DHUserData FindUser(long UserID)
	{
		foreach (DHUserData user in contSlot)
		{
			if (null != user && user.UserID == UserID)
				return user;
		}
		return null;
	}

	public void AddUser(DHUserData User, int Slot)
	{
		if (Slot < 0 || Slot >= contSlot.Length)
			return;
		RemoveUser(User);
		contSlot[Slot] = User;
	}

	public void RemoveUser(DHUserData User)
	{
		for (int i = 0; i < contSlot.Length; ++i)
		{
			if (null != contSlot[i] && contSlot[i].UserID == User.UserID)
				contSlot[i] = null;
		}
	}

	/// <summary>
	/// Moves a user to a slot; the user there takes the moved user's old slot.
	/// </summary>
	public void SetUser(long UserID, int Slot)
	{
		DHUserData user = FindUser(UserID);
		if (null == user || Slot < 0 || Slot >= contSlot.Length)
			return;

		int oldSlot = System.Array.IndexOf(contSlot, user);
		contSlot[oldSlot] = contSlot[Slot];
		contSlot[Slot] = user;
	}

	/// <summary>
	/// Places the users as the server ordered them: the user id of each slot (no user: an id no one has).
	/// </summary>
	public void SwapUser(long[] SlotUserIDs)
	{
		DHUserData[] arranged = new DHUserData[contSlot.Length];
		for (int i = 0; i < SlotUserIDs.Length && i < arranged.Length; ++i)
			arranged[i] = FindUser(SlotUserIDs[i]);
		contSlot = arranged;
	}

	/// <summary>
	/// The users of the room, in slot order.
	/// </summary>
	public DHUserData[] GetUserInfoList()
	{
		return System.Array.FindAll(contSlot, user => null != user);
	}

	public int GetUserLength()
	{
		return GetUserInfoList().Length;
	}
	#endregion
}
