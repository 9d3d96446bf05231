/// <summary>
/// The store product of the purchase under way: its id and name in the store.
/// </summary>
public class DHPurchaseInfo
{
	public string pid = string.Empty;
	public string pname = string.Empty;
}
