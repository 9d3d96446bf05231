using UnityEngine;

/// <summary>
/// The local player: account, options and the choices made in the menus.
/// </summary>
public class DHMyInfoManager
{
	static DHMyInfoManager instance;

	public static DHMyInfoManager Singleton
	{
		get
		{
			if (null == instance)
				instance = new DHMyInfoManager();
			return instance;
		}
	}

	#region Account
	public string userAccount = string.Empty;

	/// <summary>
	/// MD5 of the password, as the web server takes it.
	/// </summary>
	public string userPassword = string.Empty;
	public string smartAccount = string.Empty;
	public bool isWebLogin;
	#endregion

	#region Options
	/// <summary>
	/// Whether the background music plays (the BGM option kept in PlayerPrefs; on unless turned off).
	/// </summary>
	public bool PlaySoundBGM
	{
		get { return DHOptionDefine.OPTIONCODE_SOUNDBGM_OFF != PlayerPrefs.GetInt(DHOptionDefine.PREFERENCEKEY_SOUND_BGM); }
		set { PlayerPrefs.SetInt(DHOptionDefine.PREFERENCEKEY_SOUND_BGM, value ? DHOptionDefine.OPTIONCODE_SOUNDBGM_ON : DHOptionDefine.OPTIONCODE_SOUNDBGM_OFF); }
	}
	#endregion

	#region Selection
	public DHGameDataDefine.Force selectedForce = DHGameDataDefine.Force.Ataracia;
	public uint selectedEnemyAIHero;
	public int skin;
	public uint SelectHeroItem;
	public uint SelectHeroSkinItem;
	#endregion

	#region Money and belongings
	/// <summary>
	/// The shop and what the player owns of it, his money and boosts (the web server's user info).
	/// </summary>
	public DHItemManager ItemManager = new DHItemManager();
	public DHMoneyManager MoneyManager = new DHMoneyManager();
	public DHBoostInfo boostInfo = new DHBoostInfo();
	#endregion

	#region Match preparation
	public ScrollInfo scrollInfo = new ScrollInfo();
	#endregion

	#region Purchase
	public DHPurchaseInfo purchaseInfo = new DHPurchaseInfo();
	#endregion
}
