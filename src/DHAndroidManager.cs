/// <summary>
/// The bridge to the phone's own services. The phone is not here: push registration does nothing, and a store
/// purchase is cancelled (stand-in).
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
	/// Buys DHMyInfoManager.purchaseInfo.pid in the phone's store (stand-in: the purchase is cancelled; nothing is
	/// bought or paid).
	/// </summary>
	public void Purchase()
	{
	}
}
