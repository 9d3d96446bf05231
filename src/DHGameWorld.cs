using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The world of a match: its mission, its map, the two teams, the units (spawned from their prefabs at their base;
/// the master soul at the mission's time), and the players' commands that each turn plays (DHNetCToCTurnData).
/// </summary>
public class DHGameWorld : DHIFixedUpdatee
{
	/// <summary>
	/// Code of the first hero prefab in the CachePrefab table; a hero's is this plus its middle code.
	/// </summary>
	public const int CACHEPREFAB_CODE_HERO = 20000000;

	public const string PREFABPATH_HEROITEMSELLER = "Prefabs/NPC/HeroItemSeller";
	public const string PREFABPATH_MASTERSOUL = "Prefabs/Unit/MasterSoul";
	public const string PREFABPATH_CRYSTALHEALTHBAR = "Prefabs/UI/CrystalHealthBar";

	/// <summary>
	/// The world of the running match.
	/// </summary>
	public static DHGameWorld Singleton { get; private set; }

	public DHResInfo_Mission mission;
	public DHTerrainMap TerrainMap;

	readonly Dictionary<DHGameDataDefine.Force, DHGamePlay_TeamInfo> contTeam = new Dictionary<DHGameDataDefine.Force, DHGamePlay_TeamInfo>();

	// game time played (seconds), and the master soul once it came
	float elapsedTime;
	DHUnitEntity masterSoul;

	/// <summary>
	/// Makes the world of a mission on a map (the lockstep updator of the match must exist).
	/// </summary>
	public DHGameWorld(DHResInfo_Mission Mission, DHTerrainMap Map)
	{
		Singleton = this;
		mission = Mission;
		TerrainMap = Map;

		new DHEntityManager();
		new DHEventUpdatorManager();

		contTeam.Add(DHGameDataDefine.Force.Ataracia, new DHGamePlay_TeamInfo(DHGameDataDefine.Force.Ataracia));
		contTeam.Add(DHGameDataDefine.Force.Demonicia, new DHGamePlay_TeamInfo(DHGameDataDefine.Force.Demonicia));

		DHFixedUpdator.Singleton.AddUpdatee(this);
	}

	public DHGamePlay_TeamInfo GetTeamInfoByForce(DHGameDataDefine.Force Force)
	{
		DHGamePlay_TeamInfo team;
		contTeam.TryGetValue(Force, out team);
		return team;
	}

	#region Spawning
	/// <summary>
	/// A hero (UnitStatus code) of a team at its base, played by a user (null: none); it joins its team's heroes.
	/// Null when the hero has no prefab.
	/// </summary>
	public DHUnitEntity SpawnHero(uint EntityCode, DHGameDataDefine.Force Force, DHUserData User)
	{
		GameObject prefab;
		int prefabCode = CACHEPREFAB_CODE_HERO + (int)DHUniqueCodeInfo.GetMiddleCode(EntityCode);
		if (false == DHGameManager.Singleton.contCachePrefab.TryGetValue(prefabCode, out prefab) || null == prefab)
			return null;

		DHUnitEntity unit = Spawn(prefab, TerrainMap.GetBaseInfo(Force).posHero);
		if (null == unit)
			return null;

		unit.Initialize(EntityCode, Force, User);
		contTeam[Force].contHero.Add(unit);
		return unit;
	}

	/// <summary>
	/// The shop of a team, at its base: it trades with that team's heroes.
	/// </summary>
	public DHUnitEntity SpawnItemShop(DHGameDataDefine.Force Force)
	{
		DHUnitEntity unit = Spawn(Resources.Load(PREFABPATH_HEROITEMSELLER) as GameObject, TerrainMap.GetBaseInfo(Force).posShop);
		if (null == unit)
			return null;

		DHComponent_HeroItemShop shop = unit.GetComponent<DHComponent_HeroItemShop>();
		shop.forceCode = Force;
		shop.tradeForce = Force;
		unit.Initialize(0, Force, null);
		return unit;
	}

	/// <summary>
	/// The master soul, in the middle of the map, with its health bar over it.
	/// </summary>
	DHUnitEntity SpawnMasterSoul()
	{
		DHUnitEntity unit = Spawn(Resources.Load(PREFABPATH_MASTERSOUL) as GameObject, TerrainMap.posMasterSoul);
		if (null == unit)
			return null;

		unit.GetComponent<DHMasterSoul_HealthBar>().statusBarPrefab = Resources.Load(PREFABPATH_CRYSTALHEALTHBAR) as GameObject;
		unit.Initialize(0, DHGameDataDefine.Force.Neutral, null);
		return unit;
	}

	DHUnitEntity Spawn(GameObject Prefab, Vector3 Position)
	{
		GameObject unitObject = Object.Instantiate(Prefab) as GameObject;
		unitObject.transform.position = Position;
		return unitObject.GetComponent<DHUnitEntity>();
	}
	#endregion

	#region Turn events
	/// <summary>
	/// Plays one command of a player at the start of a turn (the world knows the purchase of items so far).
	/// </summary>
	public void OnTurnEvent(DHNetCToCTurnData Data)
	{
		switch (Data.turnEventCode)
		{
		case DHTurnEventDefine.TurnEvent.BuyHeroItem:
			DHUnitEntity unit = DHEntityManager.Singleton.GetEntityByID<DHUnitEntity>(Data.BuyHeroItem_ShooterID);
			if (null == unit || null == unit.Inventory || false == unit.enableUseHeroItemShop)
				break;

			if (unit.Inventory.BuyItem((uint)Data.BuyHeroItem_ItemCode))
				DHScene_GamePlay.Singleton.OnInventoryChanged(unit);
			break;
		}
	}
	#endregion

	#region DHIFixedUpdatee
	public string NameOfUpdatee()
	{
		return "DHGameWorld";
	}

	public void TurnStarting(DHFixedUpdator Global) { }
	public void TurnFinished(DHFixedUpdator Global) { }

	/// <summary>
	/// Game time passes: the master soul comes at the mission's time.
	/// </summary>
	public void FixedStep(DHFixedUpdator Global)
	{
		elapsedTime += DHFixedUpdator.currentStepDelta;
		if (null == masterSoul && elapsedTime >= mission.startTime_SpawnMasterSoul)
			masterSoul = SpawnMasterSoul();
	}

	public void LateFixedStep(DHFixedUpdator Global) { }
	public void TurnPaused(DHFixedUpdator Global) { }
	public void UpdateeDestroyed(DHFixedUpdator Global) { }
	#endregion
}
