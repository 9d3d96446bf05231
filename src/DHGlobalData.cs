using System.Text.Json;
using UnityEngine;

/// <summary>
/// Game state that lives across scenes: the design settings, the game-data bundle, the state of the current match
/// and what is kept of the last one for a rejoin.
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

	/// <summary>
	/// Tells Scene_Loading whether the loaded scene may start.
	/// </summary>
	public delegate bool LoadingIsComplete();

	public bool isStartedFromIntro;

	#region game data
	/// <summary>
	/// The global settings of the design data (DHResInfoLoader_GlobalSettings).
	/// </summary>
	public DHGameDataDefine gameData;

	/// <summary>
	/// The downloaded game-data bundle; when set, the design tables load from it instead of Resources.
	/// </summary>
	public AssetBundle targetAssetBundle;

	/// <summary>
	/// The game-data version that the web server has (the bundle's version).
	/// </summary>
	public int newestDataVersion;

	/// <summary>
	/// Where the game-data bundle of a build is downloaded from (the web server).
	/// </summary>
	public string GetGameDataURL(DHBuildOptionDefine.Production Production)
	{
		return DHWebServerRequest.baseURL.TrimEnd('/') + "/gamedata/" + Production.ToString();
	}

	/// <summary>
	/// The unique code of the basic hero of a form (high 3, middle: the hero).
	/// </summary>
	public uint ConvertBasicEntityFromForm(DHGameDataDefine.EntityForm Form)
	{
		uint middle = 0;
		switch (Form)
		{
		case DHGameDataDefine.EntityForm.Hero_Magician:			middle = 4;		break;
		case DHGameDataDefine.EntityForm.Hero_Berserker:		middle = 6;		break;
		case DHGameDataDefine.EntityForm.Hero_Minotour:			middle = 8;		break;
		case DHGameDataDefine.EntityForm.Hero_SpringDoll:		middle = 9;		break;
		case DHGameDataDefine.EntityForm.Hero_Hunter:			middle = 10;	break;
		case DHGameDataDefine.EntityForm.Hero_BatGorilla:		middle = 12;	break;
		case DHGameDataDefine.EntityForm.Hero_DevilSummoner:	middle = 13;	break;
		case DHGameDataDefine.EntityForm.Hero_IllusionMagician:	middle = 14;	break;
		case DHGameDataDefine.EntityForm.Hero_Bella:			middle = 15;	break;
		case DHGameDataDefine.EntityForm.Hero_Lucal:			middle = 16;	break;
		default:												return 0;
		}
		return DHUniqueCodeInfo.MakeUniqueCode(3u, middle, 0u);
	}
	#endregion

	#region match state
	public enum RejoinState
	{
		None,
		Enable,
		Disable,
	}

	public enum GameState
	{
		Null,
		JoinSuccess,
		JoinFailed,
		GamePlaying,
		RejoinStart,
		RejoinReady,
	}

	public enum RecoverPrevGameState
	{
		None,
		PauseGameTurn,
		RequestRecoverGameData,
		FailedRecoverGameData,
	}

	/// <summary>
	/// How a force stands to the player's force.
	/// </summary>
	public enum ForceRelationship
	{
		Neutral,
		Ally,
		Enemy,
	}

	/// <summary>
	/// One chart per force of the player (DHGameDataDefine.Force: Neutral, Ataracia, Demonicia), giving how each force
	/// stands to it; a single play puts the player on Ataracia, chart 1.
	/// </summary>
	public readonly ForceRelationship[][] FORCE_RELATIONSHIP_CHART = new ForceRelationship[][]
	{
		new ForceRelationship[] { ForceRelationship.Neutral, ForceRelationship.Neutral, ForceRelationship.Neutral },
		new ForceRelationship[] { ForceRelationship.Neutral, ForceRelationship.Ally, ForceRelationship.Enemy },
		new ForceRelationship[] { ForceRelationship.Neutral, ForceRelationship.Enemy, ForceRelationship.Ally },
	};

	/// <summary>
	/// The chart of the match being prepared or played.
	/// </summary>
	public ForceRelationship[] currForceRelationship;

	public RejoinState isRejoining = RejoinState.None;
	public GameState gameState = GameState.Null;
	public RecoverPrevGameState recoverPrevGameState = RecoverPrevGameState.None;
	public long snapShotProviderID;
	public int currentGameSeed;
	public bool isWarReady;
	#endregion

	#region previous room (rejoin)
	public const string PREFERENCEKEY_PREVIOUS_ROOM = "PreviousRoomInfo";

	/// <summary>
	/// What is kept of the last match that started, so that an interrupted player can rejoin it, also after a
	/// restart (it is saved in PlayerPrefs).
	/// </summary>
	public class PreviousRoomInfo
	{
		public struct ClientData
		{
			public sbyte clientLevel;
			public string nickname;
			public uint selectedHero;
			public uint selectedSkin;
		}

		public string lastPlayAccount = string.Empty;
		public string serverAddress = string.Empty;
		public int channelNumber = DHGameDataDefine.GAMECHANNEL_ID_INVALID;
		public int roomNumber = DHGameDataDefine.GAMEROOM_ID_INVALID;
		public long roomMasterUSN = DHGameDataDefine.USERID_INVALID;
		public long logID = DHGameDataDefine.GAMELOG_ID_INVALID;
		public uint selectedMyHero;
		public uint selectedMySkin;
		public ClientData[] allPlayersHero;

		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Reads the saved info, or none.
		/// </summary>
		public void Initialize()
		{
			PreviousRoomInfo saved = new PreviousRoomInfo();
			string text = PlayerPrefs.GetString(PREFERENCEKEY_PREVIOUS_ROOM);
			if (false == string.IsNullOrEmpty(text))
				saved = JsonSerializer.Deserialize<PreviousRoomInfo>(text, options);
			CopyFrom(saved);
		}

		internal void Save()
		{
			PlayerPrefs.SetString(PREFERENCEKEY_PREVIOUS_ROOM, JsonSerializer.Serialize(this, options));
		}

		internal void CopyFrom(PreviousRoomInfo Other)
		{
			lastPlayAccount = Other.lastPlayAccount;
			serverAddress = Other.serverAddress;
			channelNumber = Other.channelNumber;
			roomNumber = Other.roomNumber;
			roomMasterUSN = Other.roomMasterUSN;
			logID = Other.logID;
			selectedMyHero = Other.selectedMyHero;
			selectedMySkin = Other.selectedMySkin;
			allPlayersHero = Other.allPlayersHero;
		}
	}

	public PreviousRoomInfo PrevRoomInfo = new PreviousRoomInfo();

	public void SavePreviousRoomInfo(PreviousRoomInfo Info)
	{
		PrevRoomInfo.CopyFrom(Info);
		PrevRoomInfo.Save();
	}

	public bool IsPreviousRoomInfoExists()
	{
		return DHGameDataDefine.GAMELOG_ID_INVALID != PrevRoomInfo.logID;
	}

	public void DeletePreviousRoomInfo()
	{
		PrevRoomInfo.CopyFrom(new PreviousRoomInfo());
		PlayerPrefs.DeleteKey(PREFERENCEKEY_PREVIOUS_ROOM);
	}
	#endregion
}
