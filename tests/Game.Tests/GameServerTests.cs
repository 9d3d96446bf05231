using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleFieldCommon.Operations;
using ExitGames.Client.Photon;
using GameServer;
using Xunit;

/// <summary>
/// The game-server stand-in through Photon peers, as DHGameServerRequest talks to it.
/// </summary>
public class GameServerTests
{
	const string Address = "127.0.0.1:5055";

	readonly BattleFieldServer server = new BattleFieldServer(Address);

	class Client : IPhotonPeerListener
	{
		public readonly PhotonPeer peer;
		public readonly List<OperationResponse> responses = new List<OperationResponse>();
		public readonly List<EventData> events = new List<EventData>();
		public StatusCode status;
		public long id;

		public Client(string ServerAddress, long ID)
		{
			id = ID;
			peer = new PhotonPeer(this, ConnectionProtocol.Udp);
			peer.Connect(ServerAddress, "GameServer");
			peer.Service();
		}

		public void DebugReturn(DebugLevel level, string message) { }
		public void OnOperationResponse(OperationResponse operationResponse) { responses.Add(operationResponse); }
		public void OnStatusChanged(StatusCode statusCode) { status = statusCode; }
		public void OnEvent(EventData eventData) { events.Add(eventData); }

		public OperationResponse Ask(OperationCode Code, params object[] KeysAndValues)
		{
			Dictionary<byte, object> parameters = new Dictionary<byte, object>();
			for (int i = 0; i < KeysAndValues.Length; i += 2)
				parameters[(byte)(ParameterCode)KeysAndValues[i]] = KeysAndValues[i + 1];
			peer.OpCustom((byte)Code, parameters, true);
			peer.Service();
			return responses.Last(r => (byte)Code == r.OperationCode);
		}

		public List<EventData> Events(EventCode Code)
		{
			peer.Service();
			return events.Where(e => (byte)Code == e.Code).ToList();
		}
	}

	Client LogIn(long ID)
	{
		Client client = new Client(Address, ID);
		client.Ask(OperationCode.Login_LoginGame, ParameterCode.Version, 1006, ParameterCode.ID, ID, ParameterCode.GUID, "guid",
			ParameterCode.Channel, 1, ParameterCode.RoomID, -1, ParameterCode.GameLogID, -1);
		return client;
	}

	/// <summary>
	/// Two users in one room: the first made it, the second joined it.
	/// </summary>
	Client[] Room()
	{
		Client master = LogIn(11), guest = LogIn(22);
		Hashtable room = (Hashtable)master.Ask(OperationCode.Main_RoomCreate, ParameterCode.Channel, 1)[(byte)ParameterCode.Room];
		guest.Ask(OperationCode.Main_RoomJoin, ParameterCode.Channel, 1, ParameterCode.RoomID, room[(byte)ParameterCode.RoomID],
			ParameterCode.ID, guest.id);
		return new[] { master, guest };
	}

	static void Ready(Client[] clients)
	{
		foreach (Client client in clients)
			client.Ask(OperationCode.Game_WarReady, ParameterCode.Channel, 1, ParameterCode.RoomID, 1, ParameterCode.RoomMaster, true,
				ParameterCode.MaxUserCnt, clients.Length, ParameterCode.Badge, new int[30]);
	}

	/// <summary>
	/// Both ready, started and loaded.
	/// </summary>
	Client[] Match()
	{
		Client[] clients = Room();
		Ready(clients);
		clients[0].Ask(OperationCode.Game_WarStart, ParameterCode.Channel, 1, ParameterCode.RoomID, 1);
		foreach (Client client in clients)
			client.Ask(OperationCode.Game_Loading, ParameterCode.Channel, 1, ParameterCode.RoomID, 1, ParameterCode.LoadPercent, (byte)100);
		return clients;
	}

	[Fact]
	public void LoginAnswersTheChannelTheIdAndNoRejoin()
	{
		Client client = new Client(Address, 5);
		OperationResponse answer = client.Ask(OperationCode.Login_LoginGame, ParameterCode.Version, 1006, ParameterCode.ID, 5L,
			ParameterCode.GUID, "guid", ParameterCode.Channel, -1, ParameterCode.RoomID, -1, ParameterCode.GameLogID, -1);

		Assert.Equal(StatusCode.Connect, client.status);
		Assert.Equal((short)ErrorCode.Operation, answer.ReturnCode);
		Assert.Equal(0, (int)answer[(byte)ParameterCode.Channel]);
		Assert.Equal(5L, (long)answer[(byte)ParameterCode.ID]);
		Assert.Equal((byte)0, (byte)answer[(byte)ParameterCode.IsRejoin]);
	}

	[Fact]
	public void ASecondUserJoinsTheRoomAndBothGetTheUserList()
	{
		Client[] clients = Room();

		OperationResponse joined = clients[1].responses.Last();
		Assert.Equal(2, (int)((Hashtable)joined[(byte)ParameterCode.Room])[(byte)ParameterCode.JoinCount]);
		Assert.Equal(11L, (long)((Hashtable)joined[(byte)ParameterCode.Room])[(byte)ParameterCode.RoomMaster]);
		foreach (Client client in clients)
		{
			Hashtable list = (Hashtable)client.Events(EventCode.Channel_RoomUserList).Last()[(byte)ParameterCode.RoomUserList];
			Assert.Equal(new[] { 11L, 22L }, list.Values.Cast<Hashtable>().Select(u => (long)u[(byte)ParameterCode.ID]).OrderBy(i => i));
			Assert.Equal(2, (int)((Hashtable)list[2])[(byte)ParameterCode.RoomUser]);
		}
	}

	[Fact]
	public void WhenAllAreReadyTheMasterStartsTheWar()
	{
		Client[] clients = Room();
		Ready(clients);

		List<EventData> ready = clients[0].Events(EventCode.Game_WarReady);
		Assert.Equal(new[] { false, true }, ready.Select(e => (bool)e[(byte)ParameterCode.IsAllReady]));
		clients[1].Ask(OperationCode.Game_WarStart, ParameterCode.Channel, 1, ParameterCode.RoomID, 1);
		Assert.Empty(clients[1].Events(EventCode.Game_WarStart));

		clients[0].Ask(OperationCode.Game_WarStart, ParameterCode.Channel, 1, ParameterCode.RoomID, 1);
		foreach (Client client in clients)
			Assert.Equal(1, (int)client.Events(EventCode.Game_WarStart).Single()[(byte)ParameterCode.GameLogID]);
	}

	[Fact]
	public void ATurnGoesToBothPeersOnceEachSentItsData()
	{
		Client[] clients = Match();
		Hashtable move = new Hashtable { { 1, 42 } };

		clients[0].Ask(OperationCode.Game_MasterRelay, ParameterCode.Channel, 1, ParameterCode.RoomID, 1, ParameterCode.UserCode, (byte)1,
			ParameterCode.HashString, move);
		Assert.Empty(clients[1].Events(EventCode.Game_MasterRelay));
		clients[1].Ask(OperationCode.Game_MasterRelay, ParameterCode.Channel, 1, ParameterCode.RoomID, 1, ParameterCode.UserCode, (byte)1);

		foreach (Client client in clients)
		{
			List<EventData> turn = client.Events(EventCode.Game_MasterRelay);
			Assert.Equal(new[] { 11L, -1L }, turn.Select(e => (long)e[(byte)ParameterCode.ID]));
			Assert.All(turn, e => Assert.Equal(1, (int)e[(byte)ParameterCode.Order]));
			Assert.Equal(42, ((Hashtable)turn[0][(byte)ParameterCode.HashString])[1]);
		}
	}

	[Fact]
	public void ATeamThatVotesToGiveUpEndsTheMatchForAll()
	{
		Client[] clients = Match();
		clients[1].Ask(OperationCode.Game_GiveUp_Ask, ParameterCode.Channel, 1, ParameterCode.RoomID, 1, ParameterCode.ID, 22L);
		Assert.Single(clients[1].Events(EventCode.Game_GiveUp_Ask));

		clients[1].Ask(OperationCode.Game_GiveUp_Vote, ParameterCode.Channel, 1, ParameterCode.RoomID, 1, ParameterCode.ID, 22L,
			ParameterCode.IsSurrender, true);

		EventData result = clients[0].Events(EventCode.Game_GiveUp_Vote).Single();
		Assert.Equal(-1L, (long)result[(byte)ParameterCode.ID]);
		Assert.True((bool)result[(byte)ParameterCode.IsSurrender]);
		Assert.True((bool)result[(byte)ParameterCode.GiveUpValue]);
		OperationResponse again = clients[1].Ask(OperationCode.Game_GiveUp_Vote, ParameterCode.Channel, 1, ParameterCode.RoomID, 1,
			ParameterCode.ID, 22L, ParameterCode.IsSurrender, true);
		Assert.Equal((short)ErrorCode.GiveUp_Vote_Not_NotReady, again.ReturnCode);
	}

	[Fact]
	public void AUserThatDropsOutOfARunningMatchLogsInAgainAsRejoining()
	{
		Client[] clients = Match();
		clients[1].peer.Disconnect();

		EventData left = clients[0].Events(EventCode.Channel_RoomUserListUpdate).Single();
		Assert.False((bool)left[(byte)ParameterCode.IsCheckInOut]);
		Client again = LogIn(22);
		Assert.Equal((byte)1, (byte)again.responses.Last()[(byte)ParameterCode.IsRejoin]);
		Assert.Equal((short)ErrorCode.Login_RoomErrorPlaying, LogIn(33).Ask(OperationCode.Main_RoomJoin, ParameterCode.Channel, 1,
			ParameterCode.RoomID, 1, ParameterCode.ID, 33L).ReturnCode);
	}

	[Fact]
	public void AConnectWhereNoServerIsFails()
	{
		Client client = new Client("127.0.0.1:5056", 5);

		Assert.Equal(StatusCode.ExceptionOnConnect, client.status);
		Assert.Equal(PeerStateValue.Disconnected, client.peer.PeerState);
		Assert.False(client.peer.OpCustom((byte)OperationCode.Common_Ping, null, true));
	}
}
