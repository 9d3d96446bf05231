/// <summary>
/// Base of the real-money purchase handlers of each store: the main menu makes the one of its market, which buys the
/// gem packs (GUIGameCash, 7-2-x) there.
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

	protected Market marketType = Market.Invalid;

	/// <summary>
	/// The main menu scene that made the handler.
	/// </summary>
	protected DHSceneBase ownerScene;

	/// <summary>
	/// The handler of a market for the main menu: its class DHInAppPurchaseEvent_&lt;Market&gt;, made with the scene;
	/// none for a market without a store (Demo).
	/// </summary>
	public static DHInAppPurchaseEvent Create(Market MarketType, DHSceneBase MainMenuScene)
	{
		System.Type handler = System.Type.GetType("DHInAppPurchaseEvent_" + MarketType.ToString());
		if (null == handler)
			return null;
		return (DHInAppPurchaseEvent)System.Activator.CreateInstance(handler, MainMenuScene);
	}

	public abstract bool Initialize();
	public abstract void Release();

	/// <summary>
	/// Buys Count of a product of the store (its unique code).
	/// </summary>
	public abstract void RequestPurchaseProduct(DHUniqueCodeInfo ProductCode, int Count);
}
