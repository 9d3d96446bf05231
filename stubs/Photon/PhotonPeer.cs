// Stand-in for the Photon client library (ExitGames.Client.Photon), not the real product. There is no network: a peer
// talks to an in-memory server of this process that registered itself at the peer's address (PhotonPeer.RegisterServer).
// OpCustom queues an operation; Service() connects, hands the queued operations to that server and delivers the
// server's answers, events and status changes to the listener, as the real peer does in its Service call. A connect to
// an address where no server is registered ends in StatusCode.ExceptionOnConnect. The network simulation settings are
// kept, not applied.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	public enum ConnectionProtocol : byte
	{
		Udp = 0,
	}

	public enum DebugLevel : byte
	{
		ERROR = 1,
	}

	public enum PeerStateValue : byte
	{
		Disconnected = 0,
		Connecting = 1,
		Connected = 3,
	}

	public enum StatusCode
	{
		SecurityExceptionOnConnect = 1022,
		ExceptionOnConnect = 1023,
		Connect = 1024,
		Disconnect = 1025,
		Exception = 1026,
		SendError = 1030,
		InternalReceiveException = 1039,
		TimeoutDisconnect = 1040,
		DisconnectByServer = 1041,
		DisconnectByServerUserLimit = 1042,
		DisconnectByServerLogic = 1043,
		EncryptionEstablished = 1048,
	}

	public interface IPhotonPeerListener
	{
		void DebugReturn(DebugLevel level, string message);
		void OnOperationResponse(OperationResponse operationResponse);
		void OnStatusChanged(StatusCode statusCode);
		void OnEvent(EventData eventData);
	}

	public class OperationResponse
	{
		public byte OperationCode;
		public short ReturnCode;
		public string DebugMessage;
		public Dictionary<byte, object> Parameters;

		public object this[byte parameterCode]
		{
			get
			{
				object value;
				Parameters.TryGetValue(parameterCode, out value);
				return value;
			}
		}
	}

	public class EventData
	{
		public byte Code;
		public Dictionary<byte, object> Parameters;

		public object this[byte key]
		{
			get
			{
				object value;
				Parameters.TryGetValue(key, out value);
				return value;
			}
		}
	}

	public class NetworkSimulationSet
	{
		public bool IsSimulationEnabled;
		public int IncomingLag;
		public int IncomingLossPercentage;
	}

	/// <summary>
	/// Not a Photon type: what an in-memory server does for the peers connected to it. It answers through
	/// PhotonPeer.Deliver.
	/// </summary>
	internal interface IPhotonServer
	{
		void OnDisconnect(PhotonPeer Peer);
		void OnOperationRequest(PhotonPeer Peer, byte OperationCode, Dictionary<byte, object> Parameters);
	}

	public class PhotonPeer
	{
		static readonly Dictionary<string, IPhotonServer> servers = new Dictionary<string, IPhotonServer>();

		readonly IPhotonPeerListener listener;
		readonly Queue<KeyValuePair<byte, Dictionary<byte, object>>> outgoing = new Queue<KeyValuePair<byte, Dictionary<byte, object>>>();
		readonly Queue<object> incoming = new Queue<object>();
		IPhotonServer server;
		string serverAddress;

		public readonly NetworkSimulationSet NetworkSimulationSettings = new NetworkSimulationSet();

		public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocolType)
		{
			this.listener = listener;
		}

		public PeerStateValue PeerState
		{
			get;
			private set;
		}

		/// <summary>
		/// Not a Photon API: puts a server at an address (replacing the one there).
		/// </summary>
		internal static void RegisterServer(string Address, IPhotonServer Server)
		{
			servers[Address] = Server;
		}

		/// <summary>
		/// Starts to connect; the result comes as a status change in Service().
		/// </summary>
		public bool Connect(string serverAddress, string applicationName)
		{
			if (PeerStateValue.Disconnected != PeerState)
				return false;

			this.serverAddress = serverAddress;
			PeerState = PeerStateValue.Connecting;
			return true;
		}

		public void Disconnect()
		{
			if (PeerStateValue.Disconnected == PeerState)
				return;

			outgoing.Clear();
			incoming.Clear();
			if (null != server)
				server.OnDisconnect(this);
			server = null;
			PeerState = PeerStateValue.Disconnected;
			incoming.Enqueue(StatusCode.Disconnect);
		}

		/// <summary>
		/// Queues an operation for the next Service(); false when not connected.
		/// </summary>
		public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
		{
			if (PeerStateValue.Connected != PeerState)
				return false;

			outgoing.Enqueue(new KeyValuePair<byte, Dictionary<byte, object>>(customOpCode, customOpParameters ?? new Dictionary<byte, object>()));
			return true;
		}

		public void Service()
		{
			if (PeerStateValue.Connecting == PeerState)
				Establish();

			while (0 < outgoing.Count && null != server)
			{
				KeyValuePair<byte, Dictionary<byte, object>> operation = outgoing.Dequeue();
				server.OnOperationRequest(this, operation.Key, operation.Value);
			}

			while (0 < incoming.Count)
			{
				object message = incoming.Dequeue();
				if (message is OperationResponse)
					listener.OnOperationResponse((OperationResponse)message);
				else if (message is EventData)
					listener.OnEvent((EventData)message);
				else
					listener.OnStatusChanged((StatusCode)message);
			}
		}

		/// <summary>
		/// Not a Photon API: the server hands an answer (OperationResponse) or an event (EventData) to this peer; it
		/// reaches the listener in the next Service().
		/// </summary>
		internal void Deliver(object Message)
		{
			if (PeerStateValue.Connected == PeerState)
				incoming.Enqueue(Message);
		}

		void Establish()
		{
			if (false == servers.TryGetValue(serverAddress, out server))
			{
				PeerState = PeerStateValue.Disconnected;
				listener.DebugReturn(DebugLevel.ERROR, "No server answers at " + serverAddress);
				incoming.Enqueue(StatusCode.ExceptionOnConnect);
				return;
			}

			PeerState = PeerStateValue.Connected;
			incoming.Enqueue(StatusCode.Connect);
		}
	}
}
