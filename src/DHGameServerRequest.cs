/*
 * Runs the client side of one Photon UDP connection to the game server. ConnectGameServer creates
 * the PhotonPeer, and the Send_ methods pack requests into byte-keyed parameter dictionaries and
 * queue them with OpCustom; the peer answers through the IPhotonPeerListener callbacks
 * OnOperationResponse, OnEvent and OnStatusChanged. Those callbacks are dispatched from
 * networkPeer.Service, so Update has to be called regularly; it also drives a ping that is resent
 * after each reply. Responses and server events are routed by code to the Recv_ and EveCode_
 * handlers, which unbox parameters, update shared state in DHNetworkManager.Singleton (currRoom,
 * ClientData) and DHGlobalData.Singleton, then raise GS_Event values for the UI. Losing the
 * connection, unless Disconnect was requested, goes through ProcessError, which drops the peer and
 * leaves the room.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ExitGames.Client.Photon;
using BattleFieldCommon.Operations;

using Hashtable = System.Collections.Hashtable;

/// <summary>
/// Implements IPhotonPeerListener so that the PhotonPeer built in ConnectGameServer can call back
/// into this instance while Service runs.
/// </summary>
public class DHGameServerRequest : IPhotonPeerListener
{
	//NetworkMgr 를 상속하지 않고 NetworkMgr 에 대한 Pointer 를 가진다.
	private DHNetworkManager ownerManager; 

	/// <summary>
	/// Inviled marks that no server connection is active, and GameServer is the only other value
	/// this class assigns. OnStatusChanged runs ProcessError only when currServer is not Inviled.
	/// </summary>
	public enum ServerType
	{       Inviled = 0,
			MasterServer,
			GameServer,
			kind,
	};
	
	/// <summary>
	/// Set to GameServer only when networkPeer.Connect accepts the attempt, and reset to Inviled by
	/// a failed connect or by Disconnect.
	/// </summary>
	public    ServerType currServer = ServerType.Inviled;
    /// <summary>
    /// Becomes true whenever any operation response arrives, even IamAlive. Most Send_ methods
    /// reset it to false just before or after queuing a request, so other code can poll it to see
    /// whether a reply has come back since the last send.
    /// </summary>
    public  bool isReceivePacket = false;

	//photon network class instance
	private PhotonPeer networkPeer = null;

	/// <summary>
	/// Receiver for client-to-client RaiseEvent traffic and ping results, installed through
	/// SetEvent_GamePlay. While it is null, relayed game events and ping notifications are dropped.
	/// </summary>
	public DHNetworkEvent_ClientToClient eventGamePlay = null;

	/// <summary>
	/// Set, together with storedNetworkEventData, when a RoomUserList or MapInfo event arrives
	/// before currRoom exists, so the event can be handled again once the room is built. Both
	/// handlers write the same slot, so only the most recent deferred event is kept.
	/// </summary>
	public bool alreadyPreparedUserList = false;
	
	public EventData storedNetworkEventData = null;
	
	public float	elapsedTime_PrevSendHeartBeat = 0;
	
	// 핑체크 관련 변수
	private float pingInterval = 0.0f;
	/// <summary>
	/// Time.fixedTime when the last ping was sent; Recv_Game_Ping subtracts it to get the delay.
	/// The pingInterval field declared just above it is a small state machine. A value of zero or
	/// more counts seconds since the last ping reply. A value of -1 means a ping is in flight and
	/// the counter is frozen until the reply comes back.
	/// </summary>
	private float pingCheckTime = 0.0f;




	/// <summary>
	/// The peer is not created here, so Update does nothing and IsConnected is false until
	/// ConnectGameServer succeeds.
	/// </summary>
	public DHGameServerRequest(DHNetworkManager netManager)
	{
		Status = "Disconnected";
		ownerManager = netManager;
	}

	/// <summary>
	/// Human-readable connection state, written only by the constructor and OnStatusChanged. Its
	/// values are "Disconnected", "Connected", "Encrypted", "Error" and "Unknown".
	/// </summary>
	public string Status
	{
		get;
		set;
	}

	/// <summary>
	/// Has to be called every frame by the owner. Service is what sends queued operations and
	/// dispatches incoming data, so without these calls no response, event or status change is ever
	/// handled.
	/// </summary>
	public void Update () 
	{
        if (null == networkPeer)
            return;

		if(IsConnected)
		{
			// At most one ping is in flight at a time. For example, at 60 frames per second
			// pingInterval grows by about 0.0167 each frame until it passes
			// PING_CHECK_TIME_INTERVAL. It is then set to -1 and a ping is sent, and it stays at
			// -1 until Recv_Game_Ping resets it to zero. If a reply never arrives, no further
			// pings are sent.
			if ( pingInterval > DHGameDataDefine.PING_CHECK_TIME_INTERVAL )
			{
				pingInterval = -1.0f;
				Send_Game_Ping();
			}
			else if ( pingInterval >= 0 )
			{
				pingInterval += Time.deltaTime;
			}
		}

        // Runs even while not yet connected, because the outcome of the connection attempt
        // (Connect or an exception status) is itself delivered through Service.
        networkPeer.Service();
	}


	/// <summary>
	/// Server-pushed events, not replies to this client's own requests, are routed here by event
	/// code. Listed codes go to their named handler; the default branch covers everything else.
	/// </summary>
	public void OnEvent(EventData eventData)
	{
		switch(eventData.Code)
		{
			case (byte)EventCode.Channel_RoomUserList:
			{
				EveCode_RoomUserList(eventData);
				break;
			}
			case (byte)EventCode.Channel_RoomUserListUpdate:
			{
				EveCode_RoomUserListUpdate(eventData);
				break;
			}
			case (byte)EventCode.Channel_LevelUp:
			{
				EveCode_LevelUp(eventData);
				break;
			}
			case (byte)EventCode.Game_GameStart:
			{
				EveCode_Game_GameStart(eventData);
				break;
			}
			case (byte)EventCode.Game_Result_TimeOver:
			{
				EveCode_Game_Result_TimeOver(eventData);
				break;
			}
			case (byte)EventCode.Common_Notice:
			{
				EveCode_Common_Notice(eventData);
				break;
			}
			case (byte)EventCode.Game_WarReady:
			{
				EveCode_Game_WarReady(eventData);
				break;
			}
			case (byte)EventCode.Game_WarStart:
			{
				EveCode_Game_WarStart(eventData);
				break;
			}
			case (byte)EventCode.Game_Loading:
			{
				EveCode_Game_Loading(eventData);
				break;
			}
			case (byte)EventCode.Game_Result:
			{
				EveCode_Game_Result(eventData);
				break;
			}
			case (byte)EventCode.Channel_InvitationAsk:
			{
				EveCode_InvitationAsk(eventData);
				break;
			}
			case (byte)EventCode.Game_Common_SlotInfo:
			{
				EveCode_Common_SlotInfo(eventData);
				break;
			}
			case (byte)EventCode.Game_MapInfo:
			{
				EveCode_Game_MapInfo(eventData);
				break;
			}
			case (byte)EventCode.Game_Sync_Slot:
			{
				EveCode_Game_Sync_Slot(eventData);
				break;
			}
			case (byte)EventCode.Game_RoomMaster:
			{
				EveCode_Game_RoomMaster(eventData);
				break;
			}
			case (byte)EventCode.Game_TeamPos:
			{
				EveCode_Game_TeamPos(eventData);
				break;
			}
			case (byte)EventCode.Game_ChangeHero:
			{
				EveCode_Game_ChangeHero(eventData);
				
				break;
			}
			case (byte)EventCode.Game_KickOut:
			{
				EveCode_Game_KickOut(eventData);
				break;
			}
			case (byte)EventCode.Game_TeamMatching:
			{
				EveCode_Game_TeamMatching(eventData);
				
				break;
			}
			case (byte)EventCode.Game_TeamMatching_Complete:
			{
				EveCode_Game_TeamMatching_Complete(eventData);
				
				break;
			}
			case (byte)EventCode.Game_MatchingInfo:
			{
				EveCode_Game_MatchingInfo(eventData);
				break;
			}
			case (byte)EventCode.Game_GiveUp_Vote:
			{
				EveCode_Game_GiveUp_Vote(eventData);
				break;
			}
			case (byte)EventCode.Game_GiveUp_Ask:
			{
				EveCode_Game_GiveUp_Ask(eventData);
				break;
			}
			case (byte)EventCode.Game_Pause:
			{
				EveCode_Game_Pause(eventData);
				break;
			}
			case (byte)EventCode.Game_Sync_Check:
			{
				EveCode_Game_Sync_Check(eventData);
				break;
			}
			case (byte)EventCode.Game_MasterRelay:
			{
				EveCode_Game_MasterRelay(eventData);
				break;
			}
			case (byte)EventCode.Game_StorageMsg:
			{
				EveCode_Game_StorageMsg(eventData);
				break;
			}

			case (byte)EventCode.Game_ChangeBoost:
			{
				EveCode_Game_ChangeBoost(eventData);
				break;
			}

			default:
			{
				// Codes below 100 are treated as gameplay messages relayed from other clients. For
				// example, code 5 goes to EveCode_Game_RaiseEvent, while an unlisted code such as
				// 150 is silently ignored.
				if (eventData.Code < 100)
				{
					EveCode_Game_RaiseEvent(eventData);
				}
				break;
			}
		}
	}


    /// <summary>
    /// Replies to this client's own OpCustom calls arrive here. Setting isReceivePacket first means
    /// that every reply, including ones with no case below (for example matching or war-ready
    /// requests), still counts as traffic received.
    /// </summary>
    public void OnOperationResponse(OperationResponse operationResponse)
    {
        isReceivePacket = true;

        switch (operationResponse.OperationCode)
		{
		// IamAlive replies need no handling beyond the isReceivePacket flag set above.
		case (byte)BattleFieldCommon.Operations.OperationCode.IamAlive:
			{
				break;
			}
			case (byte)OperationCode.Login_LoginGame:
			{
				Recv_Game_LoginGame(operationResponse);
				break;
			}
			case (byte)OperationCode.Login_LogOutGame:
			{
				Recv_Game_LogOutGame(operationResponse);
				break;
			}
			case (byte)OperationCode.Main_ChannelList:
			{
				Recv_Game_ChannelList(operationResponse);
				break;
			}
			case (byte)OperationCode.Main_ChannelMove:
			{
				Recv_Game_ChannelMove(operationResponse);
				break;
			}
			case (byte)OperationCode.Main_RoomCreate:
			{
				Recv_Game_RoomCreate(operationResponse);
				break;
			}
			case (byte)OperationCode.Main_RoomJoin:
			{
				Recv_Game_RoomJoin(operationResponse);
				break;
			}
			case (byte)OperationCode.Game_RoomLeave:
			{
				Recv_Game_RoomLeave(operationResponse);
				break;
			}
			case (byte)OperationCode.Game_RoomJoinTeam:
			{
				Recv_Game_RoomJoinTeam(operationResponse);
				break;
			}
			case (byte)OperationCode.Common_Ping:
			{
				Recv_Game_Ping(operationResponse);
				break;
			}
			case (byte)OperationCode.Game_GiveUp_Ask:
			{
				Recv_Game_GiveUp_Ask(operationResponse);
				break;
			}
			case (byte)OperationCode.Game_GiveUp_Vote:
			{
				Recv_Game_GiveUp_Vote(operationResponse);
				break;
			}
			case (byte)OperationCode.Game_Sync_Slot:
			{
				Recv_Game_Sync_Slot(operationResponse);
				break;
			}

		}
	}

	public void OnStatusChanged(StatusCode statusCode)
	{
		// Connection-level changes reported by Photon are handled here. Only the disconnect and
		// error groups can lead to ProcessError.
		switch(statusCode)
		{
			case StatusCode.Connect:
				Status = "Connected";
				// Restarting the ping counter at zero means the first ping goes out one full
				// PING_CHECK_TIME_INTERVAL after connecting, not immediately.
				pingInterval = 0.0f;
				break;
			// A failure to open the connection leaves Status and currServer as they are and does
			// not run ProcessError; the caller only learns of it through IsConnected staying
			// false.
			case StatusCode.SecurityExceptionOnConnect:
			case StatusCode.ExceptionOnConnect:
				break;
			case StatusCode.TimeoutDisconnect:
			case StatusCode.DisconnectByServer:
			case StatusCode.DisconnectByServerUserLimit:
			case StatusCode.DisconnectByServerLogic:
			case StatusCode.Disconnect:
				Status = "Disconnected";
				// A disconnect asked for through Disconnect has already set currServer to Inviled,
				// so only an unrequested loss runs the error path.
				if (currServer != ServerType.Inviled)
				{
					ProcessError();
				}
				break;
			case StatusCode.EncryptionEstablished:
				Status = "Encrypted";
				break;
			case StatusCode.InternalReceiveException:
			case StatusCode.Exception:
			case StatusCode.SendError:
				// ProcessError calls Disconnect, which nulls networkPeer; Status is written as
				// "Error" only after that teardown has finished.
				if (currServer != ServerType.Inviled)
				{
					ProcessError();
				}
				Status = "Error";
				break;
			default:
				Status = "Unknown";
				break;
		}
	}

	/// <summary>
	/// Required by IPhotonPeerListener; Photon's debug messages are discarded.
	/// </summary>
	public void DebugReturn(DebugLevel level, string message)
	{
	}

	
	/// <summary>
	/// Each call builds a fresh UDP peer and replaces any earlier one, and "GameServer" is the
	/// application name passed to Photon. A true result only means the attempt started: the real
	/// connection is reported later as StatusCode.Connect when Service runs.
	/// </summary>
	public bool ConnectGameServer(string serverAddress)
	{
		networkPeer = new PhotonPeer( this, ConnectionProtocol.Udp);
		bool connecting = networkPeer.Connect(serverAddress, "GameServer");

		// Simulation is switched off, so the 2000 ms incoming lag and 20 percent loss set below
		// take effect only if IsSimulationEnabled is later turned on.
		networkPeer.NetworkSimulationSettings.IsSimulationEnabled = false;
		
		networkPeer.NetworkSimulationSettings.IncomingLag = 2000;
		networkPeer.NetworkSimulationSettings.IncomingLossPercentage = 20;

		if (connecting == true)
		{
			currServer = ServerType.GameServer;
		}
		else
		{
			// Dropping the peer on failure keeps Update a no-op and makes IsConnected false and
			// IsDisConnected true.
			currServer = ServerType.Inviled;
			networkPeer = null;
		}
		return connecting;
	}

	/// <summary>
	/// Safe to call repeatedly, since a null peer returns at once. currServer becomes Inviled
	/// before the peer is closed so that this teardown is not treated as an error. The peer is then
	/// released, so a later connection needs another ConnectGameServer.
	/// </summary>
	public void Disconnect()
	{
		if (networkPeer == null)
        {
			return;
        }

		currServer = ServerType.Inviled;
		ownerManager.CurrentServerMode = DHNetworkManager.ServerMode.Invalid;

		networkPeer.Disconnect();
		networkPeer = null;
		
		// Pending network events on the manager are cleared after the peer is gone.
		DHNetworkManager.Singleton.clearEvent();
	}

	public void SetEvent_GamePlay(DHNetworkEvent_ClientToClient GamePlay)
	{
		eventGamePlay = GamePlay;
	}

    /// <summary>
    /// Connecting and disconnecting states count as not connected; only PeerStateValue.Connected
    /// returns true.
    /// </summary>
    public bool IsConnected
	{
		get
		{
			if( networkPeer == null )
            {
				return false;
            }

			return networkPeer.PeerState == PeerStateValue.Connected ? true : false;
		}
	}
	
	/// <summary>
	/// Not the negation of IsConnected: while the peer is connecting or disconnecting, both
	/// properties return false.
	/// </summary>
	public bool IsDisConnected
	{
		get {
			if( networkPeer == null )
            {
				return true;
            }

			return networkPeer.PeerState == PeerStateValue.Disconnected ? true : false;
		}
	}

	/// <summary>
	/// Expects ConnectGameServer to have created the peer, because networkPeer is used without a
	/// null check. The Version value 1006 is sent as it stands. A true result means the request was
	/// queued reliably; the server's answer arrives later in Recv_Game_LoginGame.
	/// </summary>
	public bool Send_Game_LoginGame(long LoginUSN, string LoginGUID, int MoveChannelNum, int GameRoomID, int GameLogID)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add((byte)ParameterCode.Version, 1006);
		sendParam.Add((byte)ParameterCode.ID, LoginUSN);
		sendParam.Add((byte)ParameterCode.GUID, LoginGUID);
		sendParam.Add((byte)ParameterCode.Channel, MoveChannelNum );
		sendParam.Add((byte)ParameterCode.RoomID, GameRoomID );
		sendParam.Add((byte)ParameterCode.GameLogID,GameLogID);
		
        isReceivePacket = false;
		if( networkPeer.OpCustom((byte)OperationCode.Login_LoginGame, sendParam, true) )
        {
			return true;
        }
            								                       
        return false;
	}

	// 서버 접속(접속후 룸리스트 정보를 받는다)
	private void Recv_Game_LoginGame(OperationResponse operationResponse)
	{
		// ErrorCode.Operation is the success code throughout this class. Any other code sets the
		// notice text and stops. Login_AlreadySameClientLogined is the one failure that still
		// marks login accepted, but without reading channel, ID or rejoin data.
		if(operationResponse.ReturnCode != (short)ErrorCode.Operation)
		{
			ownerManager.noticeMessage = DHLocalization.getString ("msg7");
			
			// 이미접속중인 유저는 바로 받아들인다. 
			if (operationResponse.ReturnCode == (short)ErrorCode.Login_AlreadySameClientLogined)
				ownerManager.CurrentServerMode = DHNetworkManager.ServerMode.GameServer_LoginAccepted;
			
			return;
		}
		
		//상대방이 준 정보에 의해서 채널번호를 변경시켜준다.
		DHNetworkManager.Singleton.ClientData.channel = 
			(int)operationResponse.Parameters[(byte)ParameterCode.Channel];
		// Parameter values are unboxed, so the server must send exactly int for Channel and long
		// for ID; a missing key or a different boxed type throws.
		DHNetworkManager.Singleton.ClientData.UserData.UserID = 
			(long)operationResponse.Parameters[(byte)ParameterCode.ID];

		// IsRejoin arrives as a byte and is cast to DHGlobalData.RejoinState.
		DHGlobalData.Singleton.isRejoining = (DHGlobalData.RejoinState)(byte)operationResponse[(byte)ParameterCode.IsRejoin];


		ownerManager.CurrentServerMode = DHNetworkManager.ServerMode.GameServer_LoginAccepted;

		// Only the main menu acts on a pending rejoin through CheckContinuePlayPrevGame. In any
		// other scene the rejoin flag is cleared so that a stale value cannot trigger a rejoin
		// later.
		if (DHGameManager.Singleton.currScene is DHScene_MainMenu)
		{
			DHScene_MainMenu currScene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
			currScene.CheckContinuePlayPrevGame();
		}
		else
			DHGlobalData.Singleton.isRejoining = DHGlobalData.RejoinState.None;
	}

	/// <summary>
	/// Logging out is a two-step process: this sends the request, and only the server's reply
	/// (Recv_Game_LogOutGame) disconnects. If the reply never arrives, the peer stays open.
	/// </summary>
	public bool Send_Game_LogOutGame()
	{
        if (networkPeer == null)
            return false;

		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		
        isReceivePacket = false;
		return networkPeer.OpCustom((byte)OperationCode.Login_LogOutGame, sendParam, true);
	}

	private void Recv_Game_LogOutGame(OperationResponse operationResponse)
	{
		Disconnect();
	}





	/// <summary>
	/// Needs a live peer. Unlike most senders, it resets isReceivePacket after queuing rather than
	/// before.
	/// </summary>
	public void Send_Game_ChannelList()
	{
		//Dictionary에  SEND
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		
		networkPeer.OpCustom( (byte)OperationCode.Main_ChannelList, sendParam, true);
        isReceivePacket = false;
	}

	private void Recv_Game_ChannelList(OperationResponse operationResponse)
	{
		// Only a successful reply gets past this check; on any error code the channel list request
		// simply ends here.
		if(operationResponse.ReturnCode != (short)ErrorCode.Operation)
		{
			return;
		}
		
		foreach(KeyValuePair<byte, object> pair in (Dictionary<byte, object>)operationResponse.Parameters )
		{
		}
		return;
	}

	public void Send_Game_ChannelMove(int MoveChannelNumber)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, MoveChannelNumber );

		networkPeer.OpCustom( (byte)OperationCode.Main_ChannelMove, sendParam, true );
        isReceivePacket = false;
	}

	private void Recv_Game_ChannelMove(OperationResponse operationResponse)
	{
		// On success the server's channel number replaces the locally stored one.
		if(operationResponse.ReturnCode != (short)ErrorCode.Operation)
		{
			return;
		}
		DHNetworkManager.Singleton.ClientData.channel = 
			(int)operationResponse.Parameters[(byte)ParameterCode.Channel];
	}

	/// <summary>
	/// The server picks the room; the reply, handled in Recv_Game_RoomCreate, carries the room
	/// description.
	/// </summary>
	public bool Send_Game_RoomCreate(int ChannelNumber)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
        isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Main_RoomCreate, sendParam, true);
	}

	/// <summary>
	/// On success the channel is updated and RoomInfo rebuilds currRoom from the Room hashtable.
	/// JoinRoom is raised only if that room was created; an error code changes nothing.
	/// </summary>
	private void Recv_Game_RoomCreate(OperationResponse operationResponse)
	{
		if(operationResponse.ReturnCode != (short)ErrorCode.Operation)
		{
			return;
		}
		DHNetworkManager.Singleton.ClientData.channel = 
			(int)operationResponse.Parameters[(byte)ParameterCode.Channel];
		
		// A missing Room parameter, or one that is not a Hashtable, gives null here, and RoomInfo
		// then returns false.
		Hashtable room = operationResponse.Parameters[(byte)ParameterCode.Room] as Hashtable;
		
		if (RoomInfo(room))
		{
			ownerManager.setEvent(DHNetworkManager.GS_Event.JoinRoom);					
		}
	}

	public bool Send_Game_RoomJoin(int ChannelNumber, int RoomNumber, long UserID, int LogID)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.ID, UserID );
		
        
		// GameLogID is left out when it equals GAMELOG_ID_INVALID, so the server receives no log
		// ID instead of a placeholder value.
		if (LogID != DHGameDataDefine.GAMELOG_ID_INVALID)
		{
			sendParam.Add( (byte)ParameterCode.GameLogID, LogID );
		}

        isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Main_RoomJoin, sendParam, true);
	}

	private void Recv_Game_RoomJoin(OperationResponse operationResponse)
	{
		// On failure only the five listed rejection codes get any handling; any other error code
		// returns silently.
		ErrorCode returnCode = (ErrorCode)operationResponse.ReturnCode;
		if(returnCode != ErrorCode.Operation)
		{
			switch((ErrorCode)operationResponse.ReturnCode)
			{
			// 게임이 Playing 중인 경우 Join 거부.
			case ErrorCode.Login_RoomErrorSessionEnd:
			case ErrorCode.Login_RoomErrorPlaying:
			case ErrorCode.Login_RoomErrorRoomMaxed:
			case ErrorCode.Login_RoomErrorMaintenance:
			case ErrorCode.Login_RoomErrorTeamBlanced:
				{
					// The alert is shown before its main text is chosen; the text is set by one of
					// the two rejoin checks that follow.
					DHUIAlertView alert = DHUIAlertView.GetAlertView();
					if (null != alert)
					{
						alert.SetTitle(DHUIAlertView.TitleType.Notice);
						alert.SetInterfaceType(DHUIAlertView.InputInterfaceType.OneButton);
						alert.SetButtonText(new string[]{DHLocalization.getString("msg1")});
						alert.SetInputBlockingField(true);
						
						alert.SetVisible(true);
						
					}
					// Main text is "msg6" when a rejoin was being attempted and "msg17" otherwise.
					if ( DHGlobalData.Singleton.isRejoining == DHGlobalData.RejoinState.Enable && 
						null != alert )
						alert.SetMainText(DHLocalization.getString("msg6"));

						// For every listed rejection this logs out of the game server and hides
						// the map-select popup. The popup is reached by walking the named child
						// path from the main menu's screen-space UI.
						DHNetworkManager.Singleton.GameServer_Logout();
						DHScene_MainMenu currScene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
						currScene.object_UIScreenSpace.transform.FindChild("Camera").transform.FindChild("Anchor_Center")
							.FindChild("Panel_Main").FindChild("Panel_Play").FindChild("Panel_Popup_GameSelectMap").gameObject.SetActive(false);
					

					if ( DHGlobalData.Singleton.isRejoining != DHGlobalData.RejoinState.Enable &&
						null != alert )
						alert.SetMainText(DHLocalization.getString("msg17"));
					
					// The saved previous-room data is discarded and gameState becomes JoinFailed,
					// so no further rejoin is attempted for that room.
					DHGlobalData.Singleton.DeletePreviousRoomInfo();
					DHGlobalData.Singleton.gameState = DHGlobalData.GameState.JoinFailed;
					
					break;
				}
				
			default:
				break;
			}
			return;
		}
		// The success path matches Recv_Game_RoomCreate: the channel is updated, the room is
		// rebuilt, and JoinRoom is raised.
		DHNetworkManager.Singleton.ClientData.channel = 
			(int)operationResponse.Parameters[(byte)ParameterCode.Channel];
		
		Hashtable room = operationResponse.Parameters[(byte)ParameterCode.Room] as Hashtable;
		
		if (RoomInfo(room))
		{
			ownerManager.setEvent(DHNetworkManager.GS_Event.JoinRoom);					
		}
	}

	/// <summary>
	/// Same parsing as a join, but raises UpdateRoom instead of JoinRoom. RoomInfo replaces
	/// currRoom with a freshly created object, so the user list held by the previous room object is
	/// not carried over.
	/// </summary>
	private void Recv_Game_RoomJoinTeam(OperationResponse operationResponse)
	{
		if(operationResponse.ReturnCode != (short)ErrorCode.Operation)
		{
			return;
		}
		DHNetworkManager.Singleton.ClientData.channel = 
			(int)operationResponse.Parameters[(byte)ParameterCode.Channel];
		
		Hashtable room = operationResponse.Parameters[(byte)ParameterCode.Room] as Hashtable;
		
		if (RoomInfo(room))
		{
			ownerManager.setEvent(DHNetworkManager.GS_Event.UpdateRoom);					
		}
	}

	public bool Send_Game_MatchingAsk(int ChannelNumber, ROOM_WARINFO RoomInfo_WarInfo)
	{
			// Requests channel-level matching. OnOperationResponse has no case for this operation,
			// so progress is reported only through the Game_TeamMatching and Game_MatchingInfo
			// events.
			Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
			sendParam.Add((byte)ParameterCode.Channel, ChannelNumber);
			sendParam.Add((byte)ParameterCode.WarInfo, (byte)RoomInfo_WarInfo);
			isReceivePacket = false;
			return networkPeer.OpCustom( (byte)OperationCode.Main_ChannelMatchingAsk,	sendParam, true);
	}
			
	public bool Send_Game_TeamMatchingAsk(int ChannelNumber, int RoomNumber, ROOM_WARINFO MatchType)
	{
			// The room asks to be matched as a team with the given war type; as with
			// Send_Game_MatchingAsk, results come back as events.
			Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
			sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
			sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
			sendParam.Add( (byte)ParameterCode.WarInfo, MatchType);
			isReceivePacket = false;
			return networkPeer.OpCustom( (byte)OperationCode.Game_TeamMatchingAsk, sendParam, true);
	}

    private void EveCode_Game_TeamMatching(EventData eventData)
    {
        // The channel is updated whether or not a room exists.
        DHNetworkManager.Singleton.ClientData.channel = (int)eventData.Parameters[(byte)ParameterCode.Channel];
        Hashtable room = eventData.Parameters[(byte)ParameterCode.Room] as Hashtable;


        // When a room exists, the room hashtable has to be present and every field has to unbox to
        // the expected type, because each line below casts directly; the only stored change is the
        // room state becoming Matching.
        if (null != DHNetworkManager.Singleton.currRoom)
        {
            int channelNumber   = (int)     room[(byte)ParameterCode.Channel];
            int roomNumber      = (int)     room[(byte)ParameterCode.RoomID]; ;
            string roomName     = room[(byte)ParameterCode.RoomName].ToString();
            ROOM_RULE roomRule = (ROOM_RULE)(byte)room[(byte)ParameterCode.Rule];
            ROOM_WARINFO warInfo = (ROOM_WARINFO)(byte)room[(byte)ParameterCode.WarInfo];
            uint missionID  = (uint)(int)room[(byte)ParameterCode.MissionID];
            int naviCount = (int)room[(byte)ParameterCode.MaxUserCnt];
            bool isUseStructure = (bool)room[(byte)ParameterCode.IsDummy];
            //웹서버에서 가져온 맵데이터 값
            int rndseed = (int)(long)room[(byte)ParameterCode.RandomSeed];
            DHNetworkManager.Singleton.currRoom.state = DHGameRoomData.RoomState.Matching;
        }
    }

    private void EveCode_Game_MatchingInfo(EventData eventData)
    {
        // Every MatchingInfo event is treated as a failed match.
        DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.MatchingFail);
    }

    public bool Send_Game_RoomOpen(int ChannelNumber, int RoomNumber, bool isOpen)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.IsOpen, isOpen );
		// The maximum user count is fixed at 4 for this request.
		sendParam.Add( (byte)ParameterCode.MaxUserCnt, 4 );	// 기본값 4
		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_RoomOpen, sendParam, true);
	}
	
    /// <summary>
    /// Sent under the Game_MapInfo operation. The resulting change reaches clients as a
    /// Game_MapInfo event, handled by EveCode_Game_MapInfo.
    /// </summary>
    public bool Send_Game_SelectMap(int ChannelNumber, int RoomNumber, int map, int userCount)
    {
        Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
        sendParam.Add((byte)ParameterCode.Channel, ChannelNumber);
        sendParam.Add((byte)ParameterCode.RoomID, RoomNumber);
        sendParam.Add((byte)ParameterCode.MissionID, map);
        sendParam.Add((byte)ParameterCode.MaxUserCnt, userCount);
        isReceivePacket = false;
        return networkPeer.OpCustom((byte)OperationCode.Game_MapInfo, sendParam, true);
    }


	/// <summary>
	/// If the room does not exist yet, the event is parked in storedNetworkEventData and false is
	/// returned. Otherwise the mission ID is applied and UpdateRoom is raised. The int is
	/// reinterpreted as uint, so in an unchecked context -1 becomes 4294967295.
	/// </summary>
	private bool EveCode_Game_MapInfo(EventData eventData)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (room == null)
		{
			alreadyPreparedUserList = true;
			storedNetworkEventData = eventData;
			return false;
		}
				
		DHNetworkManager.Singleton.currRoom.missionID = (uint)(int)eventData[(byte)ParameterCode.MissionID];
		DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
		return true;
	}
	
	public bool Send_Game_MaxUserCntFixing(int ChannelNumber, int RoomNumber, int userCount)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.MaxUserCnt, userCount );

		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_ChangeUserCount, sendParam, true);
	}

	/// <summary>
	/// The slot array holds user IDs in slot order and is sent unchanged; the server rebroadcasts
	/// it as a Game_TeamPos event.
	/// </summary>
	public bool Send_Game_TeamPos(int ChannelNumber, int RoomNumber, long[] slot, int map)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		
		sendParam.Add( (byte)ParameterCode.RoomUser, slot );		
		sendParam.Add((byte)ParameterCode.MissionID, map);

		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_TeamPos, sendParam, true);
	}

	/// <summary>
	/// The whole slot array is applied with SwapUser, and TeamChangeDecision is set to
	/// GameServer_TeamChange_Receive, before UpdateRoom is raised. The event is ignored when there
	/// is no room.
	/// </summary>
	private void EveCode_Game_TeamPos(EventData eventData)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (room == null)
		{
			return;
		}

		long[] roomUser = (long[])eventData.Parameters[(byte)ParameterCode.RoomUser];
		
		//팀 바뀔 시 옛팀에 있던 유저가 슬롯을 차지하고 있을 수 있으니 초기화 시켜준 이후에 슬롯위치를 넘겨준다.
		DHNetworkManager.Singleton.currRoom.SwapUser( roomUser );

		// 클라이언트가 받았을때의 배열 Backup을 해줌
		DHNetworkManager.Singleton.TeamChangeDecision = 
			DHNetworkManager.ServerMode.GameServer_TeamChange_Receive;
		
		DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
	}

	/// <summary>
	/// Looks the user up in currRoom and stores hero and skin as uint. HeroSkin is derived from the
	/// skin code through GetLowCode, and UpdateRoom is raised.
	/// </summary>
	private void EveCode_Game_ChangeHero(EventData eventData)
	{
		long findUSN = (long)eventData.Parameters[(byte)ParameterCode.ID];
		int heroCode = (int)eventData.Parameters[(byte)ParameterCode.NaviCode];
		int skinCode = (int)eventData.Parameters[(byte)ParameterCode.SkinCode];
		
		DHUserData user = DHNetworkManager.Singleton.currRoom.FindUser(findUSN);
		user.Hero = (uint)heroCode; 
		user.Skin = (uint)skinCode; 
		user.HeroSkin = (int)DHUniqueCodeInfo.GetLowCode(user.Skin);
		
		DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
	}

	public bool Send_Game_KickOut(int ChannelNumber, int RoomNumber, long userid)
	{
		//Dictionary에  SEND
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.ID, userid );

		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_KickOut, sendParam, true);
	}

	/// <summary>
	/// If the local user is the one kicked, KickOut is raised before currRoom is cleared and a
	/// logout is requested, and the connection closes when the logout reply arrives. Otherwise the
	/// named user is looked up, removed from the room, and the room view refreshes.
	/// </summary>
	private void EveCode_Game_KickOut(EventData eventData)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (room == null)
		{
			return;
		}
		
		long kicked_userid = (long)eventData.Parameters[(byte)ParameterCode.ID];
		if (kicked_userid == DHNetworkManager.Singleton.ClientData.UserData.UserID)
		{
			DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.KickOut);

			DHNetworkManager.Singleton.currRoom = null;
			Send_Game_LogOutGame();
		}
		else
		{
			DHUserData user = DHNetworkManager.Singleton.currRoom.FindUser(kicked_userid);
			DHNetworkManager.Singleton.currRoom.RemoveUser(user);
			DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
		}
	}
	
	public bool Send_Game_InviteFriend(int ChannelNumber, int RoomNumber, long user)
	{
		//Dictionary에  SEND
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.ID, user );
		
		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_InviteFriend, sendParam, true);
	}

	/// <summary>
	/// Guards against sending a leave twice. The state is switched to GamePlayFinished before the
	/// request is queued, so a second call, even in the same frame, returns false. The state stays
	/// changed even if OpCustom fails.
	/// </summary>
	public bool Send_Game_RoomLeave(int ChannelNumber, int RoomNumber)
	{
		if (networkPeer == null)
			return false;
		
		//현재 타입아웃으로 나가질 경우.
		//이미 체크를 통과하였으므로....
		if (DHNetworkManager.Singleton.currRoom == null || 
		    DHNetworkManager.Singleton.currRoom.state  == DHGameRoomData.RoomState.GamePlayFinished)
        {
			return false;
        }


		DHNetworkManager.Singleton.currRoom.state = DHGameRoomData.RoomState.GamePlayFinished;

		//Dictionary에  SEND
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		
		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_RoomLeave, sendParam, true);
	}

	/// <summary>
	/// currRoom is cleared on both paths. An error reply disconnects immediately, while success
	/// sends a logout that disconnects once acknowledged. The Channel and RoomID values must still
	/// be present in a successful reply, because they are unboxed.
	/// </summary>
	private void Recv_Game_RoomLeave(OperationResponse operationResponse)
	{
		if(operationResponse.ReturnCode != (short)ErrorCode.Operation)
		{
 			DHNetworkManager.Singleton.currRoom = null;
			Disconnect();
			
			return;
		}
		
		int Channel = (int)operationResponse.Parameters[(byte)ParameterCode.Channel];
		int Room = (int)operationResponse.Parameters[(byte)ParameterCode.RoomID];
		
		DHNetworkManager.Singleton.currRoom = null;
		
		Send_Game_LogOutGame();
	}

	/// <summary>
	/// RoomMaster is always sent as true, and MaxUserCnt is left out when zero. Badge carries
	/// INSIGNIA_SLOT_COUNT entries read from the local user's insignia slots.
	/// </summary>
	public bool Send_Game_WarReady(int ChannelNumber, int RoomNumber, int MaxUserCnt)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.RoomMaster, true );
		if (MaxUserCnt != 0)
		{
		sendParam.Add( (byte)ParameterCode.MaxUserCnt, MaxUserCnt);
		}
		
		int[] insignia = new int[DHUIEvent_MainMenu.INSIGNIA_SLOT_COUNT];
		for (int i = 0; i < insignia.Length; i++)
		{
			insignia[i] = (int)(DHNetworkManager.Singleton.ClientData.UserData.GetInsignia(i));
		}
		sendParam.Add( (byte)ParameterCode.Badge, insignia);
		
		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_WarReady, sendParam, true); 
	}

	/// <summary>
	/// The sender is marked Ready and receives the insignia values, and the room view refreshes.
	/// Only the room master reads IsAllReady and, when it is true, immediately requests WarStart.
	/// isWarReady is set for every WarReady event, whoever sent it.
	/// </summary>
	private void EveCode_Game_WarReady(EventData eventData)
	{
		if (eventData == null)
		{
			return;
		}
		
		long userid = (long)eventData.Parameters[(byte)ParameterCode.ID];
		DHUserData user = DHNetworkManager.Singleton.currRoom.FindUser(userid);
		
		user.CurrentPlayStatus = DHUserData.PlayStatus.Ready;

		int[] insignia = (int[])eventData.Parameters[(byte)ParameterCode.Badge];
		if (insignia != null)
		{
			for (int i = 0; i < insignia.Length; i++)
			{
				user.SetInsignia(i, (uint)insignia[i]);
			}
		}
		
		DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
		
		// 룸 마스터가 준비되면 게임 시작 메시지를 보낸다.
		if (DHNetworkManager.Singleton.isRoomMaster == true)
		{
			// (MaxUserCnt == StreamUserCnt + 1)이면 곧바로 게임이 시작됨.
			bool isAllReady = (bool)eventData.Parameters[(byte)ParameterCode.IsAllReady];
			if (isAllReady == true)
			{
				Send_Game_WarStart();
			}
		}

		DHGlobalData.Singleton.isWarReady = true;
	}

	/// <summary>
	/// Channel and room numbers come from currRoom, so this needs a current room and a live peer.
	/// </summary>
	public bool Send_Game_WarStart()
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, DHNetworkManager.Singleton.currRoom.ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, DHNetworkManager.Singleton.currRoom.RoomNumber );

		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_WarStart, sendParam, true);
	}

	/// <summary>
	/// The server's game log ID becomes the web server's gameID string, the room moves to Loading,
	/// and StartGame is raised. The rest builds the PreviousRoomInfo snapshot used to rejoin this
	/// match after a disconnect.
	/// </summary>
	private void EveCode_Game_WarStart(EventData eventData)
	{
		int logId = (int)eventData.Parameters[(byte)ParameterCode.GameLogID];
		DHNetworkManager.Singleton.webServer.gameID = logId.ToString();

		DHNetworkManager.Singleton.currRoom.state = DHGameRoomData.RoomState.Loading;
		DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.StartGame);
		

		DHGlobalData.PreviousRoomInfo prevRoom = new DHGlobalData.PreviousRoomInfo();

		prevRoom.lastPlayAccount = DHMyInfoManager.Singleton.userAccount;
		prevRoom.serverAddress = DHNetworkManager.Singleton.adress_GameServer;
		prevRoom.channelNumber = DHNetworkManager.Singleton.currRoom.ChannelNumber;
		prevRoom.roomNumber = DHNetworkManager.Singleton.currRoom.RoomNumber;
		prevRoom.roomMasterUSN = DHNetworkManager.Singleton.currRoom.roomMaster;
		prevRoom.logID = logId;
		
		prevRoom.selectedMyHero = DHNetworkManager.Singleton.ClientData.UserData.Hero;  
		prevRoom.selectedMySkin = DHNetworkManager.Singleton.ClientData.UserData.Skin;
		
		// 전투 중 끊겼다가 다시 들어왔을 때 해당 값이 초기화되는 문제 때문에 저장해 둔다.
		PlayerPrefs.SetInt("Spell1", (int)DHMyInfoManager.Singleton.scrollInfo.scroll1);
		PlayerPrefs.SetInt("Spell2", (int)DHMyInfoManager.Singleton.scrollInfo.scroll2);
		
		int maxUserCount = DHNetworkManager.Singleton.currRoom.MaxUserCount;
		// The array is sized by the room's MaxUserCount and indexed by slot; empty slots keep
		// their default entries. For example, with four slots and users only in slots 0 and 2,
		// entries 1 and 3 stay default.
		prevRoom.allPlayersHero = new DHGlobalData.PreviousRoomInfo.ClientData[maxUserCount];

		for (int i = 0; i < maxUserCount; i++)
		{
			DHUserData user = DHNetworkManager.Singleton.currRoom.GetUser(i);

			if (user == null)
			{
				continue;
			}

			prevRoom.allPlayersHero[i].clientLevel = user.Level;
			prevRoom.allPlayersHero[i].nickname = user.Nickname;
			prevRoom.allPlayersHero[i].selectedHero = user.Hero;
			prevRoom.allPlayersHero[i].selectedSkin = user.Skin;
		}
		
		DHGlobalData.Singleton.SavePreviousRoomInfo(prevRoom);
	}

	

	/// <summary>
	/// Reports this client's map loading progress as a byte percentage.
	/// </summary>
	public bool Send_Game_Loading(int ChannelNumber, int RoomNumber, byte LoadingPercent)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.LoadPercent, LoadingPercent );

		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_Loading, sendParam, true);
	}

	private void EveCode_Game_Loading(EventData eventData)
	{
		if (eventData == null)
		{
			return;
		}

		long userid = (long)eventData.Parameters[(byte)ParameterCode.ID];
		byte percent = (byte)eventData.Parameters[(byte)ParameterCode.LoadPercent];

		// A user ID of -1 means every client has finished loading. The first four slots are then
		// marked GamePlay, the room enters GamePlay, and StartTurn begins the match. Any other ID
		// marks just that user as playing, if found.
		if (userid == -1)
		{
			for (int i = 0; i < 4; i++)
			{
				DHUserData user = DHNetworkManager.Singleton.currRoom.GetUser(i);

				if (user == null)
				{
					continue;
				}

				user.CurrentPlayStatus = DHUserData.PlayStatus.GamePlay;
			}

			DHNetworkManager.Singleton.currRoom.state = DHGameRoomData.RoomState.GamePlay;
			DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.StartTurn);	// 맵 읽기 100% 되면, 게임 시작
		}
		else
		{
			DHUserData user = DHNetworkManager.Singleton.currRoom.FindUser(userid);

			if (user != null)
			{
				user.CurrentPlayStatus = DHUserData.PlayStatus.GamePlay;
			}
		}
	}

	private void EveCode_Game_GameStart(EventData eventData)
	{
	}



	/// <summary>
	/// HashString is added only when data is given, so a null payload is sent with no HashString
	/// key at all.
	/// </summary>
	public bool Send_Game_MasterRelay(int ChannelNumber, int RoomNumber, byte UserCode, Hashtable HashData)
	{
        if (networkPeer == null)
            return false;

		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.UserCode, UserCode );
		if (HashData != null)
		{
			sendParam.Add( (byte)ParameterCode.HashString, HashData );
		}
		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_MasterRelay, sendParam, true);
	}

	private void EveCode_Game_MasterRelay(EventData eventData)
	{
		// Turn and ID are unboxed before the state check, so both must be present even for relays
		// that are then ignored.
		int		turn      = (int)eventData.Parameters[(byte)ParameterCode.Order];
		long	toUserID = (long)eventData.Parameters[(byte)ParameterCode.ID];

		if (DHGlobalData.Singleton.gameState != DHGlobalData.GameState.GamePlaying)
        {
			return;
        }

		// Outside GamePlaying relays are dropped. An ID of -1 only confirms the given turn to
		// DHSlaveTurnClient; any other ID carries that turn's event hashtable.
		if (toUserID == -1)	// 턴 확인 메시지이면,
		{
			DHSlaveTurnClient.Singleton.ConfirmTurn(turn);
		}
		else
		{
			Hashtable turnEvent = (Hashtable)eventData.Parameters[((byte)ParameterCode.HashString)];
			DHSlaveTurnClient.Singleton.OnTurnEvent(turn, turnEvent);
		}
	}
	




	/// <summary>
	/// Sent under the Match_Result operation code.
	/// </summary>
	public bool Send_Game_Result(int ChannelNumber, int RoomNumber)
	{
        if ( networkPeer == null )
            return false;

		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );

        isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Match_Result, sendParam, true);
	}

	private void EveCode_Game_Result(EventData eventData)
	{
	}

	/// <summary>
	/// Relays a client-to-client message through the server. Cache is always sent as 0, and
	/// ReceiverGroup is passed through unchanged. Receivers see it in OnEvent as a code below 100.
	/// </summary>
	public bool Send_Game_RaiseEvent(int ChannelNumber, int RoomNumber, byte code, Hashtable data, byte ReceiverGroup)
	{
        if (networkPeer == null)
            return false;

		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		
		sendParam.Add( (byte)ParameterCode.UserCode, code );
		
		if (data != null)
		{
			sendParam.Add( (byte)ParameterCode.HashString, data );	
		}

		sendParam.Add( (byte)ParameterCode.ReceiverGroup, ReceiverGroup );
		sendParam.Add( (byte)ParameterCode.Cache, (byte)0 );	// 일단 넣지 말자
		
        isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_RaiseEvent, sendParam, true);
	}

	/// <summary>
	/// Uses the same operation as Send_Game_RaiseEvent; the only added parameter is the target
	/// user's ID.
	/// </summary>
	public bool Send_Game_RaiseEventToSpecificUser(int ChannelNumber, 
	                                               int RoomNumber, 
	                                               long USN, 
	                                               byte code, 
	                                               Hashtable data, 
	                                               byte ReceiverGroup)
	{
        if (networkPeer == null)
            return false;

		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		
		sendParam.Add( (byte)ParameterCode.UserCode, code );
		sendParam.Add( (byte)ParameterCode.ID, USN );

		if (data != null)
		{
		sendParam.Add( (byte)ParameterCode.HashString, data );	
		}
		sendParam.Add( (byte)ParameterCode.ReceiverGroup, ReceiverGroup );
		sendParam.Add( (byte)ParameterCode.Cache, (byte)0 );	// 일단 넣지 말자
		
		isReceivePacket = false;	
		return networkPeer.OpCustom( (byte)OperationCode.Game_RaiseEvent, sendParam, true);
	}

	/// <summary>
	/// Gameplay relays go to the registered client-to-client handler; with none registered they are
	/// discarded.
	/// </summary>
	private void EveCode_Game_RaiseEvent(EventData eventData)
	{
		if (eventGamePlay != null)
        {
			eventGamePlay.RaiseEvent(eventData);
        }
	}

    public bool Send_Game_UserList(int ChannelNumber, int RoomNumber)
    {
        Debug.Log("**SendGameUserList ChannelNumber=" + ChannelNumber + " RoomNumber=" + RoomNumber);

        Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
        sendParam.Add((byte)ParameterCode.Channel, ChannelNumber);
        sendParam.Add((byte)ParameterCode.RoomID, RoomNumber);

        isReceivePacket = false;
        return networkPeer.OpCustom((byte)OperationCode.Game_UserList, sendParam, true);
    }

	// 게스트를 초대한다.
	public bool Send_Game_InvitationAsk(int ChannelNumber, int RoomNumber, long guestUSN)
	{
		// Queues an invitation for the given guest to this room.
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.ID, guestUSN );
		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Channel_InvitationAsk, sendParam, true);
	}

	/// <summary>
	/// An invitation is stored in Invitation_List keyed by the room master's ID, so a newer
	/// invitation from the same master replaces the older one. The nickname is filled only when the
	/// master is in Friend_List. The prompt is shown only when the main menu is the current scene.
	/// </summary>
	private void EveCode_InvitationAsk(EventData eventData)
	{
		if (eventData == null)
		{
			return;
		}

		foreach(KeyValuePair<byte, object> pair in eventData.Parameters)
		{
		}

		// a friend's invitation to his room: kept, and asked in the main menu
		DHInvitationData invitation = new DHInvitationData();
		invitation.roomNumber = (int)eventData.Parameters[(byte)ParameterCode.RoomID];
		invitation.roomMasterUSN = (long)eventData.Parameters[(byte)ParameterCode.ID];
		DHFriend_Data friend;
		if (ownerManager.ClientData.Friend_List.TryGetValue(invitation.roomMasterUSN, out friend))
			invitation.nickname = friend.nickname;
		ownerManager.ClientData.Invitation_List[invitation.roomMasterUSN] = invitation;

		DHScene_MainMenu menu = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null != menu)
			menu.InvitationAccept(invitation);
	}

	//채널에서 게임시작시에 보낼 유아이 정보(네비와 휘장만 보내기때문에 슬롯정보를 슬롯에 보낼 필요가 없음)
	// 보낼때
	public bool Send_Game_Common_SlotInfo(int ChannelNumber, long USN, int heroCode)
	{
		// Unlike most game operations this carries no RoomID, only channel, user ID and hero code.
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.ID, USN );
		sendParam.Add( (byte)ParameterCode.NaviCode, heroCode);
		

		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_Common_SlotInfo, sendParam, true);
	}

	// 변경시
	public bool Send_Game_ChangeHero(int ChannelNumber, int RoomNumber, int heroCode)
	{
		// The skin sent is whatever DHMyInfoManager currently has selected, not a parameter of
		// this call.
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.NaviCode, heroCode);
		sendParam.Add( (byte)ParameterCode.SkinCode, (int)DHMyInfoManager.Singleton.SelectHeroSkinItem);

		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.Game_ChangeHero, sendParam, true);
	}

	/// <summary>
	/// Converts a scroll number to a single-bit value. Inputs 1 to 8 map to 2 raised to the power n
	/// minus 1, for example 3 to 4, 5 to 16 and 8 to 128. Zero and any other value map to 0.
	/// </summary>
	private int Send_SpellItem_CodeChange(int Spell)
	{
		int Change_Spell = 0;
		switch(Spell)
		{
		case 0:
		{
			Change_Spell = 0;
			break;
		}
		case 5:
		{
			Change_Spell = 16;
			break;
		}
		case 3:
		{
			Change_Spell = 4;
			break;
		}
		case 4:
		{
			Change_Spell = 8;
			break;
		}
		case 8:
		{
			Change_Spell = 128;
			break;
		}
		case 7:
		{
			Change_Spell = 64;
			break;
		}
		case 6:
		{
			Change_Spell = 32;
			break;
		}
		case 2:
		{
			Change_Spell = 2;
			break;
		}
		case 1:
		{
			Change_Spell = 1;
			break;
		}
		}
		return Change_Spell;
	}

	public bool Send_Game_SpellItem(int ChannelNumber, int RoomNumber)
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );

		// Both selected scrolls are converted through Send_SpellItem_CodeChange and combined by
		// MakeSellItemCode into one int. isReceivePacket is not touched by this send.
		int Item_Code = BattleFieldCommon.Item.SpellItem.MakeSellItemCode(Send_SpellItem_CodeChange((int)(DHMyInfoManager.Singleton.scrollInfo.scroll1)), Send_SpellItem_CodeChange((int)(DHMyInfoManager.Singleton.scrollInfo.scroll2)));
		sendParam.Add( (byte)ParameterCode.SpellItem, Item_Code);

		return networkPeer.OpCustom( (byte)OperationCode.Game_Spell_Item, sendParam, true); 
	}

	private void EveCode_Game_ChangeBoost(EventData eventData)
	{
		long findUSN = (long)eventData.Parameters[(byte)ParameterCode.ID];
		int boostCode = (int)eventData.Parameters[(byte)ParameterCode.SpellItem];

		DHUserData user = DHNetworkManager.Singleton.currRoom.FindUser(findUSN);
		user.Boost = (uint)boostCode;

		DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
	}

	//30초마다 보내는 하트비트
	//유저별로 판단 - 로비, 위저드UI, 인풋중이면 정해진 시간-1, 나머지는 2초마다 보낸다.
	public bool Send_Common_HeartBeat()
	{
		//Dictionary에  SEND
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		
		// Sends an empty HeartBeat operation. Nothing in this class calls it, so its timing is up
		// to the caller.
		isReceivePacket = false;
		return networkPeer.OpCustom( (byte)OperationCode.HeartBeat, sendParam, true);
	}

	//터치입력용 핑
	public bool Send_Game_Ping()
	{	
		//Dictionary에  SEND
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		
		isReceivePacket = false;
		// The send time is taken from Time.fixedTime so that Recv_Game_PingForm can subtract it;
		// the ping itself carries no parameters.
		pingCheckTime = Time.fixedTime;
		return networkPeer.OpCustom( (byte)OperationCode.Common_Ping, null, true);
	}

	private void Recv_Game_Ping(OperationResponse operationResponse)
	{
		// Delay in milliseconds. For example, a ping sent at fixedTime 10.00 and answered at 10.12
		// gives 120. fixedTime moves in fixed-timestep increments, so the result is only as fine
		// as that step.
		int delay = (int)((Time.fixedTime - pingCheckTime) * 1000f);
		// The counter is reset before the guards below, so pings keep cycling even when nobody is
		// notified of the result.
		pingInterval = 0.0f;
		
		if (eventGamePlay == null)
        {
			return;
        }
		
		if (DHGlobalData.Singleton.gameState == DHGlobalData.GameState.Null)
        {
			return;
        }
		
		if (DHNetworkManager.Singleton.currRoom == null)
        {
			return;
        }
		
		if (DHNetworkManager.Singleton.ClientData == null)
        {
			return;
        }

		eventGamePlay.Notify_Ping(delay);
	}


	/// <summary>
	/// Returns true without sending once the game is no longer GamePlaying, and false without
	/// sending when there is no room. Otherwise the turn from which restoring starts is sent as
	/// Order.
	/// </summary>
	public bool Send_Game_StorageMsg(int RestoreStartTurn)
	{
		if (DHGlobalData.Singleton.gameState != DHGlobalData.GameState.GamePlaying)	// 게임이 끝났으면
        {
			return true;	// no_more_operation
        }
		
		if (DHNetworkManager.Singleton.currRoom == null)
        {
			return false;
        }
		
		// restoreStartTurn을 보낸다. 복구하고 있는 사람은 무조건 1턴부터 확인하는데, 복구 도중 턴이 증가하는 문제가 있었음.
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, DHNetworkManager.Singleton.currRoom.ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, DHNetworkManager.Singleton.currRoom.RoomNumber );
		sendParam.Add( (byte)ParameterCode.Order, RestoreStartTurn );

		return networkPeer.OpCustom( (byte)OperationCode.Game_StorageMsg, sendParam, true);
	}

	/// <summary>
	/// The local user's insignia are sent in the same form as in Send_Game_WarReady; needs a
	/// current room.
	/// </summary>
	public bool Send_Game_Sync_Slot()
	{
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, DHNetworkManager.Singleton.currRoom.ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, DHNetworkManager.Singleton.currRoom.RoomNumber );

		int[] insignia = new int[DHUIEvent_MainMenu.INSIGNIA_SLOT_COUNT];
		for (int i = 0; i < insignia.Length; i++)
		{
			insignia[i] = (int)(DHNetworkManager.Singleton.ClientData.UserData.GetInsignia(i));
		}
		sendParam.Add( (byte)ParameterCode.Badge, insignia);
		
		return networkPeer.OpCustom( (byte)OperationCode.Game_Sync_Slot, sendParam, true); 
	}

	private void Recv_Game_Sync_Slot(OperationResponse operationResponse)
	{
	}
//---------------------------------------------------------------------------------------
	private void EveCode_Game_GiveUp_Vote(EventData eventData)
	{			
		// An ID of -1 carries the vote result; any other ID is a single vote. isAgree is read from
		// the IsSurrender parameter and isSurrender from GiveUpValue.
		long userid=	(long)eventData.Parameters[(byte)ParameterCode.ID];		// Vote를 한사람이	-1이면 결과
		bool isSurrender = 	(bool)eventData.Parameters[(byte)ParameterCode.GiveUpValue];
		bool isAgree = (bool)eventData.Parameters[(byte)ParameterCode.IsSurrender];

		//기권결과 정보가 넘어오면 -1을 세팅
		if( userid == -1 )	// 결과
		{
			// For a result the vote panel closes. An agreed result plays the surrender ending as a
			// coroutine, with Demonicia when isSurrender is true and Ataracia otherwise. A
			// rejected result only closes the panel.
			DHUIPanel_RetireVote.singleton.HideRetireVote();

			if(isAgree)
			{				
				if (isSurrender)
				{
					//현재 이 메서드가 Update문 안에서 Invoke되고 있으며, 해당 이벤트를 지연시키지 않고 진행시 게임 종료 멘트가 시전한 병사/고용병 멘트에 가려지는 문제 발생. 일정 시간 지연 조건 필요.
					DHCoroutineManager.PlayCoroutine(DHGameWorldEvent.OnGameCompletedResult_Surrendered(DHGameDataDefine.Force.Demonicia));
				}
				else
				{
					DHCoroutineManager.PlayCoroutine(DHGameWorldEvent.OnGameCompletedResult_Surrendered(DHGameDataDefine.Force.Ataracia));
				}
			}
		}
		else
		{
			// A single vote adds one tally to the panel, agree or not.
			DHUIPanel_RetireVote.singleton.AddVote(isAgree);
		}
	}
	
	public bool Send_GiveUp_Vote(int ChannelNumber, 
	                             int RoomNumber, 
	                             long USN, 
	                             bool GiveUpValue)
	{	
        if ( networkPeer == null )
            return false;

		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte) ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte) ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte) ParameterCode.ID, USN );
		sendParam.Add( (byte) ParameterCode.IsSurrender, GiveUpValue );
		
        isReceivePacket = false;
		// Hides the local vote buttons as soon as the vote is queued, so the player cannot vote
		// again from this panel.
		DHUIPanel_RetireVote.singleton.SetButtonVisual(false);
		return networkPeer.OpCustom( (byte)OperationCode.Game_GiveUp_Vote, sendParam, true);
	}
	
	private void Recv_Game_GiveUp_Vote(OperationResponse operationResponse)
	{
        // Every listed error code, and any other, ends with no action beyond returning.
        if(operationResponse.ReturnCode != (short)ErrorCode.Operation)
        {
			//기권 투표 오류값을 얻어 왔을 때 처리
			switch(operationResponse.ReturnCode)
			{
                case (short)ErrorCode.GiveUp_Vote_Block:             //이미 투표된 long형값을 받았을때 
                {
					break;
                }
				case (short)ErrorCode.GiveUp_Vote_NotExist:		//존재하지 않는 ChannelNumber와 RoomNumber
				{
					break;
				}
				case (short)ErrorCode.GiveUp_Vote_NotUserID:	//잘못된 유저 번호
				{
					break;
				}
				case (short)ErrorCode.GiveUp_Vote_Not_NotReady: //이쪽의 경우는 일어날 일이 없을 것임 
				{
					break;
				}
				default:
				{
					break;
				}
			}
			return;
		}	
	}
//-----------------
	private void EveCode_Game_GiveUp_Ask(EventData eventData)
	{
		// The voter count is set to the room's MaxTeamUserCount. The user who started the vote is
		// counted as agreeing through ExpressMyVoteOpinion and gets no buttons. Everyone else gets
		// buttons, and then the panel opens for all.
		long userid=	(long)	eventData.Parameters[(byte)ParameterCode.ID];		// Vote를 한사람이	-1이면 결과
		bool isSurrender = 	(bool)	eventData.Parameters[(byte)ParameterCode.GiveUpValue];

		// 기권 투표 인원 세팅
		DHUIPanel_RetireVote.singleton.SetVoterCount(DHNetworkManager.Singleton.currRoom.MaxTeamUserCount);
		
		
		// 처음 유저가 기권 생각을 했을 때. 
		if( userid == DHNetworkManager.Singleton.ClientData.UserData.UserID )
		{
			DHNetworkManager.Singleton.ExpressMyVoteOpinion(true);//내가 항목했다고 알림
			
			DHUIPanel_RetireVote.singleton.SetButtonVisual(false);//내 버튼은 없앰
		}
		else
		{
			DHUIPanel_RetireVote.singleton.SetButtonVisual(true);
		}
		
		DHUIPanel_RetireVote.singleton.ShowRetireVote();
	}
	
	public bool Send_GiveUp_Ask(int ChannelNumber, 
	                            int RoomNumber, 
	                            long USN)
	{ 
		// Starts a surrender vote for the given user; the server answers with a Game_GiveUp_Ask
		// event or an error reply.
		if ( networkPeer == null )
			return false;
		
		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte)ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte)ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte)ParameterCode.ID, USN );
		
		
		isReceivePacket = true;
		return networkPeer.OpCustom( (byte)OperationCode.Game_GiveUp_Ask, sendParam, true);
	}
	
	private void Recv_Game_GiveUp_Ask(OperationResponse operationResponse)
	{
		// Only GiveUp_NotExist and GiveUp_Not_NotReady produce a visible message, through the
		// gameplay scene's message view. The other error codes are ignored.
		if(operationResponse.ReturnCode != (short)ErrorCode.Operation)
		{
			//기권 투표 오류값을 얻어 왔을 때 처리
			DHScene_GamePlay currentScene = DHGameManager.Singleton.currScene as DHScene_GamePlay;
			
			switch(operationResponse.ReturnCode)
			{
			case (short)ErrorCode.GiveUp_NotExist:		//존재하지 않는 ChannelNumber와 RoomNumber
			{
				currentScene.uiEvent.playMessageView.PlayMessage(9100016);
				break;
			}
			case (short)ErrorCode.GiveUp_Ask_Block:		//Ask가 블록된 상태에서 Ask가 도착했을 경우
			{
				break;
			}
			case (short)ErrorCode.GiveUp_Not_NotReady:	//가이벽이 파괴되지 않은 상태에서 Ask를 보냈을 경우
			{
				currentScene.uiEvent.playMessageView.PlayMessage(9100017);
				break;
			}
			case (short)ErrorCode.GiveUp_UserID_IncorrectUSN:	//받은 유저 ID가 틀린 경우. 자신의 USN이 아닐 경우
			{
				break;
			}
			case (short)ErrorCode.GiveUp_NoMaster:			//받은 유저 ID가 자신의 USN이 아닐경우 방장
			{
				break;
			}
			default:
			{
				break;
			}
			}
			return;
		}
	}
//-----------------

	public bool Send_Game_Pause(int ChannelNumber, int RoomNumber, bool PauseValue)
	{
        // Like Send_GiveUp_Vote, this hides the retire-vote buttons as part of sending.
        if ( networkPeer == null )
            return false;

		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte) ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte) ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte) ParameterCode.GameStatus, PauseValue );
		
        isReceivePacket = false;
		DHUIPanel_RetireVote.singleton.SetButtonVisual(false);
		return networkPeer.OpCustom( (byte)OperationCode.Game_Pause, sendParam, true);
	}

	private void EveCode_Game_Pause(EventData eventData)
	{
		// ID arrives here as an array whose first element is the requester and second the recovery
		// data provider; the random seed is always unboxed, even for statuses that do not use it.
		byte GameStatus = (byte)eventData.Parameters[(byte)ParameterCode.GameStatus];
		long[] targetID = (long[])eventData.Parameters[(byte)ParameterCode.ID];
		long randomSeed = (long)eventData.Parameters[(byte)ParameterCode.RandomSeed];

		switch(GameStatus)
		{
			// End resumes play with a new seed, Continue enters the waiting state, RequestAgain
			// asks the provider for recovery data again, and FailedRecovery leaves the room.
			case (byte)PauseValue.End:
			{
				EventGamePause_Restart(randomSeed);
				break;
			}
			case (byte)PauseValue.Continue:
			{
				EventGamePause_Pause(targetID[0], targetID[1]);
				
				break;
			}
			case (byte)PauseValue.RequestAgain:
			{
				EventGamePause_RequestAgain(targetID[0], targetID[1]);
				break;
			}
			case (byte)PauseValue.FailedRecovery:
			{
				EventGamePause_FailedRecovery();
				
				break;
			}
		}
	}


	// 게임 재시작
	private void EventGamePause_Restart(long RandomSeed)
	{
		DHGlobalData.Singleton.recoverPrevGameState = DHGlobalData.RecoverPrevGameState.None;
		
		// This class is not a MonoBehaviour, so the coroutine is hosted on DHGameManager.
		DHGameManager.Singleton.StartCoroutine(GamePlayEvent_GamePause_Restart(RandomSeed));
	}

	// 게임 대기 상태로 진입
	private void EventGamePause_Pause(long Requester, long RecoveryDataProvider)
	{  
        // The provider ID is stored before the wait screen is shown, so later recovery steps know
        // whom to ask.
        DHGlobalData.Singleton.recoverPrevGameState = DHGlobalData.RecoverPrevGameState.PauseGameTurn;
		DHGlobalData.Singleton.snapShotProviderID = RecoveryDataProvider;

		DHUserData FindUser = DHNetworkManager.Singleton.currRoom.FindUser(Requester);

		DHGameManager.Singleton.StartCoroutine(GamePlayEvent_GamePause_Pause(FindUser));
	}

	// 게임을 복구하려는 클라이언트에게 데이터 갱신 요청 
	private void EventGamePause_RequestAgain(long Requester, long RecoveryDataProvider)
	{
		DHGlobalData.Singleton.snapShotProviderID = RecoveryDataProvider;

		// Sends the local user ID directly to the recovery data provider with
		// SC_RequestRecoveryData; the state moves to RequestRecoverGameData only after the request
		// is issued.
		Hashtable message = new Hashtable(); 
		message.Add((int)Code.UserID, DHNetworkManager.Singleton.ClientData.UserData.UserID);

		DHNetworkManager.Singleton.Game_RaiseEventToSpecificUser((byte)DHSlaveTurnClient.SlaveCode.SC_RequestRecoveryData, RecoveryDataProvider, message, (byte)DHNetworkEvent.PhotonReceiverGroup.SpecificUser);
		DHGlobalData.Singleton.recoverPrevGameState = DHGlobalData.RecoverPrevGameState.RequestRecoverGameData;
	}

	// 게임 강제 종료
	private void EventGamePause_FailedRecovery()
	{
		// Leaves the room and records FailedRecoverGameData as the recovery outcome.
		DHNetworkManager.Singleton.ExitRoom();
		
		DHGlobalData.Singleton.recoverPrevGameState = DHGlobalData.RecoverPrevGameState.FailedRecoverGameData;
	}

	/// <summary>
	/// Waits frame by frame until the gameplay scene exists before applying the seed, then waits
	/// for its UI before unblocking touch and clearing the notice. The long seed is narrowed to
	/// int, keeping the low 32 bits.
	/// </summary>
	private IEnumerator GamePlayEvent_GamePause_Restart(long RandomSeed)
	{
		while (DHScene_GamePlay.Singleton == null)
        {
			yield return null;
        }
		
		DHScene_GamePlay.Singleton.GameResumedWithNewRandomSeed((int)RandomSeed);

		while (DHScene_GamePlay.Singleton.uiEvent == null)
        {
			yield return null;
        }
		
		DHScene_GamePlay.Singleton.uiEvent.SetBlockingTouch(false);
		DHScene_GamePlay.Singleton.uiEvent.playMessageView.SetNoticeScreen(string.Empty);

	}

	/// <summary>
	/// Waits for the gameplay scene and its UI, and stops if the requester is unknown. It then
	/// blocks touch and shows "play12" with the requester's nickname for 5 seconds. Unless a rejoin
	/// is starting, it also shows the "play14" notice.
	/// </summary>
	private IEnumerator GamePlayEvent_GamePause_Pause(DHUserData FindUser)
	{
		while (DHScene_GamePlay.Singleton == null)
        {
			yield return null;
        }
		
		while (DHScene_GamePlay.Singleton.uiEvent == null)
        {
			yield return null;
        }
		
		if (FindUser == null)
        {
			yield break;
        }
		
		DHScene_GamePlay.Singleton.uiEvent.SetBlockingTouch(true);

		string NoticeText = DHLocalization.getString("play12");
		NoticeText = string.Format(NoticeText, FindUser.Nickname);
		DHScene_GamePlay.Singleton.uiEvent.playMessageView.SetTextOnScreen(NoticeText, 5f);

		if (DHGlobalData.Singleton.gameState != DHGlobalData.GameState.RejoinStart)
		{
			NoticeText = string.Format(DHLocalization.getString("play14"));
			DHScene_GamePlay.Singleton.uiEvent.playMessageView.SetNoticeScreen(NoticeText);
		}
	}
	
	
	public bool Send_Sync_Check(int ChannelNumber, int RoomNumber, long USN, int TurnNumber, float TotalHPSum, float TotalPosSum)
	{
        if ( networkPeer == null )
            return false;

		// Parameter 로 전송하는 float 변수는 '소수점 둘째자리 수까지만 인정'이다.
		// 따라서 만들어진 서명에 100을 곱하여 Parameter로 전송한다. 그 반대로 받는다. 참고로 서버에서는 이 값을 long 형으로 처리한다.
		long sendTotalHPSum =   (long)(TotalHPSum * 100f);
		long sendTotalPosSum =  (long)(TotalPosSum * 100f);
		

		Dictionary<byte, object> sendParam = new Dictionary<byte, object>();
		sendParam.Add( (byte) ParameterCode.Channel, ChannelNumber );
		sendParam.Add( (byte) ParameterCode.RoomID, RoomNumber );
		sendParam.Add( (byte) ParameterCode.ID, USN );
		sendParam.Add( (byte) ParameterCode.Order, TurnNumber );
		sendParam.Add( (byte) ParameterCode.TotalHPSum, sendTotalHPSum );
		sendParam.Add( (byte) ParameterCode.TotalPosSum, sendTotalPosSum );
		
        isReceivePacket = false;
		
		return networkPeer.OpCustom( (byte)OperationCode.Game_Sync_Check, sendParam, true);
	}

	/// <summary>
	/// This event reports a sync mismatch for a turn. The mismatch is shown on the SyncIndicator
	/// object when one exists, and the room is flagged as out of sync in every case.
	/// </summary>
	private void EveCode_Game_Sync_Check(EventData eventData)
	{
		int turnNumber = (int)eventData.Parameters[(byte)ParameterCode.Order];
		byte sync = (byte)eventData.Parameters[(byte)ParameterCode.SyncCheck];

		GameObject syncIndicator = GameObject.Find("SyncIndicator");
		if (syncIndicator != null) 
		{
			DHSyncTestShower _syncTestShower = syncIndicator.transform.GetComponent< DHSyncTestShower>();
			_syncTestShower.SetToWrong(turnNumber, sync);
		}
		
		DHNetworkManager.Singleton.currRoom.sync = false;
	}

	// 게임 시작 전 방의 유저 리스트를 받는다.
	private void EveCode_RoomUserList(EventData eventData)
	{
		// Holds the full pre-game user list. If the room object is not ready yet, the event is
		// stored for later handling instead of being lost.
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;

		//받은메시지를 아직 로직에서 활성화 시키지 못했을 경우 처리.
		//임시저장용 변수에 쓰레기 값을 반환하여 Null처리에 대한 문제를 넘긴다.
		if (room == null)
		{
			alreadyPreparedUserList = true;
			this.storedNetworkEventData = eventData;
			return;
		}

		Hashtable receiveUserList = eventData.Parameters[(byte)ParameterCode.RoomUserList] as Hashtable;

		if (receiveUserList == null)
        {
			return;
        }

		long clientUserID = DHNetworkManager.Singleton.ClientData.UserData.UserID;

		// RejoinState.Disable means the rejoin is refused. The player sees the "msg6" alert,
		// gameState becomes JoinFailed, the rejoin flag is cleared, and the room is exited without
		// reading the list.
		if ( DHGlobalData.Singleton.isRejoining == DHGlobalData.RejoinState.Disable )
		{
			DHUIAlertView UIAlert = DHUIAlertView.GetAlertView();
			if ( UIAlert != null )
			{
				UIAlert.SetTitle(DHUIAlertView.TitleType.Notice);
				UIAlert.SetMainText(DHLocalization.getString("msg6"));
				UIAlert.SetInterfaceType(DHUIAlertView.InputInterfaceType.OneButton);
				UIAlert.SetButtonText(new string[]{DHLocalization.getString("msg1")});
				UIAlert.SetInputBlockingField(true);
				UIAlert.SetVisible(true);
			}

			DHGlobalData.Singleton.gameState = DHGlobalData.GameState.JoinFailed;
			DHGlobalData.Singleton.isRejoining = DHGlobalData.RejoinState.None;
			ownerManager.setEvent(DHNetworkManager.GS_Event.ExitRoom);
			return;
		}

		// Entries whose value is not a Hashtable are empty slots and are skipped. Each remaining
		// entry has to carry every field unboxed below.
		foreach (DictionaryEntry kv in receiveUserList)
		{
			//방에 존재하는 인원들끼리만 처리하면 됨. (skip empty user)
			Hashtable userData = kv.Value as Hashtable;

			if (userData == null)
            {
				continue;
            }

			long UserID = (long)userData[(byte)ParameterCode.ID];
			string Nickname = (string)userData[(byte)ParameterCode.UserKey];
			sbyte UserLevel = (sbyte)(int)userData[(byte)ParameterCode.Level];
			uint SelectedHero = (uint)(int)userData[(byte)ParameterCode.NaviCode];
			int slot_num = (int)userData[(byte)ParameterCode.RoomUser];
			int TotalWinCount = (int)userData[(byte)ParameterCode.WinCount];
			int TotalLoseCount = (int)userData[(byte)ParameterCode.LoseCount];
			int HaveScrollData = (int)userData[(byte)ParameterCode.SpellItem];

			int skinCode = (int)userData[(byte)ParameterCode.SkinCode];

			bool bCheckInOut = (bool)eventData.Parameters[(byte)ParameterCode.IsCheckInOut];

			DHUserData someone = room.FindUser(UserID);
			
			// 자신의 백업 네비번호를 넣어줌
			DHNetworkManager.Singleton.ClientData.UserData.Backup_heroCode = DHNetworkManager.Singleton.ClientData.UserData.Hero;


			// Only users not already in the room are added; existing entries keep their earlier
			// data. Server slot numbers start at 1, so slot 1 becomes index 0, and new users start
			// as Invited.
			if (someone == null)
			{
				someone = DHClientData.GenerateUserData(UserID, Nickname);
				someone.Level = UserLevel;
				someone.Hero = SelectedHero;
				someone.WinCount = TotalWinCount;
				someone.LoseCount = TotalLoseCount;
				someone.Scroll = HaveScrollData;
				someone.HeroSkin = (int)DHUniqueCodeInfo.GetLowCode((uint)skinCode);
				someone.CurrentPlayStatus = DHUserData.PlayStatus.Invited;
				room.AddUser(someone, slot_num - 1);
			}
		}

		// Counts only Hashtable entries. For example, a list with four keys, one of them an empty
		// slot, gives a joinUserCount of 3.
		room.joinUserCount = receiveUserList.Values.OfType<Hashtable>().Count();

		ownerManager.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
		
		
		DHGlobalData.Singleton.gameState = DHGlobalData.GameState.JoinSuccess;
	}

	/// <summary>
	/// Carries a single user's join or leave. IsCheckInOut true goes to EnterIntoRoom; false goes
	/// to ExitFromRoom with the turn, given as Order, at which the leave happened.
	/// </summary>
	private void EveCode_RoomUserListUpdate(EventData eventData)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (room == null)
		{
			return;
		}
		
		Hashtable userData = eventData.Parameters[(byte)ParameterCode.RoomUserList] as Hashtable;
		if (userData == null)
		{
			return;
		}
		
		//기존 정	보를 가져온다.
		DHUserData clientUserData = DHNetworkManager.Singleton.ClientData.UserData;
		
		/**
			현재 있는 룸의 정보 수정이므로 UserID로 찾을 수 없는경우는 없게 된다.
		*/
		long UserID		= (long) 	userData[(byte)ParameterCode.ID];
		string Nickname	= (string) 	userData[(byte)ParameterCode.UserKey];
		sbyte UserLevel = (sbyte)	(int)userData[(byte)ParameterCode.Level];
		uint SelectedHero = (uint)	(int)userData[(byte)ParameterCode.NaviCode];
		int slot_num 	= (int)		userData[(byte)ParameterCode.RoomUser];
		int TotalWinCount = (int)	userData[(byte)ParameterCode.WinCount];
		int TotalLoseCount = (int)	userData[(byte)ParameterCode.LoseCount];
		
		DHUserData someone = room.FindUser(UserID);

		bool bCheckInOut = (bool)	eventData.Parameters[(byte)ParameterCode.IsCheckInOut];
		int iCheckOccuredTurn = (int)eventData.Parameters[(byte)ParameterCode.Order];
		//받은 정보가 유저 입장인지 퇴장인지 확인후 입장이면 EnterIntoRoom 실행
		if(bCheckInOut == true)
		{
			EnterIntoRoom(UserID, Nickname, UserLevel, SelectedHero, slot_num, TotalWinCount, TotalLoseCount);
		}
		else
		{
			ExitFromRoom(UserID, iCheckOccuredTurn);
		}
	}
	
	private void EveCode_Game_Sync_Slot(EventData eventData)
	{
		// The user is looked up before the sync type is read; only the Badge case uses it.
		long findUSN = (long)eventData.Parameters[(byte)ParameterCode.ID];
		DHUserData user = DHNetworkManager.Singleton.currRoom.FindUser(findUSN);
		
		int syncType;
		syncType = (int)eventData.Parameters[(byte)ParameterCode.SyncIs];
		
		// Badge copies each received insignia value onto the user. RejoinStart and RejoinReady
		// only set the global gameState.
		switch(syncType)
		{
			case (int)SyncType.Badge:
			{
				int[] insignia = (int[])eventData.Parameters[(byte)ParameterCode.Badge];
				if (insignia != null)
				{
					for (int i = 0; i < insignia.Length; i++)
					{
						user.SetInsignia(i, (uint)insignia[i]);
					}
				}
				
				break;
			}
			case (int)SyncType.RejoinStart:
			{
				DHGlobalData.Singleton.gameState = DHGlobalData.GameState.RejoinStart;
				break;
			}
			case (int)SyncType.RejoinReady:
			{
				DHGlobalData.Singleton.gameState = DHGlobalData.GameState.RejoinReady;
				break;
			}
		}
	}

	/// <summary>
	/// A new room master is accepted only while the room state is before Loading. This relies on
	/// RoomState's declaration order. The master is then placed in slot 0.
	/// </summary>
	private void EveCode_Game_RoomMaster(EventData eventData)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (room == null)
        {
			return;
        }
		
		long findUSN = (long)eventData.Parameters[(byte)ParameterCode.ID];
		if ((int)room.state < (int)DHGameRoomData.RoomState.Loading)
		{
			DHNetworkManager.Singleton.currRoom.roomMaster = findUSN;
			
			DHNetworkManager.Singleton.currRoom.SetUser(findUSN, 0);
			ownerManager.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
		}
	}
	
	/// <summary>
	/// Matching completion moves the room to hero selection, forces the war type to Type_Popular,
	/// and starts the countdown.
	/// </summary>
	private void EveCode_Game_TeamMatching_Complete(EventData eventData)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if(room == null)
			return;

		DHNetworkManager.Singleton.currRoom.state = DHGameRoomData.RoomState.SelectHero;


		DHNetworkManager.Singleton.currRoom.WarInfo = ROOM_WARINFO.Type_Popular;

		ownerManager.setEvent(DHNetworkManager.GS_Event.Countdown);				
	}





	/// <summary>
	/// The previous level is kept as before_Level, and the new level is stored both as an int and
	/// as the user's sbyte Level.
	/// </summary>
	private void EveCode_LevelUp(EventData eventData)
	{
		// the account reached a new level: the result shows the level's compensation
		DHClientData client = DHNetworkManager.Singleton.ClientData;
		client.before_Level = client.level;
		client.level = (int)eventData.Parameters[(byte)ParameterCode.Level];
		client.UserData.Level = (sbyte)client.level;

		// The level-up reward is read from the user resource table indexed by the new level, and
		// is shown only when a gameplay scene exists.
		DHResInfo_User info = DHResourceInfoManager.Singleton.infoTable_User.contResourceInfo[client.UserData.Level];
		client.playResult.isLevelup = true;
		client.playResult.bonusGold = info.compensation_GameMoney;
		client.playResult.bonusSoul = info.compensation_GUIGameCash;

		if (null != DHScene_GamePlay.Singleton)
			DHScene_GamePlay.Singleton.uiEvent.ShowResult();
	}

	private void EveCode_Game_Result_TimeOver(EventData eventData)
	{
	}

	private void EveCode_Common_Notice(EventData eventData)
	{
		// Notice text is read before the room check, so the parameter must be present even when no
		// room exists.
		string Notice = (string)eventData.Parameters[(byte)ParameterCode.Notice];

		if (null == DHNetworkManager.Singleton.currRoom)
			return;

		// Only GamePlay shows the notice, for 10 seconds; the team and hero selection states, like
		// any other state, show nothing.
		switch(DHNetworkManager.Singleton.currRoom.state)
		{
			case DHGameRoomData.RoomState.SelectTeam:
			{
				break;
			}
			case DHGameRoomData.RoomState.SelectHero:
			{
				break;
			}

			// 게임 중 공지 뿌릴 시 쓰일 녀석
			case DHGameRoomData.RoomState.GamePlay:
				{
					DHScene_GamePlay.Singleton.uiEvent.playMessageView.PlayMessageText(DHUILabel_PlayMessage.NoticeType.SystemNotice, 10f, Notice);	// 무한 재생이 아닌 10초 재생
					break;
				}
		}
	}

	private void EveCode_Game_ItemUse(EventData eventData)
	{
		if (eventData == null)
		{
			return;
		}
		
		foreach(KeyValuePair<byte, object> pair in eventData.Parameters)
		{
		}
	}


    /// <summary>
    /// A null event is ignored.
    /// </summary>
    private void EveCode_Common_SlotInfo(EventData eventData)
	{
		if (eventData == null)
		{
			return;
		}
		
		foreach(KeyValuePair<byte, object> pair in eventData.Parameters)
		{
		}
	}

//-------------------------	
	// 게임 도중 끊겼다가 복구하기 위해 추가된 코드. 게임 중의 보관 메시지 처리
	private void EveCode_Game_StorageMsg(EventData Data)
	{
		// Standby true marks the start of stored-message delivery during recovery, and false marks
		// its end; DHSlaveTurnClient reads currentRestoreState to know which phase it is in.
		bool Starts = (bool)Data.Parameters[(byte)ParameterCode.Standby];

		// 보관메세지 받기 시작(true), 끝(false)
		if (Starts == true)
		{
			DHSlaveTurnClient.Singleton.currentRestoreState = DHSlaveTurnClient.RestoreState.Start;
		}
		else
		{
			DHSlaveTurnClient.Singleton.currentRestoreState = DHSlaveTurnClient.RestoreState.End;
		}
	}
	
//-----------------------------------------
	
	private bool RoomInfo(Hashtable roomInfo)
	{
		// Builds a new DHGameRoomData from a room hashtable and makes it currRoom. A null
		// hashtable returns false and leaves the existing room in place.
		if (roomInfo == null)
		{
			return false;
		}
		
		if (DHNetworkManager.Singleton.currRoom != null)
		{
			// The old room is dropped before parsing starts, so if a cast below throws or
			// CreateGameRoom returns null, currRoom stays null.
			DHNetworkManager.Singleton.currRoom = null;
		}
		
		int channelNumber = (int)roomInfo[(byte)ParameterCode.Channel];
		int roomNumber = (int)roomInfo[(byte)ParameterCode.RoomID];;
		string roomName = roomInfo[(byte)ParameterCode.RoomName].ToString();
		bool isOpen = (bool)roomInfo[(byte)ParameterCode.IsOpen];
		ROOM_RULE roomRule = (ROOM_RULE)(byte)roomInfo[(byte)ParameterCode.Rule];
		ROOM_WARINFO warInfo = (ROOM_WARINFO)(byte)roomInfo[(byte)ParameterCode.WarInfo];
		uint missionID = (uint)(int)roomInfo[(byte)ParameterCode.MissionID];
		int naviCount = (int)roomInfo[(byte)ParameterCode.MaxUserCnt];
		bool isUseStructure = (bool)roomInfo[(byte)ParameterCode.IsDummy];
		
		// A mission ID of 0 means none was chosen. A popular-war room with IsDummy set gets the
		// Structure, Spot, All code; every other zero case gets Structure, Spot, Base.
		if (missionID == 0)
		{
			if (isUseStructure == true && warInfo == ROOM_WARINFO.Type_Popular)
			{
				missionID = DHUniqueCodeInfo.MakeUniqueCode(
					(int)UniqueCode.MajorCode.Structure, 
					(int)UniqueCode.MiddleCode.Structure.Spot, 
					(int)UniqueCode.MiddleCode.Structure.All);
			}
			else
			{
				missionID = DHUniqueCodeInfo.MakeUniqueCode(
					(int)UniqueCode.MajorCode.Structure, 
					(int)UniqueCode.MiddleCode.Structure.Spot, 
					(int)UniqueCode.MiddleCode.Structure.Base);
			}
		}

		// The seed arrives as long and is narrowed to int. It is also stored as the global game
		// seed once the room exists.
		int rndseed = (int)(long)roomInfo[(byte)ParameterCode.RandomSeed];
		DHGameRoomData newRoom = DHGameRoomData.CreateGameRoom(	channelNumber, 
															roomNumber, 
															naviCount, 
		                                                 		roomName, 
															isOpen,
		                                                 		isUseStructure, 
															roomRule, 
															warInfo, 
															missionID ,
		                                                 		rndseed);  
		if (newRoom == null)
		{
			return false;
		}
		
		DHGlobalData.Singleton.currentGameSeed = rndseed;
		// Room master and join count are applied to the new room before it is published as
		// currRoom.
		newRoom.roomMaster = (long)roomInfo[(byte)ParameterCode.RoomMaster];
		newRoom.joinUserCount     = (int)roomInfo[(byte)ParameterCode.JoinCount];
		
		DHNetworkManager.Singleton.currRoom = newRoom;
		return true;
	}
	
	/// <summary>
	/// Adds an unknown user at slot minus 1 with the given stats; a known user keeps its existing
	/// data. In either case the play status is refreshed from the current scene.
	/// </summary>
	private void EnterIntoRoom(long UserID, string Nickname, sbyte UserLevel, uint SelectedHero, int Slot, int TotalWinCount, int TotalLoseCount)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (room == null)
        {
			return;
        }

		DHUserData user = room.FindUser(UserID);

		if (user == null)
		{
			user = DHClientData.GenerateUserData(UserID, Nickname);
			user.Level = UserLevel;
			user.Hero = SelectedHero;

			user.WinCount = TotalWinCount;
			user.LoseCount = TotalLoseCount;

			room.AddUser(user, Slot - 1);
		}

		// In the gameplay scene a returning user is marked GamePlay, and elsewhere Invited. The
		// gameplay scene also refreshes the user-state panel and shows "play6" with the nickname.
		if (DHGameManager.Singleton.currScene is DHScene_GamePlay)
		{
			user.CurrentPlayStatus = DHUserData.PlayStatus.GamePlay;
		}
		else
		{
			user.CurrentPlayStatus = DHUserData.PlayStatus.Invited;
		}
		
		ownerManager.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
		
		DHScene_GamePlay gamePlayScene = DHGameManager.Singleton.currScene as DHScene_GamePlay;
		if (gamePlayScene != null)
		{
			gamePlayScene.uiEvent.PlayUserState.GetComponent<DHGamePlay_UserState>().Disconnected();
			gamePlayScene.uiEvent.playMessageView.SetTextOnScreen(string.Format(DHLocalization.getString("play6"), user.Nickname));
		}
	}

	/// <summary>
	/// The leave is handled according to the room state. States not listed, such as
	/// GamePlayFinished, only reset the user's status. A user found in the room always ends with
	/// PlayStatus.None.
	/// </summary>
	private void ExitFromRoom(long UserID, int OccuredTurn)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (room == null)
        {
			return;
        }

		DHUserData FindUserData = room.FindUser(UserID);

		switch (DHNetworkManager.Singleton.currRoom.state)
		{
		case DHGameRoomData.RoomState.SelectTeam:
			{
				ExitFromRoom_SelectTeam(UserID, FindUserData, room);   // 게임 접속 해제가 발생했을때 호출됨
				break;
			}
		case DHGameRoomData.RoomState.Matching:
			{
				ExitFromRoom_Matching();
				break;
			}
		case DHGameRoomData.RoomState.SelectHero:
			{
				ExitFromRoom_SelectHero();
				break;
			}
		case DHGameRoomData.RoomState.Loading:
			{
				ExitFromRoom_Loading();

				break;
			}
		case DHGameRoomData.RoomState.GamePlay:
			{
				ExitFromRoom_GamePlay(OccuredTurn, UserID, FindUserData);
				break;
			}
		}

		if (null == FindUserData)
        {
			return;
        }

		FindUserData.CurrentPlayStatus = DHUserData.PlayStatus.None;
	}

	/// <summary>
	/// A missing user is skipped, but the room view is refreshed either way.
	/// </summary>
	private void ExitFromRoom_SelectTeam(long UserID, DHUserData FindUserData, DHGameRoomData JoinedRoom)
	{
		if (null != FindUserData)
		{
			JoinedRoom.RemoveUser(FindUserData);
		}
		
		ownerManager.setEvent(DHNetworkManager.GS_Event.UpdateRoom);
	}

	/// <summary>
	/// A user leaving during matching cancels it: the "room5" alert appears and the whole room is
	/// exited.
	/// </summary>
	private void ExitFromRoom_Matching()
	{
		DHUIAlertView UIAlert = DHUIAlertView.GetAlertView();
		if (UIAlert != null)
		{
			UIAlert.SetTitle(DHUIAlertView.TitleType.Notice);
			UIAlert.SetMainText(DHLocalization.getString("room5"));
			UIAlert.SetMainTextSize(0.9f);
			UIAlert.SetInterfaceType(DHUIAlertView.InputInterfaceType.OneButton);
			UIAlert.SetButtonText(new string[]{DHLocalization.getString("msg1")});
			UIAlert.SetInputBlockingField(true);
			UIAlert.SetVisible(true);
		}

		ownerManager.setEvent(DHNetworkManager.GS_Event.ExitRoom);
	}
	
	private void ExitFromRoom_SelectHero()
	{
		// The user info is reloaded from the web server while the alert is prepared. The room then
		// moves to GamePlayResult before ExitRoom is raised.
		DHUIAlertView UIAlert = DHUIAlertView.GetAlertView();
		if (UIAlert != null)
		{
			UIAlert.SetTitle(DHUIAlertView.TitleType.Notice);
			DHNetworkManager.Singleton.webServer.UserInfoGet();
			UIAlert.SetMainText(DHLocalization.getString("room5"));
			UIAlert.SetMainTextSize(0.9f);
			UIAlert.SetInterfaceType(DHUIAlertView.InputInterfaceType.OneButton);
			UIAlert.SetButtonText(new string[]{DHLocalization.getString("msg1")});
			UIAlert.SetInputBlockingField(true);
			UIAlert.SetVisible(true);
		}

		DHNetworkManager.Singleton.currRoom.state = DHGameRoomData.RoomState.GamePlayResult;
		ownerManager.setEvent(DHNetworkManager.GS_Event.ExitRoom);
	}

	private void ExitFromRoom_Loading()
	{
		// Marks the room finished and, if the loading scene root can be found, shows its button
		// for returning to the main panel.
		DHNetworkManager.Singleton.currRoom.state = DHGameRoomData.RoomState.GamePlayResult;//로비로 나가는 이벤트 넣어주기
		
		GameObject loadingSceneRoot = GameObject.Find("SceneRoot_Loading");
		if ( loadingSceneRoot != null )
		{
			DHScene_Loading loadingScene = loadingSceneRoot.GetComponent<DHScene_Loading>();
			if ( loadingScene != null )
			{
				loadingScene.uiEvent.backToMainPanel.gameObject.SetActive(true);
			}
		}
	}

	private void ExitFromRoom_GamePlay(int OccuredTurn, long UserID, DHUserData FindUserData)
	{
		DHScene_GamePlay gamePlayScene = DHGameManager.Singleton.currScene as DHScene_GamePlay;
		
		//늦은 시점이거나 이전 턴으로 통신이오면 에러남
		if (OccuredTurn <=  DHFixedUpdator.Singleton.CurrentTurn)
		{
			DHTempString.GetEmptyString();
			DHTempString.AppendString("ExitFromRoom_GamPlay : Operate turn is pass already!!!\n" 
				+ "OccuredTurn : " + OccuredTurn + "\n"
				+ "CurrentTurn : " + DHFixedUpdator.Singleton.CurrentTurn + "\n"
				+ "CurrentStep : " + DHFixedUpdator.Singleton.CurrentStep + "\n");
			
			DHDebugTracer.DebugLog(DHDebugTracer.ConsoleWriteLevel.Error, true, DHTempString.GetString());
		}
		
		
		// The departed user's hero is scheduled to move back to its force's base hero position at
		// the turn the leave occurred, if the entity still exists. The UI then reports the
		// disconnect, closes any open surrender vote, and stops treating that user as a restore
		// target.
		if (FindUserData != null)
		{
			int HeroEntityID = gamePlayScene.GetHeroInstanceIDFromUserID(FindUserData.UserID);
			
			DHUnitEntity UnitEntity = DHEntityManager.Singleton.GetEntityByID<DHUnitEntity>( HeroEntityID );
			
			// null check 추가
			if (null != UnitEntity)
			{
				DHTerrainMap terrainMap = gamePlayScene.GameWorld.TerrainMap;
				DHTerrainMap.Base base_Info = terrainMap.GetBaseInfo(UnitEntity.ForceCode);
				
				List<object> args = new List<object>();
				args.Add(UnitEntity);
				args.Add(base_Info.posHero);
				args.Add(OccuredTurn);
				DHEventUpdatorManager.Singleton.GenerateEventUpdator(DHEventUpdatorBase.Type.TranslateUnit, args);
			}
			
			gamePlayScene.uiEvent.PlayUserState.GetComponent<DHGamePlay_UserState>().Disconnected();
			gamePlayScene.uiEvent.playMessageView.SetTextOnScreen(string.Format(DHLocalization.getString("play13"), FindUserData.Nickname));
			DHUIPanel_RetireVote.singleton.HideRetireVote();
			
			
			gamePlayScene.RemoveRestoreTargetClient(UserID);
		}
		else
		{
			//여기서 null이 나는 경우는 서버에서 ExitTime이 왔는데 DataManger에 해당 유저가 없는 경우입니당.
			gamePlayScene.uiEvent.playMessageView.SetTextOnScreen(string.Format(DHLocalization.getString("play13"), UserID.ToString()));
		}
	}

	/// <summary>
	/// Handles an unrequested connection loss or peer error. The peer is torn down first and
	/// Disconnect is raised even when no room exists. With a room, an alert shows "msg8" plus the
	/// numeric RoomState value, the room is cleared, and any scene other than the main menu is
	/// replaced by the intro scene.
	/// </summary>
	private void ProcessError()
	{
		Disconnect();
		ownerManager.setEvent(DHNetworkManager.GS_Event.Disconnect);
		
		if (DHNetworkManager.Singleton.currRoom == null)
		{
			return;
		}
		
		DHUIAlertView UIAlert = DHUIAlertView.GetAlertView();
		if (UIAlert != null)
		{
			UIAlert.SetInterfaceType(DHUIAlertView.InputInterfaceType.OneButton);
			UIAlert.SetButtonText(new string[]{DHLocalization.getString("msg1")});
			UIAlert.SetCallback(new DHUIAlertView.CallBack[]{ReturnToMain});
			// The error number is the int value of currRoom.state, so the alert text has to be
			// built before currRoom is set to null.
			UIAlert.SetMainText(DHLocalization.getString("msg8")  + "(Error : " + (int)(DHNetworkManager.Singleton.currRoom.state) + ")");
			UIAlert.SetMainTextSize(0.9f);
			UIAlert.SetTitle(DHUIAlertView.TitleType.Notice);
			UIAlert.SetInputBlockingField(true);
			UIAlert.SetVisible(true);
		}
		
		DHNetworkManager.Singleton.currRoom = null;

		if(!(DHGameManager.Singleton.currScene is DHScene_MainMenu))
		{
			Application.LoadLevel("Scene_Intro");
		}
	}
	
	/// <summary>
	/// Alert button callback: loads the main menu scene.
	/// </summary>
	private void ReturnToMain()
	{
		Application.LoadLevel("Scene_MainMenu");
	}
}
