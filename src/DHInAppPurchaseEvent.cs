/// <summary>
/// Base of the real-money purchase handlers of each store.
/// </summary>
public abstract class DHInAppPurchaseEvent
{
	public enum Market
	{
		Invalid = -1,
		Demo = 0,
		Google,
		Apple,
		KT,
		SKT,
	}
}
