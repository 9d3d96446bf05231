using System.Collections.Generic;

/// <summary>
/// One mission (map setup) of the Mission design table: game mode, map, starting money, master-soul timers, the
/// minion spawning rule of each force with its turret layout, and the neutral units.
/// </summary>
public class DHResInfo_Mission
{
	public uint							code						= 0;
	public DHGameDataDefine.GameMode	type						= DHGameDataDefine.GameMode.Invalid;
	public int							linkedMapCode				= 0;

	public int							maxGeneratedMinionCount		= 0;	//< -1: no limit
	public int							givenMoneyAtStarted			= 0;

	public float						startTime_SpawnMasterSoul	= 0f;
	public float						respawnTime_MasterSoul		= 0f;

	public string						MapName						= string.Empty;
	public int							MapImage					= 0;
	public string						MissionTitle				= string.Empty;
	public string						MissiontInfo				= string.Empty;

	public NeutralUnit[]				contNeutralUnit				= new NeutralUnit[0];

	// Spawning rule of each force, indexed by DHGameDataDefine.Force
	Spawning[]							m_contSpawning				= new Spawning[(int)DHGameDataDefine.Force.Max];

	#region Spawning
	public void SetSpawningInfo(DHGameDataDefine.Force ForceCode, Spawning Info)
	{
		if (ForceCode <= DHGameDataDefine.Force.Invalid || ForceCode >= DHGameDataDefine.Force.Max)
		{
			return;
		}

		m_contSpawning[(int)ForceCode] = Info;
	}

	/// <summary>
	/// The minion spawning rule of one force (a "Rule" of "ForceRules").
	/// </summary>
	public class Spawning
	{
		public DHGameDataDefine.Force	forceCode						= DHGameDataDefine.Force.Invalid;
		public float					time_WaitForSpawnMinion			= 0f;

		public uint						basicMinionCode_Melee			= 0;
		public int[]					spawnningCountPerTurn_Melee		= new int[3];	//< per stage

		public uint						basicMinionCode_Ranged			= 0;
		public int[]					spawnningCountPerTurn_Ranged	= new int[3];	//< per stage

		public uint						basicMinionCode_MightyMinion	= 0;
		public int[]					spawnningCountPerTurn_MightyMinion	= new int[3];	//< per stage

		public uint						superMinionCode					= 0;
		public int						spawningCountPerTurn_SuperMinion	= 0;

		public float					spawningTimeInterval			= 0f;
		public int						maxAccumulatedAllSummoning		= 0;	//< -1: no limit

		public TurretArrangement		turretArrangementInfo			= null;
	}
	#endregion

	#region Turret arrangement
	/// <summary>
	/// The turrets of a force by citadel tier.
	/// </summary>
	public class TurretArrangement
	{
		public int			citadelTier				= 0;
		public List<Info>	contArrangementInfo		= new List<Info>();

		/// <summary>
		/// One turret: its position object, its entity and its tier.
		/// </summary>
		public class Info
		{
			public int		idxPosition		= 0;
			public uint		entityCode		= 0;
			public int		tier			= 0;
		}
	}
	#endregion

	#region Neutral unit
	/// <summary>
	/// A neutral unit: where it stands, when it respawns and the roulette of affects it gives.
	/// </summary>
	public class NeutralUnit
	{
		public uint						entityCode				= 0;
		public int						idxPositionObject		= 0;
		public float					respawnTimeInterval		= 0f;
		public DHBuffDefine.RouletteType	rouletteType		= DHBuffDefine.RouletteType.Invalid;
		public DHBuffDefine.Code[]		contAffect				= new DHBuffDefine.Code[0];
	}
	#endregion
}
