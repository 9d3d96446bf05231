/// <summary>
/// The bridge to the phone's own services. The phone is not here: push registration does nothing, and a purchase goes
/// to the store stand-in (Store.PhoneStore), whose answer comes back as the phone's callback would.
/// </summary>
public class DHAndroidManager
{
	static DHAndroidManager instance;

	public static DHAndroidManager Singleton
	{
		get
		{
			if (null == instance)
				instance = new DHAndroidManager();
			return instance;
		}
	}

	/// <summary>
	/// Registers the phone for push messages (stand-in: no push service here).
	/// </summary>
	public void registerGCM()
	{
	}

	/// <summary>
	/// Buys DHMyInfoManager.purchaseInfo.pid (its name pname, with the web server's key where one was asked) in the
	/// phone's store; the key goes with this purchase only.
	/// </summary>
	public void Purchase()
	{
		DHPurchaseInfo info = DHMyInfoManager.Singleton.purchaseInfo;
		string key = info.key;
		info.key = string.Empty;
		Store.PhoneStore.Singleton.Purchase(info.pid, info.pname, key, PurchaseResult);
	}

	/// <summary>
	/// The store's answer to a purchase: the order id when it was paid, else empty (cancelled). It goes to the cash shop
	/// of the main menu.
	/// </summary>
	public void PurchaseResult(string OrderId)
	{
		DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null == scene)
			return;
		scene.uiEvent.uiCashShop.StoreResult(OrderId);
	}
}
