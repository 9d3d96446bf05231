/// <summary>
/// The store product of the purchase under way: its id and name in the store, and the web server's key for it.
/// </summary>
public class DHPurchaseInfo
{
	public string pid = string.Empty;
	public string pname = string.Empty;
	public string key = string.Empty;
}
