/// <summary>
/// A message in the player's mailbox (DHClientData.Message_List).
/// </summary>
public class DHMessage_Data
{
}
