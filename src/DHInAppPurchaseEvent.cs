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

	public Market marketType = Market.Invalid;

	/// <summary>
	/// The main menu scene that made the handler.
	/// </summary>
	protected DHScene_MainMenu ownerScene;

	/// <summary>
	/// The handler of a market for the main menu; none for a market without a store (Demo).
	/// </summary>
	public static DHInAppPurchaseEvent Create(Market MarketType, DHScene_MainMenu MainMenuScene)
	{
		switch (MarketType)
		{
		case Market.Google:
			return new DHInAppPurchaseEvent_Google(MainMenuScene);
		case Market.Apple:
			return new DHInAppPurchaseEvent_Apple(MainMenuScene);
		case Market.KT:
			return new DHInAppPurchaseEvent_KT(MainMenuScene);
		case Market.SKT:
			return new DHInAppPurchaseEvent_SKT(MainMenuScene);
		}
		return null;
	}

	public abstract bool Initialize();
	public abstract void Release();

	/// <summary>
	/// Buys Count of a product of the store (its unique code).
	/// </summary>
	public abstract void RequestPurchaseProduct(DHUniqueCodeInfo ProductCode, int Count);
}
