using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The match scene. When it wakes it builds the match: the lockstep updator (and, in network play, the turn client),
/// the world of the mission (the room's, or the skirmish in single play) with its map, the players' heroes and the
/// teams' shops. Its first update builds the interface (HUD and shop); then each frame plays the match's steps (a
/// network match's, once the game server tells that every player has loaded).
/// </summary>
public sealed class DHScene_GamePlay :
	DHSceneBase
{
	public const string OBJECTNAME_TERRAIN = "Terrain";

	// GUIPlayMessage table
	public const int MESSAGE_VICTORY = 9100009;
	public const int MESSAGE_DEFEAT = 9100010;

	/// <summary>
	/// The running match scene; null outside a match.
	/// </summary>
	public static DHScene_GamePlay Singleton
	{
		get { return singleton; }
	}
	static DHScene_GamePlay singleton;

	#region The variables for event system
	DHSceneEvent_GamePlay sceneEvent;
	public DHUIEvent_GamePlay uiEvent;
	public DHUIEvent_GamePlay_InGameShop uiShopEvent;
	#endregion

	#region The match
	public DHGameWorld GameWorld;
	public DHGamePlay_TeamInfo MyTeamInfo;
	public DHGamePlay_TeamInfo EnemyTeamInfo;

	/// <summary>
	/// The local player's hero.
	/// </summary>
	public DHUnitEntity myCharacter;

	DHFixedUpdator fixedUpdator;

	// the players that asked this client for the match's data to rejoin, and are waited for
	readonly HashSet<long> contRestoreTargetClient = new HashSet<long>();
	#endregion

	public DHScene_GamePlay()
	{
		// Constructor is not used, because
		// this class is the total component
	}

	public override void Awake()
	{
		// Set the scene type
		this.sceneType = DHSceneBase.Type.GamePlay;

		// Set the scene name
		this.sceneName = DHSceneBase.SCENENAME_GAMEPLAY;

		// Register scene information to manager
		DHGameManager.Singleton.currScene = this;
		singleton = this;

		// Set some variables to inactive status
		this.requestEnd = false;
		this.started = false;
		this.initialized = false;

		// The world is there before any object of the scene starts
		this.InitializeMatch();
	}

	public override void Start()
	{
		// Setting FPS options
		InitializeFPS();

		// Set the variable as started
		this.started = true;
	}

	public override bool Initialize()
	{
		// start is called then activated initialize process
		if (false == started) return false;

		// Initialize base gameobject
		this.InitializeBaseGameObject();

		// Initialize Event
		this.InitializeEvent();

		// Set the variable as activated
		this.initialized = true;
		return true;
	}

	public override void Update()
	{
		// Do the initial operations
		if (false == this.initialized && false == this.Initialize())
			return;

		// Display fps
		UpdateFPS();

		// End the app..
		CheckEnd();

		// Every player has loaded (the game server's event): the network match's turns start; a rejoining player
		// has the turns played so far replayed, from the first
		if (null != DHSlaveTurnClient.Singleton && DHNetworkManager.Singleton.isEvent(DHNetworkManager.GS_Event.StartTurn))
		{
			if (DHGlobalData.RejoinState.Enable == DHGlobalData.Singleton.isRejoining)
				DHNetworkManager.Singleton.gameServer.Send_Game_StorageMsg(1);
			DHSlaveTurnClient.Singleton.SendFirstTurns();
		}

		// A player of the network match is recovering: the turns wait
		if (DHGlobalData.RecoverPrevGameState.PauseGameTurn == DHGlobalData.Singleton.recoverPrevGameState)
			fixedUpdator.Pause();

		// The match's steps
		fixedUpdator.Process(Time.deltaTime);

		// Scene process
		if (null != sceneEvent)
			sceneEvent.Process();
	}

	private void OnDestroy()
	{
		if (this == singleton)
			singleton = null;
		DHSlaveTurnClient.Release();
	}

	#region Match
	private void InitializeMatch()
	{
		bool isNetworkPlay = DHNetworkManager.Singleton.isNetworkPlay;
		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		DHNetworkManager.Singleton.ClientData.playResult.Clear();

		// The hero prefabs (Scene_Loading prepares them; a scene started by itself does here)
		DHGameManager.Singleton.PrepareCacheData(DHSceneBase.Type.GamePlay, false);

		fixedUpdator = new DHFixedUpdator(isNetworkPlay);
		if (isNetworkPlay)
		{
			new DHSlaveTurnClient();
			DHGlobalData.Singleton.gameState = DHGlobalData.GameState.GamePlaying;
			DHGlobalData.Singleton.currentGameSeed = room.randomSeed;
		}
		else
		{
			DHSlaveTurnClient.Release();
		}
		Random.seed = DHGlobalData.Singleton.currentGameSeed;

		DHTerrainMap terrainMap = transform.FindChild(OBJECTNAME_TERRAIN).GetComponent<DHTerrainMap>();
		GameWorld = new DHGameWorld(FindMission(isNetworkPlay ? room.missionID : 0u), terrainMap);

		DHUserData me = DHNetworkManager.Singleton.ClientData.UserData;
		if (isNetworkPlay)
		{
			// slots 0, 2 play for Ataracia, slots 1, 3 for Demonicia
			for (int slot = 0; slot < room.MaxUserCount; ++slot)
			{
				DHUserData user = room.GetUser(slot);
				if (null == user)
					continue;

				DHUnitEntity hero = GameWorld.SpawnHero(user.Hero, 0 == slot % 2 ? DHGameDataDefine.Force.Ataracia : DHGameDataDefine.Force.Demonicia, user);
				if (user.UserID == me.UserID)
					myCharacter = hero;
			}
		}
		else
		{
			myCharacter = GameWorld.SpawnHero(me.Hero, DHGameDataDefine.Force.Ataracia, me);
			GameWorld.SpawnHero(FindEnemyHero(me.Hero), DHGameDataDefine.Force.Demonicia, null);
		}

		DHGameDataDefine.Force myForce = null == myCharacter ? DHGameDataDefine.Force.Ataracia : myCharacter.ForceCode;
		MyTeamInfo = GameWorld.GetTeamInfoByForce(myForce);
		EnemyTeamInfo = GameWorld.GetTeamInfoByForce(DHGameDataDefine.Force.Ataracia == myForce ? DHGameDataDefine.Force.Demonicia : DHGameDataDefine.Force.Ataracia);

		GameWorld.SpawnItemShop(DHGameDataDefine.Force.Ataracia);
		GameWorld.SpawnItemShop(DHGameDataDefine.Force.Demonicia);
	}

	// the mission of a code; with none (single play), the first skirmish
	static DHResInfo_Mission FindMission(uint MissionCode)
	{
		DHResInfo_Mission mission = null;
		foreach (DHResInfo_Mission info in DHResourceInfoManager.Singleton.infoTable_Mission.contResourceInfo.Values)
		{
			if (info.code == MissionCode)
				return info;
			if (null == mission && DHGameDataDefine.GameMode.Skirmish == info.type)
				mission = info;
		}
		return mission;
	}

	// the enemy of single play: the hero chosen in the AI room; without one, the first hero of the UnitStatus table
	// other than the player's
	static uint FindEnemyHero(uint MyHero)
	{
		DHResInfo_UnitStatus chosen;
		if (DHResourceInfoManager.Singleton.infoTable_UnitStatus.contResourceInfo.TryGetValue(DHMyInfoManager.Singleton.selectedEnemyAIHero, out chosen)
			&& 0 != (chosen.typeInfo & DHGameDataDefine.ENTITYTYPE_HERO))
			return chosen.entityCode;

		List<uint> heroes = new List<uint>();
		foreach (DHResInfo_UnitStatus info in DHResourceInfoManager.Singleton.infoTable_UnitStatus.contResourceInfo.Values)
		{
			if (info.entityCode != MyHero && 0 != (info.typeInfo & DHGameDataDefine.ENTITYTYPE_HERO))
				heroes.Add(info.entityCode);
		}
		heroes.Sort();
		return heroes.Count > 0 ? heroes[0] : MyHero;
	}

	/// <summary>
	/// The instance id of a player's hero, or DHEventDefine.INVALID_ID.
	/// </summary>
	public int GetHeroInstanceIDFromUserID(long UserID)
	{
		foreach (DHGamePlay_TeamInfo team in new DHGamePlay_TeamInfo[] { MyTeamInfo, EnemyTeamInfo })
		{
			foreach (DHUnitEntity hero in team.contHero)
			{
				if (null != hero && null != hero.linkedUserData && hero.linkedUserData.UserID == UserID)
					return hero.instanceID;
			}
		}
		return DHEventDefine.INVALID_ID;
	}

	/// <summary>
	/// A hero died or came back.
	/// </summary>
	public void OnUnitLifeChanged(DHUnitEntity Unit)
	{
		if (null != uiEvent && (MyTeamInfo.contHero.Contains(Unit) || EnemyTeamInfo.contHero.Contains(Unit)))
			uiEvent.UpdateUserState();
	}

	/// <summary>
	/// A hero bought or lost an item.
	/// </summary>
	public void OnInventoryChanged(DHUnitEntity Unit)
	{
		if (null != uiShopEvent && Unit == myCharacter)
			uiShopEvent.UpdateItemSlotImage();
	}

	/// <summary>
	/// The match is over: its steps stop, the message and the result panel show who won.
	/// </summary>
	public void EndMatch(bool IsVictory)
	{
		fixedUpdator.Pause();

		DHGameRoomData room = DHNetworkManager.Singleton.currRoom;
		if (null != room)
			room.state = DHGameRoomData.RoomState.GamePlayFinished;
		if (DHNetworkManager.Singleton.isNetworkPlay)
			DHNetworkManager.Singleton.gameServer.Send_Game_Result(room.ChannelNumber, room.RoomNumber);

		uiEvent.playMessageView.PlayMessage(IsVictory ? MESSAGE_VICTORY : MESSAGE_DEFEAT);
		uiEvent.ShowResult();
	}
	#endregion

	#region Pause (single play) and the network's pause
	public void SetPause()
	{
		fixedUpdator.Pause();
	}

	public void SetResume()
	{
		fixedUpdator.Resume();
	}

	/// <summary>
	/// The network match goes on after a player's recovery, with a new seed for the random numbers.
	/// </summary>
	public void GameResumedWithNewRandomSeed(int Seed)
	{
		DHGlobalData.Singleton.currentGameSeed = Seed;
		Random.seed = Seed;
		fixedUpdator.Resume();
	}

	public void AddRestoreTargetClient(long UserID)
	{
		contRestoreTargetClient.Add(UserID);
	}

	/// <summary>
	/// A player that left is not waited for in the recovery any more.
	/// </summary>
	public void RemoveRestoreTargetClient(long UserID)
	{
		contRestoreTargetClient.Remove(UserID);
	}
	#endregion

	#region Shop
	public void SelectItem(Transform ItemTransform)
	{
		if (null == this.uiShopEvent)
			return;

		this.uiShopEvent.SelectItem(ItemTransform);
	}

	public void SelectFilter(DHUIEvent_GamePlay_InGameShop.ShopItemFilter Filter)
	{
		if (null == this.uiShopEvent)
			return;

		this.uiShopEvent.SelectFilter(Filter);
	}
	#endregion

	#region Initialize Event
	private void InitializeEvent()
	{
		// Create scene event
		sceneEvent = new DHSceneEvent_GamePlay(this);
		sceneEvent.Initialize();

		// Create ui event
		uiEvent = new DHUIEvent_GamePlay(this);
		uiEvent.Initialize();

		// Create the shop's ui event
		uiShopEvent = new DHUIEvent_GamePlay_InGameShop(this);
		uiShopEvent.Initialize();
	}
	#endregion
}
