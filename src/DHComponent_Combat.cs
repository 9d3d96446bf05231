using UnityEngine;

/// <summary>
/// A unit's fighting state: its status (the UnitStatus row of its level, with the player's gems, its items and
/// buffs), its life and magic, its experience and level, death and resurrection at its base.
/// </summary>
public class DHComponent_Combat : DHComponentBase
{
	/// <summary>
	/// The status of the unit's level (UnitStatus table).
	/// </summary>
	public DHStatusData defaultStatus = new DHStatusData();

	/// <summary>
	/// The status that the unit starts with: its level's and its player's gems.
	/// </summary>
	public DHStatusData originalStatus = new DHStatusData();

	/// <summary>
	/// The status with items and buffs: each value is the sum of the constant, ability and percent columns.
	/// </summary>
	public DHStatusData finalStatus = new DHStatusData();

	public float CurrentLifePoint;
	public float CurrentMagicPoint;
	public float CurrentPhysicalDamage;
	public float CurrentAttackSpeedRate;

	public int AccumulatedCurrentLevelExperience;
	public int RequiredExperienceToNextLevel;

	DHResInfo_UnitStatus statusInfo;

	// seconds until a dead unit comes back at its base
	float remainingResurrectionTime;

	public override bool Initialize()
	{
		if (false == DHResourceInfoManager.Singleton.infoTable_UnitStatus.contResourceInfo.TryGetValue(unitEntity.entityCode, out statusInfo))
			return false;

		SetupLevel();
		CurrentLifePoint = LifePointMax;
		CurrentMagicPoint = MagicPointMax;
		return true;
	}

	#region Status
	public float LifePointMax
	{
		get { return GetFinalStatus(DHStatusType.LifePointMax); }
	}

	public float MagicPointMax
	{
		get { return GetFinalStatus(DHStatusType.MagicPointMax); }
	}

	public float CurrentLifePointPercent
	{
		get { return LifePointMax > 0f ? CurrentLifePoint / LifePointMax : 0f; }
	}

	public float CurrentMagicPointPercent
	{
		get { return MagicPointMax > 0f ? CurrentMagicPoint / MagicPointMax : 0f; }
	}

	public float GetFinalStatus(DHStatusType Type)
	{
		return finalStatus.GetStatusReal((int)Type);
	}

	/// <summary>
	/// Sums the status again (after a level, item or buff changed). A larger maximum of life or magic raises the
	/// current value by as much; a smaller one cuts it.
	/// </summary>
	public void RefreshStatus()
	{
		float prevLifeMax = LifePointMax;
		float prevMagicMax = MagicPointMax;

		originalStatus = defaultStatus + (null == unitEntity.linkedUserData ? null : unitEntity.linkedUserData.SumOfGemStatus);
		finalStatus = originalStatus + unitEntity.Inventory.sumOfStatus + unitEntity.Buff.sumOfAffectStat;

		CurrentPhysicalDamage = GetFinalStatus(DHStatusType.PhysicalDamage);
		CurrentAttackSpeedRate = GetFinalStatus(DHStatusType.AttackSpeedRate);

		if (unitEntity.IsDead)
			return;

		CurrentLifePoint = FollowMaximum(CurrentLifePoint, prevLifeMax, LifePointMax);
		CurrentMagicPoint = FollowMaximum(CurrentMagicPoint, prevMagicMax, MagicPointMax);
	}

	static float FollowMaximum(float Current, float PrevMax, float Max)
	{
		if (Max > PrevMax)
			return Current + (Max - PrevMax);
		if (Max < PrevMax)
			return Mathf.Min(Current, Max);
		return Current;
	}

	/// <summary>
	/// Adds life and magic, up to their maximum.
	/// </summary>
	public void Recover(float LifePoint, float MagicPoint)
	{
		if (unitEntity.IsDead)
			return;

		CurrentLifePoint = Mathf.Max(CurrentLifePoint, Mathf.Min(LifePointMax, CurrentLifePoint + LifePoint));
		CurrentMagicPoint = Mathf.Max(CurrentMagicPoint, Mathf.Min(MagicPointMax, CurrentMagicPoint + MagicPoint));
	}
	#endregion

	#region Level
	// the status of the unit's level, and the experience its next level needs (the last level's at the top)
	void SetupLevel()
	{
		defaultStatus = (DHStatusData)statusInfo.contStatusPerLevel[unitEntity.level].status.Clone();
		RequiredExperienceToNextLevel = statusInfo.contStatusPerLevel[System.Math.Min(unitEntity.level + 1, statusInfo.MaxLevel)].requiredExperience;
		RefreshStatus();
	}

	/// <summary>
	/// Adds experience: each level's required experience reached (UnitStatus table) raises the level by one, up to
	/// the top level.
	/// </summary>
	public void GainExperience(int Experience)
	{
		AccumulatedCurrentLevelExperience += Experience;

		while (unitEntity.level < statusInfo.MaxLevel && AccumulatedCurrentLevelExperience >= RequiredExperienceToNextLevel)
		{
			AccumulatedCurrentLevelExperience -= RequiredExperienceToNextLevel;
			++unitEntity.level;
			SetupLevel();
		}

		if (unitEntity.level >= statusInfo.MaxLevel)
			AccumulatedCurrentLevelExperience = System.Math.Min(AccumulatedCurrentLevelExperience, RequiredExperienceToNextLevel);
	}
	#endregion

	#region Death
	/// <summary>
	/// The unit dies: it comes back at its base after its level times the resurrection wait per level, at most the
	/// longest wait (global settings).
	/// </summary>
	public void Die()
	{
		if (unitEntity.IsDead)
			return;

		DHGameDataDefine.Settings settings = DHGlobalData.Singleton.gameData.settings;
		CurrentLifePoint = 0f;
		remainingResurrectionTime = Mathf.Min(unitEntity.level * settings.waitTime_ResurrectPerLevel, settings.waitTime_ResurrectMax);
		unitEntity.OnLifeChanged();
	}

	void Resurrect()
	{
		CurrentLifePoint = LifePointMax;
		CurrentMagicPoint = MagicPointMax;
		transform.position = DHGameWorld.Singleton.TerrainMap.GetBaseInfo(unitEntity.ForceCode).posHero;
		unitEntity.OnLifeChanged();
	}
	#endregion

	/// <summary>
	/// Regenerates life and magic (per second rates), or counts down to the resurrection.
	/// </summary>
	public override void UpdateStep(float FixedTime)
	{
		if (unitEntity.IsDead)
		{
			remainingResurrectionTime -= FixedTime;
			if (remainingResurrectionTime <= 0f)
				Resurrect();
			return;
		}

		Recover(GetFinalStatus(DHStatusType.RegenerateLifeRate) * FixedTime, GetFinalStatus(DHStatusType.RegenerateMagicRate) * FixedTime);
	}
}
