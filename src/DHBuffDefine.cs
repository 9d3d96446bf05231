/// <summary>
/// Names of the buffs (affects) that units give and receive.
/// </summary>
public static class DHBuffDefine
{
	/// <summary>
	/// Buff identifier; the affects of a neutral unit's roulette are listed with it (DHResInfo_Mission.NeutralUnit).
	/// </summary>
	public enum Code
	{
	}

	/// <summary>
	/// How a neutral unit's roulette picks among its affects (DHResInfo_Mission.NeutralUnit.rouletteType).
	/// </summary>
	public enum RouletteType
	{
		Invalid = -1,
	}
}
