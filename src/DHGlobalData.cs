using UnityEngine;

/// <summary>
/// Game state that lives across scenes.
/// </summary>
public class DHGlobalData
{
	static DHGlobalData instance;

	public static DHGlobalData Singleton
	{
		get
		{
			if (null == instance)
				instance = new DHGlobalData();
			return instance;
		}
	}

	#region game data
	/// <summary>
	/// The global settings of the design data (DHResInfoLoader_GlobalSettings).
	/// </summary>
	public DHGameDataDefine gameData;

	/// <summary>
	/// The downloaded game-data bundle; when set, the design tables load from it instead of Resources.
	/// </summary>
	public AssetBundle targetAssetBundle;
	#endregion
}
