using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A change to the world that happens at a given turn of the match, the same turn on every client.
/// </summary>
public class DHEventUpdatorBase
{
	public enum Type
	{
		/// <summary>
		/// Moves a unit to a position. Arguments: the unit (DHUnitEntity), the position (Vector3), the turn (int).
		/// </summary>
		TranslateUnit,
	}

	public Type type;
	public List<object> arguments;
	public int occurredTurn;

	public DHEventUpdatorBase(Type UpdatorType, List<object> Arguments)
	{
		type = UpdatorType;
		arguments = Arguments;
		occurredTurn = (int)Arguments[Arguments.Count - 1];
	}

	public void Execute()
	{
		switch (type)
		{
		case Type.TranslateUnit:
			DHUnitEntity unit = arguments[0] as DHUnitEntity;
			if (null != unit)
				unit.transform.position = (Vector3)arguments[1];
			break;
		}
	}
}
