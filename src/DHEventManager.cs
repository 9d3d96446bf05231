/// <summary>
/// Delivers events to the units: an event is received by the unit of its receiver id (DHEntityManager), or by
/// every unit (DHEventComponentID.EVENT_SEND_ALL).
/// </summary>
public class DHEventManager
{
	static DHEventManager instance;

	public static DHEventManager Singleton
	{
		get
		{
			if (null == instance)
				instance = new DHEventManager();
			return instance;
		}
	}

	public DHEventObject GetEventObject()
	{
		return new DHEventObject();
	}

	/// <summary>
	/// Delivers an event now.
	/// </summary>
	public void SendEvent(DHEventObject EventObject)
	{
		if (null == DHEntityManager.Singleton)
			return;

		if ((int)DHEventComponentID.EVENT_SEND_ALL == EventObject.receiverID)
		{
			foreach (DHUnitEntity unit in DHEntityManager.Singleton.GetAllEntities())
				unit.OnEvent(EventObject);
			return;
		}

		DHUnitEntity receiver = DHEntityManager.Singleton.GetEntityByID<DHUnitEntity>(EventObject.receiverID);
		if (null != receiver)
			receiver.OnEvent(EventObject);
	}
}
