/// <summary>
/// The bridge to the phone's own services. The phone is not here: push registration does nothing (stand-in).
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
}
