/*
 * Integer codes naming cached prefabs, terrain maps and in-play message entries, grouped by kind.
 * Every value in the class is distinct. Groups have gaps, so their members cannot be listed by
 * stepping through a numeric range.
 */
using UnityEngine;

public static class DHResourceCodeDefine
{
	//Prefab Code
	public const int CachePrefab_Animation_Detector                              =   1000;
	
	/// <summary>
	/// Hero prefab codes span 20000004 to 20000016 and skip 20000005, 20000007 and 20000011.
	/// </summary>
	public const int CachePrefab_Hero_Magician                                   =   20000004;
	public const int CachePrefab_Hero_Berserker                                  =   20000006;
	public const int CachePrefab_Hero_Minotour                                   =   20000008;
	public const int CachePrefab_Hero_SpringDoll                                 =   20000009;
	public const int CachePrefab_Hero_Hunter                                     =   20000010;
	public const int CachePrefab_Hero_BatGorilla                                 =   20000012;
	public const int CachePrefab_Hero_DevilSummoner                              =   20000013;
	public const int CachePrefab_Hero_IllusionMagician                           =   20000014;
	public const int CachePrefab_Hero_Bella                                      =   20000015;
	public const int CachePrefab_Hero_Lucal                                      =   20000016;
	
	//Ourforce citadel
	public const int CachePrefab_Structure_Citadel_Ataracia                      =   30000000;
	
	//Enemyforce citadel
	public const int CachePrefab_Structure_Citadel_Demonicia                     =   30000001;
	
	//Ourforce tower
	public const int CachePrefab_Structure_Turret_Ataracia                       =   30000002;
	
	//Enemyforce tower
	public const int CachePrefab_Structure_Turret_Demonicia                      =   30000003;
	
	/// <summary>
	/// Comes after the two citadel codes and the two turret codes as the fifth structure code.
	/// </summary>
	public const int CachePrefab_Structure_RelicsOfSoldier                       =   30000004;
	
	/// <summary>
	/// Minion codes come in Ataracia/Demonicia pairs one apart, with the even code for Ataracia,
	/// e.g. 30001006 and 30001007.
	/// </summary>
	public const int CachePrefab_Minion_Sorcerer_Ataracia                        =   30001006;
	
	public const int CachePrefab_Minion_Sorcerer_Demonicia                       =   30001007;
	
	public const int CachePrefab_Minion_Piker_Ataracia                           =   30001020;

	public const int CachePrefab_Minion_Piker_Demonicia                          =   30001021;

	
	/// <summary>
	/// The super minion pair, 30001000 and 30001001, lies below the regular minion pairs and
	/// follows the same even/odd pattern.
	/// </summary>
	public const int CachePrefab_SuperMinion_Cerberus_Ataracia                   =   30001000;

	public const int CachePrefab_SuperMinion_Cerberus_Demonicia                  =   30001001;

	
	/// <summary>
	/// The three golem codes run consecutively from 31000000.
	/// </summary>
	public const int CachePrefab_Monster_Golem_Red                               =   31000000;

	public const int CachePrefab_Monster_Golem_Green                             =   31000001;

	public const int CachePrefab_Monster_Golem_Violet                            =   31000002;

	
	public const int CachePrefab_MainMenu_Main                                   =   60010000;
	
	public const int CachePrefab_Loading_Main                                    =   60040000;
	
	public const int CachePrefab_GamePlay_Main                                   =   60050000;

	/// <summary>
	/// The status bar codes run from 60050001 to 60050004, directly after the gameplay screen's
	/// 60050000. Hero and non-hero bars alternate, with our force before the enemy force.
	/// </summary>
	public const int CachePrefab_StatusBar_Hero_OurForce                         =   60050001;

	public const int CachePrefab_StatusBar_OurForce                              =   60050002;
	
	public const int CachePrefab_StatusBar_Hero_EnemyForce                       =   60050003;

	public const int CachePrefab_StatusBar_EnemyForce                            =   60050004;
	
	/// <summary>
	/// The terrain map codes, 100 and 101, are far below every prefab code, including the 1000 of
	/// CachePrefab_Animation_Detector.
	/// </summary>
	public const int TerrainMap_Forest2Way                            = 100;
	
	public const int TerrainMap_Lava1Way                              = 101;
		
	//PlayMessageList

	public const int GUIPlayMessage_OurTurretIsUnderAttack                       =   9100000;
	/// <summary>
	/// Message codes run from 9100000 to 9100023 and skip 9100002, 9100003, 9100008 and 9100013.
	/// </summary>
	public const int GUIPlayMessage_OurTurretIsDestroyed                         =   9100001;
	public const int GUIPlayMessage_EnemyTurretIsDestroyed                       =   9100004;
	public const int GUIPlayMessage_KillEnemyHero                                =   9100005;
	public const int GUIPlayMessage_KilledByEnemy                                =   9100006;
	public const int GUIPlayMessage_CursedFromEnemySantuary                      =   9100007;
	public const int GUIPlayMessage_Victory                                      =   9100009;
	public const int GUIPlayMessage_Defeat                                       =   9100010;
	public const int GUIPlayMessage_HeroIsMoreStrength                           =   9100011;
	public const int GUIPlayMessage_CongratulateForClientsLevelUp                =   9100012;
	public const int GUIPlayMessage_OurSpawnedSuperMinion                        =   9100014;
	public const int GUIPlayMessage_EnemySpawnedSuperMinion                      =   9100015;
	public const int GUIPlayMessage_RetryAfterMinute                             =   9100016;
	public const int GUIPlayMessage_SurrenderCondition                           =   9100017;
	
	/// <summary>
	/// The three trading condition messages are consecutive, from 9100018 to 9100020, and the
	/// capacity message follows at 9100021.
	/// </summary>
	public const int GUIPlayMessage_TradingCondition_Distance                    =   9100018;
	public const int GUIPlayMessage_TradingCondition_Possession                  =   9100019;
	public const int GUIPlayMessage_TradingCondition_InplayMoney                 =   9100020;
	
	public const int GUIPlayMessage_TradingCondition_Capacity                    =   9100021;
	
	public const int GUIPlayMessage_OurCitadelIsUnderAttack                      =   9100022;
	public const int GUIPlayMessage_AlarmForSpawnningMinion                      =   9100023;
}
