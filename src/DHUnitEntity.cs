using UnityEngine;

/// <summary>
/// A unit of a match (hero, minion, structure, monster) and the components that drive it. The world spawns it from
/// a prefab that lists its components, and initializes it; from then on it plays each lockstep step of the match
/// (DHFixedUpdator) through its components, and hears the events sent to it (DHEventManager).
/// </summary>
public class DHUnitEntity : MonoBehaviour, DHIFixedUpdatee, DHIEventListener
{
	public int instanceID = DHEventDefine.INVALID_ID;

	/// <summary>
	/// The unit's code in the UnitStatus table (0: a unit without status, such as the shop).
	/// </summary>
	public uint entityCode;

	public DHGameDataDefine.EntityForm formCode = DHGameDataDefine.EntityForm.Invalid;
	public DHGameDataDefine.Force ForceCode = DHGameDataDefine.Force.Invalid;
	public sbyte level = 1;

	/// <summary>
	/// The player of a hero (null for other units).
	/// </summary>
	public DHUserData linkedUserData;

	/// <summary>
	/// The hero may trade with its team's shop (near it, or dead); the shop sets it.
	/// </summary>
	public bool enableUseHeroItemShop;

	#region Components
	public DHComponent_Combat Combat;
	public DHComponent_Inventory Inventory;
	public DHComponent_Buff Buff;
	public DHComponent_Skill Skill;
	public DHComponent_Action Action;
	public DHComponent_Animation AnimComponent;

	public DHComponent_Buff BasisBuff
	{
		get { return Buff; }
	}

	DHComponentBase[] contComponent;
	#endregion

	int lockstepID = -1;

	private void Awake()
	{
		Combat = GetComponent<DHComponent_Combat>();
		Inventory = GetComponent<DHComponent_Inventory>();
		Buff = GetComponent<DHComponent_Buff>();
		Skill = GetComponent<DHComponent_Skill>();
		Action = GetComponent<DHComponent_Action>();
		AnimComponent = GetComponent<DHComponent_Animation>();
		contComponent = GetComponents<DHComponentBase>();
	}

	/// <summary>
	/// Makes the unit one of the match: its id, status code, team and player; its components start, and it joins the
	/// lockstep.
	/// </summary>
	public void Initialize(uint EntityCode, DHGameDataDefine.Force Force, DHUserData User)
	{
		entityCode = EntityCode;
		ForceCode = Force;
		linkedUserData = User;
		instanceID = DHEntityManager.Singleton.AddEntity(this);

		foreach (DHComponentBase component in contComponent)
			component.Initialize();

		if (null != Action)
			Action.ChangeAction(DHAction.Type.Idle);

		lockstepID = DHFixedUpdator.Singleton.AddUpdatee(this);
	}

	private void OnDestroy()
	{
		if (null != DHFixedUpdator.Singleton)
			DHFixedUpdator.Singleton.RemoveUpdatee(lockstepID);
	}

	#region State
	public bool IsDead
	{
		get { return null != Combat && Combat.CurrentLifePoint <= 0f; }
	}

	public bool IsAlive
	{
		get { return false == IsDead; }
	}

	public Vector3 Position
	{
		get { return transform.position; }
	}

	/// <summary>
	/// The unit died or came back.
	/// </summary>
	public void OnLifeChanged()
	{
		if (null != Action)
			Action.ChangeAction(IsDead ? DHAction.Type.Die : DHAction.Type.Idle);

		if (null != DHScene_GamePlay.Singleton)
			DHScene_GamePlay.Singleton.OnUnitLifeChanged(this);
	}
	#endregion

	#region Status
	public float LifePoint				{ get { return Combat.CurrentLifePoint; } }
	public float LifePointMax			{ get { return Combat.LifePointMax; } }
	public float MagicPoint				{ get { return Combat.CurrentMagicPoint; } }
	public float MagicPointMax			{ get { return Combat.MagicPointMax; } }
	public float PhysicalDamage			{ get { return Combat.CurrentPhysicalDamage; } }
	public float RegenerateLifeRate		{ get { return Combat.GetFinalStatus(DHStatusType.RegenerateLifeRate); } }
	public float RegenerateMagicRate	{ get { return Combat.GetFinalStatus(DHStatusType.RegenerateMagicRate); } }
	public float PhysicalDefence		{ get { return Combat.GetFinalStatus(DHStatusType.PhysicalDefence); } }
	public float PhysicalPenetration	{ get { return Combat.GetFinalStatus(DHStatusType.PhysicalPenetration); } }
	public float MagicalDamage			{ get { return Combat.GetFinalStatus(DHStatusType.MagicalDamage); } }
	public float MagicalDefence			{ get { return Combat.GetFinalStatus(DHStatusType.MagicalDefence); } }
	public float MagicalPenetration		{ get { return Combat.GetFinalStatus(DHStatusType.MagicalPenetration); } }
	public float CriticalStrikeRate		{ get { return Combat.GetFinalStatus(DHStatusType.CriticalStrikeRate); } }
	public float EvasionRate			{ get { return Combat.GetFinalStatus(DHStatusType.EvasionRate); } }
	public float ReduceCooldownTimeRate	{ get { return Combat.GetFinalStatus(DHStatusType.ReduceCooldownTimeRate); } }
	public float MoveSpeed				{ get { return Combat.GetFinalStatus(DHStatusType.MoveSpeed); } }
	public float AttackRange			{ get { return Combat.GetFinalStatus(DHStatusType.AttackRange); } }
	#endregion

	#region DHIFixedUpdatee
	public string NameOfUpdatee()
	{
		return "DHUnitEntity";
	}

	public void TurnStarting(DHFixedUpdator Global) { }
	public void TurnFinished(DHFixedUpdator Global) { }

	public void FixedStep(DHFixedUpdator Global)
	{
		foreach (DHComponentBase component in contComponent)
			component.UpdateStep(DHFixedUpdator.currentStepDelta);
	}

	public void LateFixedStep(DHFixedUpdator Global) { }
	public void TurnPaused(DHFixedUpdator Global) { }
	public void UpdateeDestroyed(DHFixedUpdator Global) { }
	#endregion

	#region DHIEventListener
	/// <summary>
	/// OnDeath kills the unit; RemoveBuff takes its buffs off.
	/// </summary>
	public void OnEvent(DHEventObject EventObject)
	{
		switch (EventObject.eventType)
		{
		case DHEventDefine.Type.OnDeath:
			if (null != Combat)
				Combat.Die();
			break;

		case DHEventDefine.Type.RemoveBuff:
			if (null != Buff)
				Buff.RemoveAllBuffs();
			break;
		}
	}
	#endregion
}
