/// <summary>
/// Senders and receivers of events (DHEventObject) that are not units: ids outside the units' instance ids, as
/// DHEventDefine numbers them.
/// </summary>
public enum DHEventComponentID
{
	/// <summary>Receiver id: every unit.</summary>
	EVENT_SEND_ALL = DHEventDefine.TO_ALL_UNIT,

	/// <summary>Sender id: the cheat console (the system).</summary>
	CONSOLE = DHEventDefine.SYSTEM,

	/// <summary>Receiver component: an event from outside the match, for the unit itself and each of its components.</summary>
	OUT_GAME = DHEventDefine.ALL_COMPONENT,
}
