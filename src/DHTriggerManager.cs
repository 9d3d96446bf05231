using System;
using System.Collections.Generic;

/// <summary>
/// The table of trigger units, one slot per DHTriggerDefine.Type (the type's value is the index); a slot of a type
/// that has no unit is null. It holds the trigger methods that the tracks of the Action table name (MethodCode).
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

		Register(DHTriggerDefine.Type.PlayAnimation, ParseStrings, PlayAnimation);
	}

	void Register(DHTriggerDefine.Type Type, DHTriggerMethod.ParsingMethod Parsing, DHTriggerMethod.OperationMethod Operation)
	{
		DHTriggerUnit unit = new DHTriggerUnit();
		unit.methodParsing = Parsing;
		unit.methodOperation = Operation;
		contTriggerUnit[(int)Type] = unit;
	}

	#region Trigger methods
	// the parameters as the table writes them
	static void ParseStrings(string[] ParameterStrings, ref List<object> Parameters)
	{
		if (null == ParameterStrings)
			return;

		foreach (string parameter in ParameterStrings)
			Parameters.Add(parameter);
	}

	// the unit of the track's action plays the clip of the first parameter (the track is the last parameter)
	static void PlayAnimation(List<object> Parameters)
	{
		DHActionTrack track = Parameters[Parameters.Count - 1] as DHActionTrack;
		DHUnitEntity unit = track.ownerAction.owner;
		if (null != unit && null != unit.AnimComponent)
			unit.AnimComponent.PlayAnimation((string)Parameters[0]);
	}
	#endregion
}
