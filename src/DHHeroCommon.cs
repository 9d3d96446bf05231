/// <summary>
/// Shared hero definitions.
/// </summary>
public static class DHHeroCommon
{
	/// <summary>
	/// The rating of a hero's skin: the low code of the skin's code, and the last digit of its portrait's name.
	/// </summary>
	public enum RATINGS
	{
		NORMAL = 1,
		BRONZE,
		SILVER,
		GOLD,
	}
}
