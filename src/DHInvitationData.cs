/// <summary>
/// An invitation to a friend's room (DHClientData.Invitation_List).
/// </summary>
public class DHInvitationData
{
}
