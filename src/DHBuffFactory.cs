/// <summary>
/// Makes buffs (a fresh one each time).
/// </summary>
public static class DHBuffFactory
{
	public static T CreateBuff<T>() where T : DHBuffBase, new()
	{
		return new T();
	}
}
