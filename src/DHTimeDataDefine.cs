/// <summary>
/// Units in which the design tables give times (action play and track times, boost item durations), and their
/// conversion to seconds.
/// </summary>
public static class DHTimeDataDefine
{
	public enum TimeType
	{
		Invalid = -1,
		Second,
		Minute,
		Hour,
		Day,
	}

	/// <summary>
	/// Converts a time given in the unit Type into seconds; an Invalid unit gives 0.
	/// </summary>
	public static float GetTimeFromType(TimeType Type, float Value)
	{
		switch (Type)
		{
		case TimeType.Second:	return Value;
		case TimeType.Minute:	return Value * 60f;
		case TimeType.Hour:		return Value * 60f * 60f;
		case TimeType.Day:		return Value * 60f * 60f * 24f;
		}
		return 0f;
	}
}
