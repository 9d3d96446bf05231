using System.Collections.Generic;

/// <summary>
/// Hands out unique ids: each range (its first id) counts on from its start, so that ids of one range never repeat.
/// </summary>
public class DHIDGenerator
{
	static DHIDGenerator instance;

	public static DHIDGenerator Singleton
	{
		get
		{
			if (null == instance)
				instance = new DHIDGenerator();
			return instance;
		}
	}

	readonly Dictionary<uint, int> contNextID = new Dictionary<uint, int>();

	/// <summary>
	/// The next id of the range that starts at RangeStart.
	/// </summary>
	public int GenerateID(uint RangeStart)
	{
		int next;
		if (false == contNextID.TryGetValue(RangeStart, out next))
			next = (int)RangeStart;

		contNextID[RangeStart] = next + 1;
		return next;
	}
}
