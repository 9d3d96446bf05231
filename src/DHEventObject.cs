using UnityEngine;

/// <summary>
/// One event for a unit (DHIEventListener): its type, who sends it, the unit (instance id) or group that receives
/// it, the component of the receiver it is for, and when it is received. DHEventManager gives them.
/// </summary>
public class DHEventObject
{
	public DHEventDefine.Type eventType = DHEventDefine.Type.Invalid;
	public int senderID = DHEventDefine.INVALID_ID;
	public int receiverID = DHEventDefine.INVALID_ID;
	public int receiverComponent = DHEventDefine.INVALID_COMPONENT;
	public float receivingTime;

	public void SetReceivingTimeAsNow()
	{
		receivingTime = Time.time;
	}
}
