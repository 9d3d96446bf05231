using System;

/// <summary>
/// The table of trigger units, one slot per DHTriggerDefine.Type (the type's value is the index); a slot of a type
/// that has no unit is null.
/// </summary>
public class DHTriggerManager
{
	static DHTriggerManager instance;

	public static DHTriggerManager Singleton
	{
		get
		{
			if (null == instance)
				instance = new DHTriggerManager();
			return instance;
		}
	}

	public DHTriggerUnit[]	contTriggerUnit;

	DHTriggerManager()
	{
		int count = 0;
		foreach (DHTriggerDefine.Type type in Enum.GetValues(typeof(DHTriggerDefine.Type)))
		{
			if ((int)type + 1 > count)
				count = (int)type + 1;
		}
		contTriggerUnit = new DHTriggerUnit[count];
	}
}
