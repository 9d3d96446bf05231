/// <summary>
/// Helpers for the hero display data.
/// </summary>
public static class DHHeroUtility
{
	/// <summary>
	/// The columns of DHHeroDataDefine.Heros.
	/// </summary>
	public enum eSting
	{
		WithOuterLine = 0,
		Name = 1,
	}
}
