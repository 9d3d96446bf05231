/// <summary>
/// Base of the game's handlers of the game server's client-to-client events.
/// </summary>
public class DHNetworkEvent
{
	/// <summary>
	/// Who a raised event goes to (the ReceiverGroup parameter of Game_RaiseEvent).
	/// </summary>
	public enum PhotonReceiverGroup
	{
		Others,
		SpecificUser,
	}
}
