/// <summary>
/// An invitation to a friend's room (DHClientData.Invitation_List): who invites, and his room on the game server.
/// </summary>
public class DHInvitationData
{
	public string nickname = string.Empty;
	public int roomNumber = DHGameDataDefine.GAMEROOM_ID_INVALID;
	public long roomMasterUSN = DHGameDataDefine.USERID_INVALID;
}
