/*
 * Loads the game's design tables as a coroutine that a caller must drive, one loader per step with
 * a yield between steps. Each step builds a fresh table object, stores it in its field, and hands
 * it to a loader that reads from the asset bundle when there is one, else from a path under
 * GameData/. The loader's bool result goes to Check, which counts and logs failures. Other code
 * reads the table fields, isLoaded and failedCount, so it should wait for isLoaded before relying
 * on any table.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Holds the design tables and loads them, from the downloaded game-data bundle when there is one
/// (DHGlobalData.targetAssetBundle), else from Resources/GameData. One table loads per frame.
/// </summary>
public class DHResourceInfoManager
{
	static DHResourceInfoManager instance;

	/// <summary>
	/// Built on first access with no tables; every table field stays null until
	/// StartLoadResourceInfo reaches it.
	/// </summary>
	public static DHResourceInfoManager Singleton
	{
		get
		{
			if (null == instance)
				instance = new DHResourceInfoManager();
			return instance;
		}
	}

	/// <summary>
	/// Prefix of each path passed to a loader's Load when there is no bundle: "GameData/" + "Sound"
	/// gives "GameData/Sound".
	/// </summary>
	public const string FOLDER_GAMEDATA = "GameData/";

	#region tables
	/// <summary>
	/// Each field is replaced by a new object on every load, so a reference kept from an earlier
	/// load keeps pointing at the old table.
	/// </summary>
	public DHResInfoTable_Action				infoTable_Action;
	public DHResInfoTable_CachePrefab			infoTable_CachePrefab;
	public DHResInfoTable_GUIBoostItem			infoTable_GUIBoostItem;
	public DHResInfoTable_GUIGameCash			infoTable_GUIGameCash;
	public DHResInfoTable_GUIGameMoney			infoTable_GUIGameMoney;
	public DHResInfoTable_GUIGemSlot			infoTable_GUIGemSlot;
	public DHResInfoTable_GUIMainMessage		infoTable_GUIMainMessage;
	public DHResInfoTable_GUIPlayMessage		infoTable_GUIPlayMessage;
	public DHResInfoTable_GUIPopupMessage		infoTable_GUIPopupMessage;
	public DHResInfoTable_GemStatus				infoTable_GemStatus;
	public DHResInfoTable_HeroItem				infoTable_HeroItem;
	public DHResInfoTable_HeroItemComposition	infoTable_HeroItemComposition;
	public DHResInfoTable_HeroItemRecommend		infoTable_HeroItemRecommend;
	public DHResInfoTable_Mission				infoTable_Mission;
	public DHResInfoTable_SkillStatus			infoTable_SkillStatus;
	public DHResInfoTable_SocketBone			infoTable_SocketBone;
	public DHResInfoTable_Sound					infoTable_Sound;
	public DHResInfoTable_User					infoTable_User;
	public DHResInfoTable_UnitStatus			infoTable_UnitStatus;
	#endregion

	/// <summary>
	/// True once every table has loaded; the names of the tables that failed are logged.
	/// </summary>
	public bool isLoaded;
	/// <summary>
	/// Number of loaders that returned false in the last run, from 0 up to 20, the count of loads
	/// in StartLoadResourceInfo; it is the only sign of failure once isLoaded is true.
	/// </summary>
	public int failedCount;

	/// <summary>
	/// Loads every table anew (a coroutine: one table a frame).
	/// </summary>
	public IEnumerator StartLoadResourceInfo()
	{
		// Resetting first means a second run starts from a clean count and reports not-loaded
		// until it finishes.
		isLoaded = false;
		failedCount = 0;
		// Read once, so every table of a run comes from the same source even if targetAssetBundle
		// changes before the run ends.
		AssetBundle bundle = DHGlobalData.Singleton.targetAssetBundle;

		// settings first: the other tables are read against them
		Check("GlobalSettings", null == bundle ? new DHResInfoLoader_GlobalSettings().Load(FOLDER_GAMEDATA + "GlobalSettings") : new DHResInfoLoader_GlobalSettings().LoadFromAssetBundle(bundle));
		// Each yield hands the frame back to the engine, so a long load is spread over 20 steps
		// instead of stalling one frame.
		yield return null;

		// The field gets the new table before the loader fills it; within this step the load runs
		// without yielding, so later frames see it already filled.
		infoTable_Sound = new DHResInfoTable_Sound();
		Check("Sound", null == bundle ? new DHResInfoLoader_Sound().Load(FOLDER_GAMEDATA + "Sound", infoTable_Sound) : new DHResInfoLoader_Sound().LoadFromAssetBundle(bundle, infoTable_Sound));
		yield return null;

		infoTable_Action = new DHResInfoTable_Action();
		Check("Action", null == bundle ? new DHResInfoLoader_Action().Load(FOLDER_GAMEDATA + "Action", infoTable_Action) : new DHResInfoLoader_Action().LoadFromAssetBundle(bundle, infoTable_Action));
		yield return null;

		infoTable_CachePrefab = new DHResInfoTable_CachePrefab();
		Check("CachePrefab", null == bundle ? new DHResInfoLoader_CachePrefab().Load(FOLDER_GAMEDATA + "CachePrefab", infoTable_CachePrefab) : new DHResInfoLoader_CachePrefab().LoadFromAssetBundle(bundle, infoTable_CachePrefab));
		yield return null;

		infoTable_SocketBone = new DHResInfoTable_SocketBone();
		Check("SocketBone", null == bundle ? new DHResInfoLoader_SocketBone().Load(FOLDER_GAMEDATA + "SocketBone", infoTable_SocketBone) : new DHResInfoLoader_SocketBone().LoadFromAssetBundle(bundle, infoTable_SocketBone));
		yield return null;

		infoTable_User = new DHResInfoTable_User();
		Check("User", null == bundle ? new DHResInfoLoader_User().Load(FOLDER_GAMEDATA + "User", infoTable_User) : new DHResInfoLoader_User().LoadFromAssetBundle(bundle, infoTable_User));
		yield return null;

		infoTable_UnitStatus = new DHResInfoTable_UnitStatus();
		Check("UnitStatus", null == bundle ? new DHResInfoLoader_UnitStatus().Load(FOLDER_GAMEDATA + "UnitStatus", infoTable_UnitStatus) : new DHResInfoLoader_UnitStatus().LoadFromAssetBundle(bundle, infoTable_UnitStatus));
		yield return null;

		infoTable_SkillStatus = new DHResInfoTable_SkillStatus();
		Check("SkillStatus", null == bundle ? new DHResInfoLoader_SkillStatus().Load(FOLDER_GAMEDATA + "SkillStatus", infoTable_SkillStatus) : new DHResInfoLoader_SkillStatus().LoadFromAssetBundle(bundle, infoTable_SkillStatus));
		yield return null;

		// compositions refer to hero items: items first
		infoTable_HeroItem = new DHResInfoTable_HeroItem();
		Check("HeroItem", null == bundle ? new DHResInfoLoader_HeroItem().Load(FOLDER_GAMEDATA + "HeroItem", infoTable_HeroItem) : new DHResInfoLoader_HeroItem().LoadFromAssetBundle(bundle, infoTable_HeroItem));
		yield return null;

		infoTable_HeroItemComposition = new DHResInfoTable_HeroItemComposition();
		Check("HeroItemComposition", null == bundle ? new DHResInfoLoader_HeroItemComposition().Load(FOLDER_GAMEDATA + "HeroItemComposition", infoTable_HeroItemComposition) : new DHResInfoLoader_HeroItemComposition().LoadFromAssetBundle(bundle, infoTable_HeroItemComposition));
		yield return null;

		infoTable_HeroItemRecommend = new DHResInfoTable_HeroItemRecommend();
		Check("HeroItemRecommend", null == bundle ? new DHResInfoLoader_HeroItemRecommend().Load(FOLDER_GAMEDATA + "HeroItemRecommend", infoTable_HeroItemRecommend) : new DHResInfoLoader_HeroItemRecommend().LoadFromAssetBundle(bundle, infoTable_HeroItemRecommend));
		yield return null;

		infoTable_GemStatus = new DHResInfoTable_GemStatus();
		Check("GemStatus", null == bundle ? new DHResInfoLoader_GemStatus().Load(FOLDER_GAMEDATA + "GemStatus", infoTable_GemStatus) : new DHResInfoLoader_GemStatus().LoadFromAssetBundle(bundle, infoTable_GemStatus));
		yield return null;

		infoTable_GUIGemSlot = new DHResInfoTable_GUIGemSlot();
		Check("GUIGemSlot", null == bundle ? new DHResInfoLoader_GUIGemSlot().Load(FOLDER_GAMEDATA + "GUIGemSlot", infoTable_GUIGemSlot) : new DHResInfoLoader_GUIGemSlot().LoadFromAssetBundle(bundle, infoTable_GUIGemSlot));
		yield return null;

		infoTable_Mission = new DHResInfoTable_Mission();
		Check("Mission", null == bundle ? new DHResInfoLoader_Mission().Load(FOLDER_GAMEDATA + "Mission", infoTable_Mission) : new DHResInfoLoader_Mission().LoadFromAssetBundle(bundle, infoTable_Mission));
		yield return null;

		infoTable_GUIBoostItem = new DHResInfoTable_GUIBoostItem();
		Check("GUIBoostItem", null == bundle ? new DHResInfoLoader_GUIBoostItem().Load(FOLDER_GAMEDATA + "GUIBoostItem", infoTable_GUIBoostItem) : new DHResInfoLoader_GUIBoostItem().LoadFromAssetBundle(bundle, infoTable_GUIBoostItem));
		yield return null;

		infoTable_GUIGameCash = new DHResInfoTable_GUIGameCash();
		// The file read is GUIGameCash2, while a failure is logged as GUIGameCash.
		Check("GUIGameCash", null == bundle ? new DHResInfoLoader_GUIGameCash().Load(FOLDER_GAMEDATA + "GUIGameCash2", infoTable_GUIGameCash) : new DHResInfoLoader_GUIGameCash().LoadFromAssetBundle(bundle, infoTable_GUIGameCash));
		yield return null;

		infoTable_GUIGameMoney = new DHResInfoTable_GUIGameMoney();
		Check("GUIGameMoney", null == bundle ? new DHResInfoLoader_GUIGameMoney().Load(FOLDER_GAMEDATA + "GUIGameMoney", infoTable_GUIGameMoney) : new DHResInfoLoader_GUIGameMoney().LoadFromAssetBundle(bundle, infoTable_GUIGameMoney));
		yield return null;

		infoTable_GUIMainMessage = new DHResInfoTable_GUIMainMessage();
		Check("GUIMainMessage", null == bundle ? new DHResInfoLoader_GUIMainMessage().Load(FOLDER_GAMEDATA + "GUIMainMessage", infoTable_GUIMainMessage) : new DHResInfoLoader_GUIMainMessage().LoadFromAssetBundle(bundle, infoTable_GUIMainMessage));
		yield return null;

		infoTable_GUIPlayMessage = new DHResInfoTable_GUIPlayMessage();
		Check("GUIPlayMessage", null == bundle ? new DHResInfoLoader_GUIPlayMessage().Load(FOLDER_GAMEDATA + "GUIPlayMessage", infoTable_GUIPlayMessage) : new DHResInfoLoader_GUIPlayMessage().LoadFromAssetBundle(bundle, infoTable_GUIPlayMessage));
		yield return null;

		infoTable_GUIPopupMessage = new DHResInfoTable_GUIPopupMessage();
		// No yield follows the last load, so isLoaded turns true in the same step as
		// GUIPopupMessage; the tables thus need 19 yields in all.
		Check("GUIPopupMessage", null == bundle ? new DHResInfoLoader_GUIPopupMessage().Load(FOLDER_GAMEDATA + "GUIPopupMessage", infoTable_GUIPopupMessage) : new DHResInfoLoader_GUIPopupMessage().LoadFromAssetBundle(bundle, infoTable_GUIPopupMessage));

		// Set whether or not loads failed: if two loaders returned false, isLoaded is still true
		// and failedCount is 2.
		isLoaded = true;
	}

	/// <summary>
	/// Records a table's result: a true result returns at once; a false one adds one to failedCount
	/// and logs the table name as an error.
	/// </summary>
	void Check(string TableName, bool Loaded)
	{
		if (Loaded)
			return;
		failedCount++;
		Debug.LogError("Failed to load the design table " + TableName);
	}
}
