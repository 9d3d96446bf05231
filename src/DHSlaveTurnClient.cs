using System.Collections.Generic;

using Hashtable = System.Collections.Hashtable;

/// <summary>
/// The lockstep turn client of a network match. The game server collects every player's data of a turn and relays
/// it to all (OnTurnEvent), then confirms the turn (ConfirmTurn); DHFixedUpdator plays a turn only once it is
/// confirmed. The player's own commands go to the server as its data of the turn PredictTurnDelta turns ahead of
/// the one that starts; the first turns' data is sent when the match starts (every player has loaded).
/// </summary>
public class DHSlaveTurnClient
{
	/// <summary>
	/// Codes of the events that the clients relay to each other through the game server (below 100).
	/// </summary>
	public enum SlaveCode
	{
		SC_RequestRecoveryData = 1,
		SC_ChatMessage,
		SC_TurnEvent,		// a player's data of a turn (UserCode of Game_MasterRelay)
	}

	/// <summary>
	/// Replay of the stored turns of the match on a rejoin: between Start and End the turns come in a burst.
	/// </summary>
	public enum RestoreState
	{
		None,
		Start,
		End,
	}

	public enum Vote
	{
		Accept,
		Denied,
	}

	/// <summary>
	/// More turns than this received ahead of the one played: the client plays faster to catch up.
	/// </summary>
	public const int BOOST_TURN_GAP = 3;

	/// <summary>
	/// The turn events that fit one turn's data (their keys in the Hashtable are the index plus 100 … 310).
	/// </summary>
	public const int MAX_TURN_EVENT_COUNT = 10;

	/// <summary>
	/// The turn client of the running network match; null in single play.
	/// </summary>
	public static DHSlaveTurnClient Singleton { get; private set; }

	public int currentTurn = 0;
	public int currentReceivedTurnNumberMax = 0;
	public bool isOnBoost = false;
	public RestoreState currentRestoreState = RestoreState.None;

	// the players' events of each turn, in the order the server relayed them
	readonly Dictionary<int, List<DHNetCToCTurnData>> contReceivedTurnEvent = new Dictionary<int, List<DHNetCToCTurnData>>();
	readonly List<DHNetCToCTurnData> contMyTurnEvent = new List<DHNetCToCTurnData>();

	public DHSlaveTurnClient()
	{
		// Each new turn client replaces the Singleton; Release clears it.
		Singleton = this;
	}

	/// <summary>
	/// The match starts: sends the player's data of its first turns.
	/// </summary>
	public void SendFirstTurns()
	{
		// One send per predicted turn. The first send takes up to MAX_TURN_EVENT_COUNT queued
		// commands, so later sends may be empty.
		for (int i = 0; i < DHTurnEventDefine.PredictTurnDelta; ++i)
			SendMyTurnEvents();
	}

	public static void Release()
	{
		Singleton = null;
	}

	#region From the game server
	/// <summary>
	/// The server has relayed all players' data of this turn.
	/// </summary>
	public void ConfirmTurn(int Turn)
	{
		// The highest confirmed turn only ever rises, so a late confirmation of an earlier turn
		// changes nothing.
		if (Turn > currentReceivedTurnNumberMax)
			currentReceivedTurnNumberMax = Turn;

		UpdateBoost();
	}

	/// <summary>
	/// One player's data of a turn: its turn events, packed by DHNetCToCTurnData.ToHashTable at index 0, 1, ….
	/// </summary>
	public void OnTurnEvent(int Turn, Hashtable Table)
	{
		if (null == Table)
			return;

		List<DHNetCToCTurnData> list;
		if (false == contReceivedTurnEvent.TryGetValue(Turn, out list))
		{
			list = new List<DHNetCToCTurnData>();
			contReceivedTurnEvent.Add(Turn, list);
		}

		// Reads consecutive indexes from HASH_TURN_EVENT_DEFINE onward; the first missing index
		// ends the read.
		for (int index = 0; Table.ContainsKey(index + DHNetCToCMSPacketDefine.HASH_TURN_EVENT_DEFINE); ++index)
			list.Add(DHNetCToCTurnData.ToDataStatic(Table, index));
	}
	#endregion

	#region For DHFixedUpdator
	public bool IsConfirmedTurn(int Turn)
	{
		return Turn <= currentReceivedTurnNumberMax;
	}

	/// <summary>
	/// A confirmed turn starts: sends the player's data of the turn PredictTurnDelta ahead, and gives the turn's events.
	/// </summary>
	public List<DHNetCToCTurnData> StartTurn(int Turn)
	{
		currentTurn = Turn;
		UpdateBoost();
		// The player's own data is sent before this turn's events are taken. The result is null
		// when no player sent events for the turn.
		SendMyTurnEvents();

		List<DHNetCToCTurnData> list;
		if (contReceivedTurnEvent.TryGetValue(Turn, out list))
			contReceivedTurnEvent.Remove(Turn);
		return list;
	}

	public void AddMyTurnEvent(DHNetCToCTurnData Data)
	{
		contMyTurnEvent.Add(Data);
	}
	#endregion

	#region To the game server
	/// <summary>
	/// The player's vote on the surrender of its team.
	/// </summary>
	public void SendSurrenderMessage(Vote Value)
	{
		DHNetworkManager.Singleton.ExpressMyVoteOpinion(Vote.Accept == Value);
	}

	// one turn's data: the commands given since the last (those that fit), or none
	void SendMyTurnEvents()
	{
		Hashtable table = null;
		// At most MAX_TURN_EVENT_COUNT commands go per turn; the rest stay queued, in order, for
		// the next send.
		int count = System.Math.Min(contMyTurnEvent.Count, MAX_TURN_EVENT_COUNT);
		if (count > 0)
		{
			table = new Hashtable();
			for (int index = 0; index < count; ++index)
				contMyTurnEvent[index].ToHashTable(table, index);
			contMyTurnEvent.RemoveRange(0, count);
		}

		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		// A turn is sent even when it has no commands (a null table), so every started turn
		// produces one send. A current room is required.
		DHNetworkManager.Singleton.gameServer.Send_Game_MasterRelay(room.ChannelNumber, room.RoomNumber, (byte)SlaveCode.SC_TurnEvent, table);
	}
	#endregion

	void UpdateBoost()
	{
		// For example, with turn 10 the highest received and turn 6 being played, the gap of 4
		// exceeds 3, so boost is on. Boost is always on while a restore is running.
		isOnBoost = RestoreState.Start == currentRestoreState || currentReceivedTurnNumberMax - currentTurn > BOOST_TURN_GAP;
	}
}
