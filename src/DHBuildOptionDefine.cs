/// <summary>
/// Options of the build: which servers and data it uses.
/// </summary>
public static class DHBuildOptionDefine
{
	public enum Production
	{
		Develop,
		Publish,
	}
}
