using ExitGames.Client.Photon;
using BattleFieldCommon.Operations;

using Hashtable = System.Collections.Hashtable;

/// <summary>
/// The match's link with the other players through the game server: the events that they raise (relayed codes
/// below 100, DHSlaveTurnClient.SlaveCode), the ping, and the chat that the match sends.
/// </summary>
public class DHNetworkEvent_ClientToClient : DHNetworkEvent
{
	/// <summary>
	/// Key of a chat message's text in its event data.
	/// </summary>
	const int KEY_CHAT_TEXT = 0;

	const float CHAT_DISPLAY_TIME = 5f;

	#region Received
	/// <summary>
	/// An event that another player raised (ID: the sender, HashString: its data).
	/// </summary>
	public void RaiseEvent(EventData eventData)
	{
		object value;
		long senderID = eventData.Parameters.TryGetValue((byte)ParameterCode.ID, out value) ? (long)value : DHGameDataDefine.USERID_INVALID;
		Hashtable data = eventData.Parameters.TryGetValue((byte)ParameterCode.HashString, out value) ? value as Hashtable : null;

		DHScene_GamePlay scene = DHScene_GamePlay.Singleton;
		if (null == scene || null == data)
			return;

		switch ((DHSlaveTurnClient.SlaveCode)eventData.Code)
		{
		case DHSlaveTurnClient.SlaveCode.SC_ChatMessage:
			if (null == scene.uiEvent)
				break;

			DHUserData sender = (null == DHNetworkManager.Singleton.currRoom) ? null : DHNetworkManager.Singleton.currRoom.FindUser(senderID);
			scene.uiEvent.playMessageView.PlayMessageText(DHUILabel_PlayMessage.NoticeType.PlayNotice, CHAT_DISPLAY_TIME, "{0} : {1}",
				null == sender ? senderID.ToString() : sender.Nickname, data[KEY_CHAT_TEXT]);
			break;

		case DHSlaveTurnClient.SlaveCode.SC_RequestRecoveryData:
			if (data.ContainsKey((int)Code.UserID))
				scene.AddRestoreTargetClient((long)data[(int)Code.UserID]);
			break;
		}
	}

	/// <summary>
	/// The last round trip to the game server (milliseconds): the player's ping.
	/// </summary>
	public void Notify_Ping(int DelayMs)
	{
		DHNetworkManager.Singleton.ClientData.UserData.Ping = DelayMs;
	}
	#endregion

	#region Sent
	/// <summary>
	/// Sends a chat line to the other players of the room (none without a room).
	/// </summary>
	public void SendGamePlayChatSample(string Text)
	{
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (null == room)
			return;

		Hashtable data = new Hashtable();
		data.Add(KEY_CHAT_TEXT, Text);
		DHNetworkManager.Singleton.gameServer.Send_Game_RaiseEvent(room.ChannelNumber, room.RoomNumber, (byte)DHSlaveTurnClient.SlaveCode.SC_ChatMessage,
			data, (byte)PhotonReceiverGroup.Others);
	}
	#endregion
}
