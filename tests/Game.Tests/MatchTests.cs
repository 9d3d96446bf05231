/*
 * Drives the gameplay scene frame by frame with Player and checks what a match produces: the
 * spawned heroes and HUD, turn counting, console cheats, pause, shop purchases, death and respawn,
 * effects, sounds and the result panel. The constructor loads the resource tables and sets the
 * shared singletons each test reads, and Dispose puts the game state back to Null. Most tests call
 * StartMatch, act through the path helpers Transform, Find, Click and Console, and advance time
 * with RunSeconds. Network tests first build a room, locally with InNetworkRoom or through a
 * BattleFieldServer with InServerRoom, before the scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using BattleFieldCommon.Operations;
using ExitGames.Client.Photon;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The match (Scene_GamePlay): the world and its heroes, the HUD, the lockstep turns, the cheat console, pause, the
/// in-match shop, messages and the end of the match.
/// </summary>
public class MatchTests : Frames
{
	/// <summary>
	/// An empty behaviour that gives the table-loading coroutine a MonoBehaviour to run on.
	/// </summary>
	class Runner : MonoBehaviour
	{
	}

	// counts the steps of each turn, as the updator calls its updatees
	class StepCounter : DHIFixedUpdatee
	{
		/// <summary>
		/// One entry per complete turn, each the number of FixedStep calls between its TurnStarting
		/// and TurnFinished; the test compares every entry with STEP_COUNT_PER_TURN.
		/// </summary>
		public List<int> stepsOfTurn = new List<int>();
		/// <summary>
		/// Starting below zero keeps the partial turn in which the counter is registered out of the
		/// list, because counting only begins once TurnStarting resets steps to 0.
		/// </summary>
		int steps = -1;	// -1: added within a turn

		public string NameOfUpdatee() { return "StepCounter"; }
		public void TurnStarting(DHFixedUpdator Global) { steps = 0; }
		/// <summary>
		/// Records a turn only after at least one TurnStarting, so a turn that finishes before the
		/// first start adds nothing.
		/// </summary>
		public void TurnFinished(DHFixedUpdator Global) { if (steps >= 0) stepsOfTurn.Add(steps); }
		public void FixedStep(DHFixedUpdator Global) { if (steps >= 0) ++steps; }
		public void LateFixedStep(DHFixedUpdator Global) { }
		public void TurnPaused(DHFixedUpdator Global) { }
		public void UpdateeDestroyed(DHFixedUpdator Global) { }
	}

	/// <summary>
	/// Each path begins with a scene root's name; Transform splits it at the first slash.
	/// </summary>
	const string UI = "SceneRoot_GamePlay/UIScreenSpace/Camera/";
	const string HUD = UI + "NGUIAnchor_TopLeft/NGUIPanel_Main/HeroStatus/";
	const string SHOP = UI + "NGUIAnchor_Center/NGUIPanel_Shop/";
	/// <summary>
	/// SCORE has no trailing slash, so Transform(SCORE) reaches the panel itself and row paths are
	/// appended with a leading slash.
	/// </summary>
	const string SCORE = UI + "NGUIAnchor_Center/NGUIPanel_Score";

	/// <summary>
	/// Entity codes: Magician is the player's hero, Berserker the enemy a match spawns while
	/// selectedEnemyAIHero is 0, and Minotour the enemy the AI room picks after one NextHero click.
	/// </summary>
	static readonly uint Magician = DHUniqueCodeInfo.MakeUniqueCode(3, 4, 0);
	static readonly uint Berserker = DHUniqueCodeInfo.MakeUniqueCode(3, 6, 0);
	static readonly uint Minotour = DHUniqueCodeInfo.MakeUniqueCode(3, 8, 0);
	static readonly uint DullEdgedSword = DHUniqueCodeInfo.MakeUniqueCode(6, 1, 1);

	/// <summary>
	/// User 7 named Tester; the same instance goes into the client data, and the spawn test expects
	/// the hero's linkedUserData to be this very object.
	/// </summary>
	readonly DHUserData me = new DHUserData(7, "Tester");

	/// <summary>
	/// Every test needs the resource tables, so their loading coroutine runs first and the test
	/// fails if isLoaded is not set within RunUntil's limit of 100; the rest resets singletons that
	/// may still hold an earlier test's values.
	/// </summary>
	public MatchTests()
	{
		DHResourceInfoManager tables = DHResourceInfoManager.Singleton;
		new GameObject("Loader").AddComponent<Runner>().StartCoroutine(tables.StartLoadResourceInfo());
		Assert.True(Player.RunUntil(() => tables.isLoaded, 100));

		// The hero set here is the one the scene is expected to spawn as myCharacter.
		me.Hero = Magician;
		DHNetworkManager.Singleton.ClientData = new DHClientData(7, "guid", me);
		DHGlobalData.Singleton.recoverPrevGameState = DHGlobalData.RecoverPrevGameState.None;
		DHMyInfoManager.Singleton.selectedEnemyAIHero = 0;
	}

	/// <summary>
	/// The game state is put back to Null before the base cleanup, so the next test's scene does
	/// not start from this match's state.
	/// </summary>
	public override void Dispose()
	{
		DHGlobalData.Singleton.gameState = DHGlobalData.GameState.Null;
		base.Dispose();
	}

	/// <summary>
	/// A loaded level only takes effect later in the frame, so two frames run before the scene's
	/// Singleton is read; tests that read the HUD run one frame more.
	/// </summary>
	static DHScene_GamePlay StartMatch()
	{
		Application.LoadLevel(DHSceneBase.SCENENAME_GAMEPLAY);
		Player.RunFrame();
		Player.RunFrame();
		return DHScene_GamePlay.Singleton;
	}

	// a room of the game server with the player in slot 0 and the others after it
	void InNetworkRoom(params DHUserData[] Others)
	{
		// The room is built locally with no server round-trip; the player takes slot 0 and
		// Others[i] slot i + 1, so one other user lands in slot 1.
		DHGameRoomData room = DHGameRoomData.CreateGameRoom(1, 1, 2, "room", true, false, default(ROOM_RULE), ROOM_WARINFO.Type_Normal, 0u, 5);
		room.AddUser(me, 0);
		for (int i = 0; i < Others.Length; ++i)
			room.AddUser(Others[i], i + 1);
		// Only currRoom and the network flag are set, which is enough for the scene to load as a
		// networked match with these users.
		DHNetworkManager.Singleton.currRoom = room;
		DHNetworkManager.Singleton.isNetworkPlay = true;
	}

	// the player alone in a room of the game-server stand-in (at the settings' address), its war started and loaded
	DHNetworkManager InServerRoom()
	{
		// A BattleFieldServer is created at the address the network manager uses; each request is
		// followed by 0.1 s of frames so its answer arrives before the next request needs it.
		DHNetworkManager net = DHNetworkManager.Singleton;
		new BattleFieldServer(net.adress_GameServer);
		net.ConfirmPreviousGame();
		RunSeconds(0.1f);
		net.gameServer.Send_Game_RoomCreate(net.ClientData.channel);
		RunSeconds(0.1f);
		// currRoom is read only after the RoomCreate answer; its channel and room numbers address
		// the hero, ready and loading requests that follow.
		DHGameRoomData room = net.currRoom;
		net.gameServer.Send_Game_ChangeHero(room.ChannelNumber, room.RoomNumber, (int)Magician);
		net.gameServer.Send_Game_WarReady(room.ChannelNumber, room.RoomNumber, 1);
		RunSeconds(0.1f);
		net.gameServer.Send_Game_Loading(room.ChannelNumber, room.RoomNumber, 100);
		RunSeconds(0.1f);
		// The network flag is set last, after the server steps, so the scene started next treats
		// the match as networked.
		net.isNetworkPlay = true;
		return net;
	}

	/// <summary>
	/// Rounds Seconds / Player.frameTime to a whole number of frames; with a 0.02 s frame time, for
	/// example, 0.3 s runs 15 frames, and anything under half a frame runs none.
	/// </summary>
	static void RunSeconds(float Seconds)
	{
		for (int i = 0; i < Mathf.RoundToInt(Seconds / Player.frameTime); ++i)
			Player.RunFrame();
	}

	static T Find<T>(string Path) where T : Component
	{
		return Transform(Path).GetComponent<T>();
	}

	/// <summary>
	/// GameObject.Find only sees active objects, so the part before the first slash must name an
	/// active root; the rest goes to Transform.Find, which also reaches inactive children. A path
	/// without a slash makes IndexOf return -1, and Substring then throws.
	/// </summary>
	static Transform Transform(string Path)
	{
		int slash = Path.IndexOf('/');
		return GameObject.Find(Path.Substring(0, slash)).transform.Find(Path.Substring(slash + 1));
	}

	/// <summary>
	/// A UI tap is imitated by sending OnClick to the object's behaviours; SendMessage by default
	/// logs an error when none handles it.
	/// </summary>
	static void Click(string Path)
	{
		Transform(Path).gameObject.SendMessage("OnClick");
	}

	/// <summary>
	/// The cheat panel is activated first so its input and Console button respond; the command runs
	/// inside the click, and callers read its effect right away, as the LevelUpEnemy check does
	/// with no frame in between.
	/// </summary>
	static void Console(string Command)
	{
		Transform(UI + "NGUIAnchor_TopLeft/NGUIPanel_Cheat").gameObject.SetActive(true);
		Find<NGUIInput>(UI + "NGUIAnchor_TopLeft/NGUIPanel_Cheat/Input").text = Command;
		Click(UI + "NGUIAnchor_TopLeft/NGUIPanel_Cheat/Console");
	}

	[Fact]
	public void TheMatchSpawnsThePlayersHeroTheEnemyAndTheHud()
	{
		DHScene_GamePlay scene = StartMatch();
		// One more frame lets the HUD labels fill before they are read.
		Player.RunFrame();

		DHUnitEntity hero = scene.myCharacter;
		Assert.Equal(Magician, hero.entityCode);
		Assert.Same(me, hero.linkedUserData);
		Assert.Equal(DHGameDataDefine.Force.Ataracia, scene.MyTeamInfo.ForceCode);
		// (-40, 0, 0) is the player's spawn point; the respawn test expects the hero back at the
		// same spot.
		Assert.Equal(new Vector3(-40, 0, 0), hero.Position);
		Assert.Equal(Berserker, scene.EnemyTeamInfo.contHero[0].entityCode);

		// Level-1 Magician values from the tables: 420 life, 300 mana and 700 starting gold.
		Assert.Equal("420 / 420", Find<NGUILabel>(HUD + "HeroHpLabel").text);
		Assert.Equal("300 / 300", Find<NGUILabel>(HUD + "HeroMpLabel").text);
		Assert.Equal("1", Find<NGUILabel>(HUD + "HeroLevelLabel").text);
		Assert.Equal("700", Find<NGUILabel>(HUD + "HeroMoneyLabel").text);
		Assert.Equal(1f, Find<NGUISlider>(HUD + "HeroHpProgress").sliderValue);
		Assert.Equal("Hero_Magician_Line", Find<NGUISprite>(HUD + "HeroFace").spriteName);
		Assert.Equal("Lv.1", Find<NGUILabel>(SCORE + "/Red_Hero1_Score/HeroLevel").text);
	}

	[Fact]
	public void SinglePlayTurnsAdvanceWithTimeAndEachTurnHasItsSteps()
	{
		DHScene_GamePlay scene = StartMatch();
		// The counter is added mid-turn, so it only starts counting at the next TurnStarting.
		StepCounter counter = new StepCounter();
		DHFixedUpdator.Singleton.AddUpdatee(counter);
		int turn = DHFixedUpdator.Singleton.CurrentTurn;

		RunSeconds(3f);

		// a turn is 4 steps of 0.05 s: 3 s are 15 turns; gold comes 2 a second
		Assert.InRange(DHFixedUpdator.Singleton.CurrentTurn - turn, 14, 16);
		Assert.All(counter.stepsOfTurn, steps => Assert.Equal(DHFixedUpdator.STEP_COUNT_PER_TURN, steps));
		// 700 starting gold plus 2 a second for 3 s gives 706.
		Assert.Equal(706, scene.myCharacter.Inventory.Money);
	}

	[Fact]
	public void TheConsoleLevelsTheHeroUpAndGivesABuffThatEnds()
	{
		DHScene_GamePlay scene = StartMatch();

		// LevelUp 1 raises the player's hero by one level; a frame is run before the HUD labels
		// are read.
		Console("LevelUp 1");
		Player.RunFrame();
		Assert.Equal(2, scene.myCharacter.level);
		Assert.Equal("2", Find<NGUILabel>(HUD + "HeroLevelLabel").text);
		// Level 2 life is 480, which is 60 more than level 1's 420.
		Assert.Equal("480 / 480", Find<NGUILabel>(HUD + "HeroHpLabel").text);

		// With the argument 5, the enemy hero is still expected to end at level 3.
		Console("LevelUpEnemy 5");
		Assert.Equal(3, scene.EnemyTeamInfo.contHero[0].level);

		float speed = scene.myCharacter.MoveSpeed;
		// IncSpeed adds its argument to MoveSpeed as a buff; after 10.5 s of frames the speed is
		// back to its base value, so the buff ends within that time.
		Console("IncSpeed 2");
		Assert.Equal(speed + 2f, scene.myCharacter.MoveSpeed);
		RunSeconds(10.5f);
		Assert.Equal(speed, scene.myCharacter.MoveSpeed);
	}

	[Fact]
	public void PauseStopsTheTurnsOfASinglePlayMatchUntilResume()
	{
		StartMatch();
		// Turns are read after Pause is clicked, so a full second of frames must leave the turn
		// count unchanged until Resume.
		Click(UI + "NGUIAnchor_TopRight/NGUIPanel_Menu/Pause");
		int turn = DHFixedUpdator.Singleton.CurrentTurn;
		RunSeconds(1f);
		Assert.Equal(turn, DHFixedUpdator.Singleton.CurrentTurn);

		Click(UI + "NGUIAnchor_TopRight/NGUIPanel_Menu/Resume");
		RunSeconds(1f);
		Assert.True(DHFixedUpdator.Singleton.CurrentTurn > turn);
	}

	[Fact]
	public void TheShopShowsATabAndTheHeroNearItsShopBuysAnItem()
	{
		DHScene_GamePlay scene = StartMatch();
		RunSeconds(1.2f);

		// a tap on the team's shop opens the panel; a tab shows its items only
		GameObject shop = Object.FindObjectOfType<DHComponent_HeroItemShop>().gameObject;
		// OnEventClick is sent to the world shop object, and the panel opens synchronously.
		shop.SendMessage("OnEventClick");
		Assert.True(scene.uiShopEvent.PanelShop.gameObject.activeSelf);
		// Filter_Defence shows RustedArmor and hides the sword; Filter_Attack is clicked
		// afterwards so the sword's button is active again for the purchase.
		Click(SHOP + "Filter_Defence");
		Assert.True(Transform(SHOP + "Items/Item_RustedArmor").gameObject.activeSelf);
		Assert.False(Transform(SHOP + "Items/Item_DullEdgedSword").gameObject.activeSelf);
		Click(SHOP + "Filter_Attack");

		int money = scene.myCharacter.Inventory.Money;
		float damage = scene.myCharacter.PhysicalDamage;
		Click(SHOP + "Items/Item_DullEdgedSword");
		// The buy is played through the turns, so 0.3 s of frames run before the inventory is
		// read.
		RunSeconds(0.3f);

		Assert.Equal(DullEdgedSword, scene.myCharacter.Inventory.contItem[0].code);
		// The sword costs 300, and passive gold during the 0.3 s may add a little back, hence 298
		// to 300 less.
		Assert.InRange(scene.myCharacter.Inventory.Money, money - 300, money - 298);
		// The sword adds 10 physical damage.
		Assert.Equal(damage + 10f, scene.myCharacter.PhysicalDamage);

		// its slot shows it; pressed, the slot describes it
		GameObject slot = Transform(UI + "NGUIAnchor_Bottom/NGUIPanel_ItemSlots/Slot1").gameObject;
		Assert.Equal("DullEdgedSword", slot.GetComponent<NGUISprite>().spriteName);
		// Pressing the slot opens its tooltip; the title carries a colour tag before the name.
		slot.SendMessage("OnPress", true);
		Assert.Equal("[ffff00]Dull Sword", Find<NGUILabel>(UI + "NGUIAnchor_Bottom/NGUIPanel_ItemSlots/ItemTooltip/Label_Title").text);
		Assert.Contains("Physical Damage", Find<NGUILabel>(UI + "NGUIAnchor_Bottom/NGUIPanel_ItemSlots/ItemTooltip/Label_Ability").text);
	}

	[Fact]
	public void AHeroAwayFromItsShopOrShortOfGoldCannotBuy()
	{
		DHScene_GamePlay scene = StartMatch();
		// The shop position is kept so the hero can be moved back; the origin is away from its
		// shop, while its spawn is (-40, 0, 0).
		Vector3 atShop = scene.myCharacter.transform.position;
		scene.myCharacter.transform.position = Vector3.zero;
		RunSeconds(1.2f);

		int money = scene.myCharacter.Inventory.Money;
		Click(SHOP + "Items/Item_DullEdgedSword");
		RunSeconds(0.3f);

		// A refused buy leaves slot 0 empty and spends nothing; ">=" allows for gold still coming
		// in.
		Assert.Null(scene.myCharacter.Inventory.contItem[0]);
		Assert.True(scene.myCharacter.Inventory.Money >= money);

		// at the shop, one gold short of the sword's 300
		scene.myCharacter.transform.position = atShop;
		RunSeconds(1.2f);
		// Money is set after the wait, so income during the 1.2 s cannot lift it to the sword's
		// 300 before the click.
		scene.myCharacter.Inventory.Money = 299;
		Click(SHOP + "Items/Item_DullEdgedSword");
		RunSeconds(0.3f);

		Assert.Null(scene.myCharacter.Inventory.contItem[0]);
		Assert.True(scene.myCharacter.Inventory.Money >= 299);
	}

	[Fact]
	public void ADeadHerosPortraitCountsDownItComesBackAndTheScoreWindowResetsIt()
	{
		DHScene_GamePlay scene = StartMatch();
		NGUISprite icon = Find<NGUISprite>(SCORE + "/Blue_Hero1_Score/HeroIcon");
		NGUILabel wait = Find<NGUILabel>(SCORE + "/Blue_Hero1_Score/Wait_Time");

		// The console's SendEvent sends OnDeath to the player's hero, which is dead at once.
		Console("SendEvent MyCharacter OnDeath");
		Assert.True(scene.myCharacter.IsDead);
		RunSeconds(0.5f);
		// Half a second later the Blue_Hero1 row, which is the player's, shows a grey portrait and
		// a countdown of 3.
		Assert.Equal(Color.gray, icon.color);
		Assert.Equal("3", wait.text);

		// the score window opens: the portraits start afresh
		Transform(SCORE).gameObject.SetActive(true);
		Assert.Equal(Color.white, icon.color);
		Assert.Equal(string.Empty, wait.text);

		// level 1: back at the base after 2 s, with full life
		scene.myCharacter.transform.position = Vector3.zero;
		RunSeconds(2f);
		Assert.True(scene.myCharacter.IsAlive);
		Assert.Equal(scene.myCharacter.LifePointMax, scene.myCharacter.LifePoint);
		Assert.Equal(new Vector3(-40, 0, 0), scene.myCharacter.Position);
	}

	[Fact]
	public void TheMasterSoulComesAtTheMissionsTimeWithItsHealthBarOverIt()
	{
		DHScene_GamePlay scene = StartMatch();
		// The mission's spawn time is lowered to 1 s so the master soul appears within the 1.2 s
		// run; before that no health bar exists.
		scene.GameWorld.mission.startTime_SpawnMasterSoul = 1f;
		Assert.Null(Object.FindObjectOfType<DHMasterSoul_HealthBar>());
		RunSeconds(1.2f);

		DHMasterSoul_HealthBar masterSoul = Object.FindObjectOfType<DHMasterSoul_HealthBar>();
		Assert.Equal(new Vector3(0, 0, 10), masterSoul.transform.position);
		// The status bar hangs under WorldUI at the soul's own position and starts full.
		Assert.Equal("WorldUI", masterSoul.statusBarObject.transform.parent.name);
		Assert.Equal(masterSoul.transform.position, masterSoul.statusBarObject.transform.position);
		Assert.Equal(1f, masterSoul.statusBarObject.GetComponent<NGUISlider>().sliderValue);
	}

	[Fact]
	public void APressedSkillButtonShowsTheSkillsAccountInTheTip()
	{
		StartMatch();
		// Skill3 is the button for skill slot index 2.
		GameObject skill = Transform(UI + "NGUIAnchor_Bottom/NGUIPanel_Skill/Skill3").gameObject;
		NGUILabel tip = Find<NGUILabel>(UI + "NGUIAnchor_Bottom/NGUIPanel_Skill/SkillTip");

		// slot 2 of the Magician: Blink, its level 1 (SkillStatus)
		skill.SendMessage("OnPress", true);
		Assert.True(tip.gameObject.activeSelf);
		// The tip is the description, then a purple mana line and a yellow cooldown line,
		// separated by newlines.
		Assert.Equal("Teleports a short distance in an instant.\n[aa55ff]Mana:50\n[ffff00]Cooldown:14", tip.text);
		// Releasing the press hides the tip again.
		skill.SendMessage("OnPress", false);
		Assert.False(tip.gameObject.activeSelf);
	}

	[Fact]
	public void ALevelUpEffectPlaysAndGoesBackToThePool()
	{
		StartMatch();
		// GetXffect hands out pooled wrappers: while the first one is active, a second request
		// returns a different one.
		DHXffectWrapper effect = DHXffectContainer.Singleton.GetXffect(DHXffectDefine.Type.LevelUpFloorEffect);
		effect.StartEffect(1f, 0.5f);
		Assert.True(effect.component.isActive);
		Assert.NotSame(effect, DHXffectContainer.Singleton.GetXffect(DHXffectDefine.Type.LevelUpFloorEffect));

		RunSeconds(1.6f);
		Assert.False(effect.component.isActive);
		// Once inactive, the same wrapper is handed out again, which shows it went back to the
		// pool.
		Assert.Same(effect, DHXffectContainer.Singleton.GetXffect(DHXffectDefine.Type.LevelUpFloorEffect));
	}

	[Fact]
	public void AnExpensiveSoundPlaysByName()
	{
		StartMatch();
		// PlaySound finds the clip by name and plays it on the ExpensiveSound object's
		// AudioSource.
		DHExpensiveSoundManager.singleton.PlaySound("Global_Defeat");

		AudioSource source = GameObject.Find("SceneRoot_GamePlay/ExpensiveSound").GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Equal("Global_Defeat", source.clip.name);
	}

	[Fact]
	public void PotionsStackUpToFiveASlotAndASecondPairOfShoesIsRefused()
	{
		DHScene_GamePlay scene = StartMatch();
		// The panel is activated directly, without the world shop, so its item buttons respond.
		scene.uiShopEvent.PanelShop.gameObject.SetActive(true);
		RunSeconds(1.2f);
		DHComponent_Inventory inventory = scene.myCharacter.Inventory;
		// 2000 gold covers six potions and both pairs of shoes, so gold cannot be the reason the
		// second pair is refused.
		inventory.Money = 2000;

		// Six potion clicks: five fill slot 0, and the sixth starts slot 1, giving counts 5 and 1.
		for (int i = 0; i < 6; ++i)
			Click(SHOP + "Items/Item_CurePotion_Life");
		Click(SHOP + "Items/Item_LeatherShoes");
		// The second pair of shoes is refused, so slot 2 holds one pair and slot 3 stays empty.
		Click(SHOP + "Items/Item_LeatherShoes");
		RunSeconds(0.3f);

		uint potion = DHUniqueCodeInfo.MakeUniqueCode(6, 4, 1);
		Assert.Equal(new[] { potion, potion, DHUniqueCodeInfo.MakeUniqueCode(6, 3, 1) }, new[] { inventory.contItem[0].code, inventory.contItem[1].code, inventory.contItem[2].code });
		Assert.Equal(new[] { 5, 1, 1, 0, 0 }, inventory.contItemCount);
		Assert.Null(inventory.contItem[3]);
		// Six potions and one pair of shoes cost 550 in all; the range allows for income during
		// the waits.
		Assert.InRange(inventory.Money, 2000 - 550, 2000 - 548);
		// The inventory holds its own item object, not the table's shared data.
		Assert.NotSame(DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo[potion].data, inventory.contItem[0]);
	}

	[Fact]
	public void TheStatusWindowsShowTheHerosStatus()
	{
		StartMatch();
		// Both panels are activated and a frame is run so they fill their labels before being
		// read.
		Transform(UI + "NGUIAnchor_Center/NGUIPanel_HeroStatus").gameObject.SetActive(true);
		Transform(UI + "NGUIAnchor_Center/NGUIPanel_PickedStat").gameObject.SetActive(true);
		Player.RunFrame();

		Assert.Equal("420", Find<NGUILabel>(UI + "NGUIAnchor_Center/NGUIPanel_HeroStatus/FundamentalStatus/Life/Ability").text);
		Assert.Equal("5.5", Find<NGUILabel>(UI + "NGUIAnchor_Center/NGUIPanel_HeroStatus/FundamentalStatus/MoveSpeed/Ability").text);
		// CurStatus starts with life, mana and a third "38 / 55" pair; only that start is checked.
		Assert.StartsWith("420 / 420\n300 / 300\n38 / 55", Find<NGUILabel>(UI + "NGUIAnchor_Center/NGUIPanel_PickedStat/CurStatus").text);
	}

	[Fact]
	public void TheHeroStatusShowsEvasionAndConcentrationEachInItsOwnRow()
	{
		StartMatch();
		Transform panel = Transform(UI + "NGUIAnchor_Center/NGUIPanel_HeroStatus");
		// The rows are built before the panel is activated, so its first frame fills them like the
		// rows it already had.
		NGUILabel evasion = StatusRow(panel, "Evasion"), concentration = StatusRow(panel, "Concentration");
		panel.gameObject.SetActive(true);
		Player.RunFrame();

		Assert.Equal("200%", evasion.text);
		Assert.Equal("100%", concentration.text);
	}

	[Fact]
	public void ThePickedStatusWaitsWhileHiddenAndGoesOnWhenShownAgain()
	{
		StartMatch();
		GameObject picked = Transform(UI + "NGUIAnchor_Center/NGUIPanel_PickedStat").gameObject;
		NGUILabel current = Find<NGUILabel>(UI + "NGUIAnchor_Center/NGUIPanel_PickedStat/CurStatus");
		picked.SetActive(true);
		Player.RunFrame();
		Assert.StartsWith("420 / 420", current.text);

		// While hidden, 2 s pass and the cleared label stays empty: the panel does not refresh
		// while inactive.
		picked.SetActive(false);
		current.text = string.Empty;
		RunSeconds(2f);
		Assert.Equal(string.Empty, current.text);
		picked.SetActive(true);
		// Once shown again, 1.5 s of frames is enough for it to refill the label.
		RunSeconds(1.5f);
		Assert.StartsWith("420 / 420", current.text);
	}

	// a row of the hero status (its name and ability labels), as the panel's other rows; its ability label
	static NGUILabel StatusRow(Transform Panel, string Name)
	{
		// The row is named after the status and placed under FundamentalStatus, with Name and
		// Ability children that each carry an NGUILabel; the Ability label is returned for the
		// test to read.
		Transform row = new GameObject(Name).transform;
		row.parent = Panel.FindChild("FundamentalStatus");
		new GameObject("Name", typeof(NGUILabel)).transform.parent = row;
		Transform ability = new GameObject("Ability", typeof(NGUILabel)).transform;
		ability.parent = row;
		return ability.GetComponent<NGUILabel>();
	}

	[Fact]
	public void ASurrenderEndsTheMatchWithItsMessageAndResult()
	{
		DHScene_GamePlay scene = StartMatch();
		// The surrender of Demonicia, the force other than the player's Ataracia, is expected to
		// read as Victory! for the player.
		DHCoroutineManager.PlayCoroutine(DHGameWorldEvent.OnGameCompletedResult_Surrendered(DHGameDataDefine.Force.Demonicia));
		// 2.1 s of frames lets the coroutine show the message, play the sound and open the result
		// panel.
		RunSeconds(2.1f);

		Assert.Equal("Victory!", Find<NGUILabel>(UI + "NGUIAnchor_Center/PlayMessage/NGUIPanel_Information/Sprite_Label").text);
		Assert.True(GameObject.Find("SceneRoot_GamePlay/Sound").GetComponent<AudioSource>().isPlaying);
		Assert.True(Transform(UI + "NGUIAnchor_Center/NGUIPanel_Result").gameObject.activeSelf);

		// After the end, turns stop, and 5.5 s later the message label has been cleared.
		int turn = DHFixedUpdator.Singleton.CurrentTurn;
		RunSeconds(5.5f);
		Assert.Equal(turn, DHFixedUpdator.Singleton.CurrentTurn);
		Assert.Equal(string.Empty, Find<NGUILabel>(UI + "NGUIAnchor_Center/PlayMessage/NGUIPanel_Information/Sprite_Label").text);
	}

	[Fact]
	public void ANetworkMatchPlaysTheTurnsThatTheServerConfirmsAndTheCommandsItRelays()
	{
		// The room must exist before StartMatch so the scene loads as a network match; there 1.2 s
		// gives 5 to 8 turns.
		DHNetworkManager net = InServerRoom();
		DHScene_GamePlay scene = StartMatch();
		RunSeconds(1.2f);
		Assert.InRange(DHFixedUpdator.Singleton.CurrentTurn, 5, 8);

		// the player buys; while the server's answers do not come, the turns wait and so does the command
		scene.uiShopEvent.PanelShop.gameObject.SetActive(true);
		Click(SHOP + "Items/Item_DullEdgedSword");
		net.enabled = false;
		RunSeconds(0.3f);
		// The turn is read 0.3 s after the manager is disabled, and the next 0.5 s must add none
		// while the command is also not yet played.
		int turn = DHFixedUpdator.Singleton.CurrentTurn;
		RunSeconds(0.5f);
		Assert.Equal(turn, DHFixedUpdator.Singleton.CurrentTurn);
		Assert.Null(scene.myCharacter.Inventory.contItem[0]);

		// they come: the command comes back with its turn and is played
		net.enabled = true;
		RunSeconds(0.3f);
		// Re-enabled, the turns move on and the sword reaches slot 0 through the relayed command.
		Assert.True(DHFixedUpdator.Singleton.CurrentTurn > turn);
		Assert.Equal(DullEdgedSword, scene.myCharacter.Inventory.contItem[0].code);
	}

	[Fact]
	public void TheEndOfANetworkMatchIsReportedSoTheMainMenuDoesNotOfferItsRejoin()
	{
		// the lobby took the war's start when it loaded the match
		DHNetworkManager net = InServerRoom();
		// clearEvent is run before the match is loaded and ended as a win.
		net.clearEvent();
		StartMatch().EndMatch(true);
		// Closing the result and running 1.5 s leaves the match before the rejoin check.
		Click(UI + "NGUIAnchor_Center/NGUIPanel_Result/Close");
		RunSeconds(1.5f);

		// the next start logs in again
		net.gameServer.Disconnect();
		// After disconnecting, ConfirmPreviousGame gets 0.2 s for its answers; the rejoin state
		// must then be None because the end was reported.
		net.ConfirmPreviousGame();
		RunSeconds(0.2f);
		Assert.NotNull(GameObject.Find("SceneRoot_MainMenu"));
		Assert.Equal(DHGlobalData.RejoinState.None, DHGlobalData.Singleton.isRejoining);
	}

	[Fact]
	public void AChatLineThatAnotherPlayerRaisedShowsWithHisNickname()
	{
		// User 8 "Other" takes slot 1, so the chat event's ID 8 resolves to his nickname.
		InNetworkRoom(new DHUserData(8, "Other"));
		StartMatch();

		EventData relayed = new EventData();
		relayed.Code = (byte)DHSlaveTurnClient.SlaveCode.SC_ChatMessage;
		// The ID must be a long (8L) equal to the user's number; the chat text sits under key 0 of
		// the hashtable.
		relayed.Parameters = new Dictionary<byte, object> { { (byte)ParameterCode.ID, 8L }, { (byte)ParameterCode.HashString, new Hashtable { { 0, "hello" } } } };
		// OnEvent is called directly, as if the server had relayed the event, and the message
		// shows with no frame run.
		DHNetworkManager.Singleton.gameServer.OnEvent(relayed);

		Assert.Equal("Other : hello", Find<NGUILabel>(UI + "NGUIAnchor_Center/PlayMessage/NGUIPanel_Information/Sprite_Label").text);
	}

	[Fact]
	public void TheAIRoomOfTheLobbyStartsTheSinglePlayThroughTheLoadingScene()
	{
		const string MENU = "SceneRoot_MainMenu/UIScreenSpace/Camera/";
		// The player owns one Magician, the hero the match later spawns as myCharacter.
		DHMyInfoManager.Singleton.ItemManager.SetOwnedItems(new[] { new KeyValuePair<uint, int>(Magician, 1) });
		Application.LoadLevel(DHSceneBase.SCENENAME_MAINMENU);
		Player.RunFrame();
		Player.RunFrame();
		// OnActivate on GameStart and one frame open the play popup before its AIGame button is
		// clicked.
		Transform(MENU + "Anchor_Top/Panel_Main/Panel_Menu/GameStart").gameObject.SendMessage("OnActivate", true);
		Player.RunFrame();
		Click(MENU + "Anchor_Center/Panel_Main/Panel_Play/Panel_PopupGameStart/AIGame");
		// One NextHero click changes the AI enemy to Minotour, which the loading screen and the
		// match both show.
		Click(MENU + "Anchor_Center/Panel_Main/Panel_AIRoom/EnemyHero/NextHero");
		Click(MENU + "Anchor_Center/Panel_Main/Panel_AIRoom/StartButton");

		// the loading scene shows the two heroes while the match loads, and goes
		Player.RunFrame();
		// The loading scene is read one frame after StartButton: the blue name ends with " Tester"
		// and the red name is the enemy hero's.
		Transform loading = GameObject.Find("SceneRoot_Loading").GetComponent<DHScene_Loading>().object_UIScreenSpace;
		Assert.EndsWith(" Tester", loading.FindChild("Camera/Anchor_Main/Panel_Main/BlueTeam/Hero1/Name").GetComponent<NGUILabel>().text);
		Assert.Equal("Minotour", loading.FindChild("Camera/Anchor_Main/Panel_Main/RedTeam/Hero1/Name").GetComponent<NGUILabel>().text);
		// One second later the loading and main-menu roots are gone and turns are running.
		RunSeconds(1f);

		DHScene_GamePlay scene = DHScene_GamePlay.Singleton;
		Assert.Null(GameObject.Find("SceneRoot_Loading"));
		Assert.Null(GameObject.Find("SceneRoot_MainMenu"));
		Assert.Equal(Magician, scene.myCharacter.entityCode);
		Assert.Equal(Minotour, scene.EnemyTeamInfo.contHero[0].entityCode);
		Assert.True(DHFixedUpdator.Singleton.CurrentTurn > 0);
	}

	[Fact]
	public void AHerosActionsPlayTheAnimationsOfTheirTracks()
	{
		DHScene_GamePlay scene = StartMatch();
		// A fresh hero idles; OnDeath switches it to Die on the next frame, and 2 s later, back
		// alive, it idles again.
		Assert.Equal("Idle", scene.myCharacter.AnimComponent.currentAnimation);

		Console("SendEvent MyCharacter OnDeath");
		Player.RunFrame();
		Assert.Equal("Die", scene.myCharacter.AnimComponent.currentAnimation);
		RunSeconds(2f);
		Assert.Equal("Idle", scene.myCharacter.AnimComponent.currentAnimation);
	}

	[Fact]
	public void AnActionsTrackAtItsPlayTimeRunsInItsLastFrame()
	{
		DHScene_GamePlay scene = StartMatch();
		DHAction idle = scene.myCharacter.Action.currAction;
		// The added track sits exactly at defaultPlayTime, the very end of the action, and plays
		// Idle2.
		idle.contActionTrack.Add(new DHActionTrack(idle, new DHResInfo_Action.Track(idle.defaultPlayTime, DHTriggerDefine.Type.PlayAnimation, new[] { "Idle2" })));

		// Running exactly defaultPlayTime ends the action, and the track at that time still fires
		// in its last frame, so Idle2 is the current animation.
		RunSeconds(idle.defaultPlayTime);
		Assert.Equal(DHAction.Status.End, idle.CurrentStatus);
		Assert.Equal("Idle2", scene.myCharacter.AnimComponent.currentAnimation);
	}

	[Fact]
	public void AColliderMovesItsSpeedTimesTheLengthOfEachStepOfTheMatch()
	{
		StartMatch();
		DHColliderMover missile = new GameObject("Missile").AddComponent<DHColliderMover>();
		Vector3 speed = new Vector3(10f, 0f, 0f);
		missile.InitializeWithMoveType(ref speed);
		missile.StartMoving();

		// one step each
		for (int step = 0; step < 8; ++step)
			DHFixedUpdator.Singleton.Process(DHFixedUpdator.currentStepDelta);

		// Eight steps at speed 10 give 4 in x, so each step lasts 0.05 s: 8 × 0.05 × 10 = 4.
		Assert.Equal(new Vector3(4f, 0f, 0f), missile.transform.position);
	}

	[Fact]
	public void AnAttachedColliderKeepsItsHeightAboveItsTarget()
	{
		StartMatch();
		Transform target = new GameObject("Target").transform;
		target.position = new Vector3(3f, 0f, 2f);
		DHColliderMover area = new GameObject("Area").AddComponent<DHColliderMover>();
		// The attached type follows the target with the given height: target (3, 0, 2) and 1.5
		// give (3, 1.5, 2) after one step.
		area.InitializeWithAttachedType(target, 1.5f);
		area.StartMoving();

		DHFixedUpdator.Singleton.Process(DHFixedUpdator.currentStepDelta);
		Assert.Equal(new Vector3(3f, 1.5f, 2f), area.transform.position);
	}

	[Fact]
	public void ALevelUpShowsItsCompensationOnTheResultWhoseCloseReturnsToTheMainMenu()
	{
		DHScene_GamePlay scene = StartMatch();
		// Ended as a win with no level-up, the result shows 0 gold.
		scene.EndMatch(true);
		Assert.Equal("0", Find<NGUILabel>(UI + "NGUIAnchor_Center/NGUIPanel_Result/GoldLabel").text);

		EventData levelUp = new EventData();
		levelUp.Code = (byte)EventCode.Channel_LevelUp;
		levelUp.Parameters = new Dictionary<byte, object> { { (byte)ParameterCode.Level, 3 } };
		// A level-up to 3 updates the client data and adds 5 gems and 300 gold to the open result.
		DHNetworkManager.Singleton.gameServer.OnEvent(levelUp);

		Assert.Equal(3, DHNetworkManager.Singleton.ClientData.level);
		Assert.Equal("5", Find<NGUILabel>(UI + "NGUIAnchor_Center/NGUIPanel_Result/GemLabel").text);
		Assert.Equal("300", Find<NGUILabel>(UI + "NGUIAnchor_Center/NGUIPanel_Result/GoldLabel").text);
		// Close and 1.5 s of frames clear the scene's Singleton and load the main menu.
		Click(UI + "NGUIAnchor_Center/NGUIPanel_Result/Close");
		RunSeconds(1.5f);

		Assert.Null(DHScene_GamePlay.Singleton);
		Assert.NotNull(GameObject.Find("SceneRoot_MainMenu"));

		// the next match's result has no level-up
		StartMatch().EndMatch(false);
		Assert.Equal("0", Find<NGUILabel>(UI + "NGUIAnchor_Center/NGUIPanel_Result/GoldLabel").text);
	}
}
