/// <summary>
/// The protocol shared by the game client and the game server.
/// </summary>
namespace BattleFieldCommon.Operations
{
	/// <summary>
	/// The kind of war a room plays.
	/// </summary>
	public enum ROOM_WARINFO : byte
	{
		Type_Normal,
		Type_Popular,
	}
}
