/// <summary>
/// The player's experience and gold boosts: how many of each he holds, and until when the active one runs
/// ("yyyy-MM-dd HH:mm:ss"; empty when none runs).
/// </summary>
public class DHBoostInfo
{
	public int ExpCount;
	public int GoldCount;
	public string ExpTime = string.Empty;
	public string GoldTime = string.Empty;
}
