/*
 * Turns sound names held as strings into members of the nested Type enum, so a caller with a name
 * from data or from another component gets a typed value back. The mapping lives in three parallel
 * lists that must stay in step: the enum members, one public string constant per mapped sound, and
 * the switch in ToType that pairs each constant with a member. ToType keeps no state; it compares
 * the whole input string exactly, case included, and returns Type.Invalid when no constant
 * matches. Adding a sound therefore means adding a member, a constant and a case together, because
 * a member with no case is never returned by a string lookup.
 */
using System;

using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, yet every member declared here is a nested enum, a compile-time
/// constant or a static method. None of them needs a component instance, a GameObject or a loaded
/// scene to be used, and the class declares no instance fields and no Unity message methods that
/// would run if it were attached.
/// </summary>
public class DHSoundDefine : MonoBehaviour
{
#region enum definitions
    /// <summary>
    /// Members take implicit consecutive int values from zero in declaration order, so Invalid is
    /// 0, Hit_Axe_Iron_01 is 1 and Fire_Tower is 15. Appending a member at the very end leaves
    /// every existing number unchanged. Inserting or removing one in the middle shifts every later
    /// member by one, which changes any value already stored or compared as an int. Unity stores
    /// enum fields by number, so such a shift would also change what any serialized field of this
    /// type resolves to.
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// Zero, so it is the default of any Type field or local that is never assigned, and it is
        /// what ToType returns for a name it does not recognise; comparing a result against Invalid
        /// is how a failed lookup shows up.
        /// </summary>
        Invalid,

        // 스킬, 타격 사운드
        Hit_Axe_Iron_01,
        /// <summary>
        /// Each numbered variant is a separate member with its own value (Hit_Axe_Iron_01 is 1, _02
        /// is 2, _03 is 3) and its own string; nothing in this class groups the variants or picks
        /// among them.
        /// </summary>
        Hit_Axe_Iron_02,
        Hit_Axe_Iron_03,
        Hit_Axe_Flesh_01,
        Hit_Axe_Flesh_02,
        Hit_Sword_Iron_01,
        Hit_Sword_Iron_02,
        Hit_Sword_Iron_03,
        Hit_Sword_Flesh_01,
        Hit_Sword_Flesh_02,
        Hit_Bow,
        Hit_Minion_Magic,
        /// <summary>
        /// Fire_ and Hit_ entries are distinct members with distinct strings, for example Hit_Bow
        /// is 11 and Fire_Bow is 13, so each has to be looked up by its own name.
        /// </summary>
        Fire_Bow,
        Fire_Minion_Magic,
        Fire_Tower,

        // 영웅 스킬 음성
        Enoch_Rage_Start,
        /// <summary>
        /// Hero entries are named by hero, skill and a phase suffix such as Start, Process, End or
        /// Hit; each phase is its own member, constant and case, so a skill with three phases needs
        /// three of each.
        /// </summary>
        Enoch_Rage_End,
        Enoch_Rope_Process,
        Enoch_Charge_Process,
        Enoch_Tornado_Process,

        /// <summary>
        /// Enoch_Tornado_Process ends at 20, so Savina_BullsEye_Start continues the count at 21;
        /// the blank lines between groups neither reset nor skip numbering.
        /// </summary>
        Savina_BullsEye_Start,
        Savina_BullsEye_Process,
        Savina_IceArrow_Start,
        Savina_IceArrow_Process,
        Savina_Cloak_Start,
        Savina_SummonDestructor_Start,
        Savina_SummonDestructor_Process,
        Savina_SummonDestructor_End,

        Aileen_Thunder_Process,
        Aileen_FireBolt_Process,
        Aileen_FireBolt_Hit,
        Aileen_Teleport_Process,
        Aileen_Meteor_Process,

        /// <summary>
        /// Allen_StoneSkin, Allen_Desolate and Kino_EnhancedArrow carry no phase suffix; their
        /// strings in the constants section match the member names exactly.
        /// </summary>
        Allen_Nanta_Process,
        Allen_Stomp_Process,
        Allen_Stomp_End,
        Allen_StoneSkin,
        Allen_FinalHit_Start,
        Allen_FinalHit_Process,
        Allen_Desolate,

        Torus_RageKick_Start,
        Torus_RageKick_Process,
        Torus_HeadButt_Start,
        Torus_HeadButt_Process,
        Torus_StrengthenMental_Process,
        Torus_ExhaustRage_Start,

        Kino_Tornado_Process,
        Kino_FireArrow_Process,
        Kino_FireArrow_End,
        Kino_EMP_Process,
        Kino_SpinPunch_Process,
        Kino_EnhancedArrow,

        // 각종 이벤트
        Global_Victory,
        /// <summary>
        /// Global_Victory, Global_Defeat, Event_Victory and Event_Defeat are four distinct members
        /// with four distinct strings, so a lookup of one never yields another.
        /// </summary>
        Global_Defeat,
        Event_SummonAlly,
        Event_TroopMoraleAlly,
        Event_TroopMoraleEnemy,
        Event_NexusAttacked,
        Event_NexusDestroy,
        Event_TowerAllyAttack,
        Event_TowerAllyDestroy,
        Event_SummonEnemy,
        Event_HeroLevelUp,
        Event_HeroKill,
        Event_TowerEnemyDestroy,
        Event_HeroDeath,
        Event_Victory,
        Event_Defeat,
        Event_UseScroll,
        Event_UserLevelUp,
        /// <summary>
        /// The constant for this member is named TYPENAME_EVENT_RESULTSOUND, but its string is
        /// "Result_Sound" without the Event_ prefix, and that exact text is what ToType matches.
        /// </summary>
        Result_Sound,

        /// <summary>
        /// No TYPENAME constant or ToType case refers to Event_Dummy01 through Event_Dummy15, so a
        /// string lookup never yields them. They still take fifteen consecutive numbers, and
        /// removing any of them would renumber every member after it.
        /// </summary>
        Event_Dummy01,
        Event_Dummy02,
        Event_Dummy03,
        Event_Dummy04,
        Event_Dummy05,
        Event_Dummy06,
        Event_Dummy07,
        Event_Dummy08,
        Event_Dummy09,
        Event_Dummy10,
        Event_Dummy11,
        Event_Dummy12,
        Event_Dummy13,
        Event_Dummy14,
        Event_Dummy15,

        // UI sound
        me_alarm,
        /// <summary>
        /// The me_ members keep the exact mixed casing of their strings, such as me_Buzzer1 or
        /// me_it_off. Because ToType compares case-sensitively, a name like "me_buzzer1" returns
        /// Invalid.
        /// </summary>
        me_bt_01,
        me_bt_02,
        me_Buzzer1,
        me_Buzzer2,
        me_by_01,
        me_by_02,
        me_Cancel1,
        me_Cancel2,
        me_Cursor1,
        me_Cursor2,
        me_Decision1,
        me_Decision2,
        me_Decision3,
        me_Equip1,
        me_Equip2,
        me_Equip3,
        me_Flash1,
        me_Flash2,
        me_Flash3,
        me_it_off,
        me_it_set,
        me_Key,
        me_Knock,
        me_Laser,
        me_Load,
        me_Magic1,
        me_Magic2,
        me_Magic7,
        me_pop_close,
        me_pop_open,
        me_Skill1,
        me_Skill2,
        me_Skill3,

        // In-game SFX added on 07-08-2013
        TowerDestroyed,
        TownPortal,

        // 2013-07-30
        Scroll_Regeneration,
        Scroll_RecoverCoolDown,
        Scroll_Heal,
        Scroll_MPcharge,
        Scroll_RemoveBuff,
        Scroll_Paralyze,

        // ver 0.2.0.5 last attack sound
        Allen_LastAttack_Shout,
        Allen_LastAttack_Puff,

        // ver 0.2.1.1
        Hunter_AccurateShotAim,
        Hunter_AccurateShotFire,
        Hunter_Default_Hit,
        Hunter_NormalFire,
        Hunter_PierceFire,
        Hunter_PlantMine_Explosion,
        Hunter_PlantMine_Planted,
        Hunter_RapidShot,
        Hunter_RifleWhip,

        /// <summary>
        /// Enum order puts Sliding after StealBase and Stomp, while the constants list Sliding
        /// first; only the enum order sets numbers, and the order of constants or cases has no
        /// effect on any result.
        /// </summary>
        BatGorilla_FistAtk,
        BatGorilla_HandAtk,
        BatGorilla_HomeRun,
        BatGorilla_HomeRun2,
        BatGorilla_Roar,
        BatGorilla_Roar2,
        BatGorilla_StealBase,
        BatGorilla_Stomp,
        BatGorilla_Sliding,

        /// <summary>
        /// DevilSummoner_NormalAtk spells its basic attack as "NormalAtk", whereas the
        /// IllusionMagician and Bella groups use "NormarAttack"; each lookup string must be written
        /// exactly as its own group spells it.
        /// </summary>
        DevilSummoner_NormalAtk,
        DevilSummoner_GushFlare,
        DevilSummoner_LavaField,
        DevilSummoner_FlareCurtain,
        DevilSummoner_FlareSpout,

        IllusionMagician_NormarAttack,
        IllusionMagician_ThrowRose,
        IllusionMagician_BlockSight,
        IllusionMagician_SwapPlace,
        IllusionMagician_SeparateMagic,

        Bella_NormarAttack,
        Bella_Whip,
        Bella_Pull,
        Bella_Wheel,
        Bella_SwordBreak,

        /// <summary>
        /// Lucal_FatalAttack is the last member, so a member added after it takes the next number
        /// and changes no existing value.
        /// </summary>
        Lucal_ThrowKnife,
        Lucal_Smoke,
        Lucal_Hide,
        Lucal_FatalAttack
    }
#endregion

#region constant definitions
    /// <summary>
    /// ToType uses these as case labels, which C# allows only for constants. Two labels with the
    /// same text would be a build error, so each string maps to at most one member.
    /// </summary>
    public const string TYPENAME_HIT_AXE_IRON_01            = "Hit_Axe_Iron_01";
    public const string TYPENAME_HIT_AXE_IRON_02            = "Hit_Axe_Iron_02";
    /// <summary>
    /// Only the string value takes part in matching; the mixed-case identifier of this constant has
    /// no effect on ToType.
    /// </summary>
    public const string TYPENAME_Hit_Axe_Iron_03            = "Hit_Axe_Iron_03";
    public const string TYPENAME_HIT_AXE_FLESH_01           = "Hit_Axe_Flesh_01";
    public const string TYPENAME_HIT_AXE_FLESH_02           = "Hit_Axe_Flesh_02";
    public const string TYPENAME_HIT_SWORD_IRON_01          = "Hit_Sword_Iron_01";
    public const string TYPENAME_HIT_SWORD_IRON_02          = "Hit_Sword_Iron_02";
    public const string TYPENAME_HIT_SWORD_IRON_03          = "Hit_Sword_Iron_03";
    public const string TYPENAME_HIT_SWORD_FLESH_01         = "Hit_Sword_Flesh_01";
    public const string TYPENAME_HIT_SWORD_FLESH_02         = "Hit_Sword_Flesh_02";
    public const string TYPENAME_HIT_BOW                    = "Hit_Bow";
    public const string TYPENAME_HIT_MINION_MAGIC           = "Hit_Minion_Magic";
    public const string TYPENAME_FIRE_BOW                   = "Fire_Bow";
    public const string TYPENAME_FIRE_MINION_MAGIC          = "Fire_Minion_Magic";
    public const string TYPENAME_FIRE_TOWER                 = "Fire_Tower";

    // 영웅 스킬 음성
    public const string TYPENAME_ENOCH_RAGE_START           = "Enoch_Rage_Start";
    public const string TYPENAME_ENOCH_RAGE_END             = "Enoch_Rage_End";
    public const string TYPENAME_ENOCH_ROPE_PROCESS         = "Enoch_Rope_Process";
    public const string TYPENAME_ENOCH_CHARGE_PROCESS       = "Enoch_Charge_Process";
    public const string TYPENAME_ENOCH_TORNADO_PROCESS      = "Enoch_Tornado_Process";
                                                       
    public const string TYPENAME_SAVINA_BULLSEYE_START      = "Savina_BullsEye_Start";
    public const string TYPENAME_SAVINA_BULLSEYE_PROCESS    = "Savina_BullsEye_Process";
    public const string TYPENAME_SAVINA_ICEARROW_START      = "Savina_IceArrow_Start";
    public const string TYPENAME_SAVINA_ICEARROW_PROCESS    = "Savina_IceArrow_Process";
    public const string TYPENAME_SAVINA_CLOAK_START         = "Savina_Cloak_Start";
    public const string TYPENAME_SAVINA_SUMMONDESTRUCTOR_START      = "Savina_SummonDestructor_Start";
    public const string TYPENAME_SAVINA_SUMMONDESTRUCTOR_PROCESS    = "Savina_SummonDestructor_Process";
    public const string TYPENAME_SAVINA_SUMMONDESTRUCTOR_END        = "Savina_SummonDestructor_End";

    public const string TYPENAME_AILEEN_THUNDER_PROCESS     = "Aileen_Thunder_Process";
    public const string TYPENAME_AILEEN_FIREBOLT_PROCESS    = "Aileen_FireBolt_Process";
    public const string TYPENAME_AILEEN_FIREBOLT_HIT        = "Aileen_FireBolt_Hit";
    public const string TYPENAME_AILEEN_TELEPORT_PROCESS    = "Aileen_Teleport_Process";
    public const string TYPENAME_AILEEN_METEOR_PROCESS      = "Aileen_Meteor_Process";

    public const string TYPENAME_ALLEN_NANTA_PROCESS        = "Allen_Nanta_Process";
    public const string TYPENAME_ALLEN_STOMP_PROCESS        = "Allen_Stomp_Process";
    public const string TYPENAME_ALLEN_STOMP_END            = "Allen_Stomp_End";
    public const string TYPENAME_ALLEN_STONESKIN            = "Allen_StoneSkin";
    public const string TYPENAME_ALLEN_FINALHIT_START       = "Allen_FinalHit_Start";
    public const string TYPENAME_ALLEN_FINALHIT_PROCESS     = "Allen_FinalHit_Process";
    public const string TYPENAME_ALLEN_DESOLATE             = "Allen_Desolate";

    public const string TYPENAME_TORUS_RAGEKICK_START       = "Torus_RageKick_Start";
    public const string TYPENAME_TORUS_RAGEKICK_PROCESS     = "Torus_RageKick_Process";
    public const string TYPENAME_TORUS_HEADBUTT_START       = "Torus_HeadButt_Start";
    public const string TYPENAME_TORUS_HEADBUTT_PROCESS     = "Torus_HeadButt_Process";
    public const string TYPENAME_TORUS_STRENGTHENMENTAL_PROCESS = "Torus_StrengthenMental_Process";
    public const string TYPENAME_TORUS_EXHAUSTRAGE_START    = "Torus_ExhaustRage_Start";

    public const string TYPENAME_KINO_TORNADO_PROCESS       = "Kino_Tornado_Process";
    public const string TYPENAME_KINO_FIREARROW_PROCESS     = "Kino_FireArrow_Process";
    public const string TYPENAME_KINO_FIREARROW_END         = "Kino_FireArrow_End";
    public const string TYPENAME_KINO_EMP_PROCESS           = "Kino_EMP_Process";
    public const string TYPENAME_KINO_SPINPUNCH_PROCESS     = "Kino_SpinPunch_Process";
    public const string TYPENAME_KINO_ENHANCEDARROW         = "Kino_EnhancedArrow";

    // 각종 이벤트
    public const string TYPENAME_GLOBAL_VICTORY             = "Global_Victory";
    public const string TYPENAME_GLOBAL_DEFEAT              = "Global_Defeat";
    public const string TYPENAME_EVENT_SUMMONALLY           = "Event_SummonAlly";
    public const string TYPENAME_EVENT_TROOPMORALEALLY      = "Event_TroopMoraleAlly";
    public const string TYPENAME_EVENT_TROOPMORALEENEMY     = "Event_TroopMoraleEnemy";
    public const string TYPENAME_EVENT_NEXUSATTACKED        = "Event_NexusAttacked";
    public const string TYPENAME_EVENT_NEXUSDESTROY         = "Event_NexusDestroy";
    public const string TYPENAME_EVENT_TOWERALLYATTACK      = "Event_TowerAllyAttack";
    public const string TYPENAME_EVENT_TOWERALLYDESTROY     = "Event_TowerAllyDestroy";
    public const string TYPENAME_EVENT_SUMMONENEMY          = "Event_SummonEnemy";
    public const string TYPENAME_EVENT_HEROLEVELUP          = "Event_HeroLevelUp";
    public const string TYPENAME_EVENT_HEROKILL             = "Event_HeroKill";
    public const string TYPENAME_EVENT_TOWERENEMYDESTROY    = "Event_TowerEnemyDestroy";
    public const string TYPENAME_EVENT_HERODEATH            = "Event_HeroDeath";
    public const string TYPENAME_EVENT_VICTORY              = "Event_Victory";
    public const string TYPENAME_EVENT_DEFEAT               = "Event_Defeat";
    public const string TYPENAME_EVENT_USESCROLL            = "Event_UseScroll";
    public const string TYPENAME_EVENT_USERLEVELUP          = "Event_UserLevelUp";
    public const string TYPENAME_EVENT_RESULTSOUND          = "Result_Sound";

    // UI sound
    public const string TYPENAME_me_alarm                   = "me_alarm";
    public const string TYPENAME_me_bt_01                   = "me_bt_01";
    public const string TYPENAME_me_bt_02                   = "me_bt_02";
    public const string TYPENAME_me_Buzzer1                 = "me_Buzzer1";
    public const string TYPENAME_me_Buzzer2                 = "me_Buzzer2";
    public const string TYPENAME_me_by_01                   = "me_by_01";
    public const string TYPENAME_me_by_02                   = "me_by_02";
    public const string TYPENAME_me_Cancel1                 = "me_Cancel1";
    public const string TYPENAME_me_Cancel2                 = "me_Cancel2";
    public const string TYPENAME_me_Cursor1                 = "me_Cursor1";
    public const string TYPENAME_me_Cursor2                 = "me_Cursor2";
    public const string TYPENAME_me_Decision1               = "me_Decision1";
    public const string TYPENAME_me_Decision2               = "me_Decision2";
    public const string TYPENAME_me_Decision3               = "me_Decision3";
    public const string TYPENAME_me_Equip1                  = "me_Equip1";
    public const string TYPENAME_me_Equip2                  = "me_Equip2";
    public const string TYPENAME_me_Equip3                  = "me_Equip3";
    public const string TYPENAME_me_Flash1                  = "me_Flash1";
    public const string TYPENAME_me_Flash2                  = "me_Flash2";
    public const string TYPENAME_me_Flash3                  = "me_Flash3";
    public const string TYPENAME_me_it_off                  = "me_it_off";
    public const string TYPENAME_me_it_set                  = "me_it_set";
    public const string TYPENAME_me_Key                     = "me_Key";
    public const string TYPENAME_me_Knock                   = "me_Knock";
    public const string TYPENAME_me_Laser                   = "me_Laser";
    public const string TYPENAME_me_Load                    = "me_Load";
    public const string TYPENAME_me_Magic1                  = "me_Magic1";
    public const string TYPENAME_me_Magic2                  = "me_Magic2";
    public const string TYPENAME_me_Magic7                  = "me_Magic7";
    public const string TYPENAME_me_pop_close               = "me_pop_close";
    public const string TYPENAME_me_pop_open                = "me_pop_open";
    public const string TYPENAME_me_Skill1                  = "me_Skill1";
    public const string TYPENAME_me_Skill2                  = "me_Skill2";
    public const string TYPENAME_me_Skill3                  = "me_Skill3";

    // In-game SFX added on 07-08-2013
    public const string TYPENAME_TOWERDESTROYED             = "TowerDestroyed";

    /// <summary>
    /// These two strings, "skill_lastAtt_1" and "skill_lastAtt_2", differ from the member names
    /// Allen_LastAttack_Shout and Allen_LastAttack_Puff. Passing either member name as text to
    /// ToType therefore returns Invalid; only these strings resolve to the two Allen_LastAttack
    /// members.
    /// </summary>
    public const string TYPENAME_ALLEN_LAST_ATTACK_SHOUT    = "skill_lastAtt_1";
    public const string TYPENAME_ALLEN_LAST_ATTACK_PUFF     = "skill_lastAtt_2";


    // 2013-07-30
    public const string TYPENAME_SCROLL_REGENERATION        = "Scroll_Regeneration";

    public const string TYPENAME_SCROLL_RECOVERCOOLDOWN     = "Scroll_RecoverCoolDown";
    public const string TYPENAME_SCROLL_HEAL                = "Scroll_Heal";
    public const string TYPENAME_SCROLL_MPCHARGE            = "Scroll_MPcharge";
    public const string TYPENAME_SCROLL_REMOVEBUFF          = "Scroll_RemoveBuff";
    public const string TYPENAME_SCROLL_PARALYZE            = "Scroll_Paralyze";

    // ver 0.2.1.1
    public const string TYPENAME_HUNTER_ACCURATESHOTAIM         = "Hunter_AccurateShotAim";
    public const string TYPENAME_HUNTER_ACCURATESHOTFIRE        = "Hunter_AccurateShotFire";
    public const string TYPENAME_HUNTER_DEFAULT_HIT             = "Hunter_Default_Hit";
    public const string TYPENAME_HUNTER_NORMALFIRE              = "Hunter_NormalFire";
    public const string TYPENAME_HUNTER_PIERCEFIRE              = "Hunter_PierceFire";
    /// <summary>
    /// The identifier spelling is used only in code; the string it holds,
    /// "Hunter_PlantMine_Explosion", matches the member Hunter_PlantMine_Explosion exactly.
    /// </summary>
    public const string TYPENAME_HUNTER_PLANTMINE_EXPLOSITION   = "Hunter_PlantMine_Explosion";
    public const string TYPENAME_HUNTER_PLANTMINE_PLANTED       = "Hunter_PlantMine_Planted";
    public const string TYPENAME_HUNTER_RAPIDSHOT               = "Hunter_RapidShot";
    public const string TYPENAME_HUNTER_RIFLEWHIP               = "Hunter_RifleWhip";

    public const string TYPENAME_BATGORILLA_FISTATK         = "BatGorilla_FistAtk";
    public const string TYPENAME_BATGORILLA_HANDATK         = "BatGorilla_HandAtk";
    public const string TYPENAME_BATGORILLA_HOMERUN         = "BatGorilla_HomeRun";
    public const string TYPENAME_BATGORILLA_HOMERUN2        = "BatGorilla_HomeRun2";
    public const string TYPENAME_BATGORILLA_ROAR            = "BatGorilla_Roar";
    public const string TYPENAME_BATGORILLA_ROAR2           = "BatGorilla_Roar2";
    public const string TYPENAME_BATGORILLA_SLIDING         = "BatGorilla_Sliding";
    public const string TYPENAME_BATGORILLA_STEALBASE       = "BatGorilla_StealBase";
    public const string TYPENAME_BATGORILLA_STOMP           = "BatGorilla_Stomp";

    public const string TYPENAME_DEVILSUMMONER_NORMALATK    = "DevilSummoner_NormalAtk";
    public const string TYPENAME_DEVILSUMMONER_GUSHFLARE    = "DevilSummoner_GushFlare";
    public const string TYPENAME_DEVILSUMMONER_LAVAFIELD    = "DevilSummoner_LavaField";
    public const string TYPENAME_DEVILSUMMONER_FLARECURTAIN = "DevilSummoner_FlareCurtain";
    public const string TYPENAME_DEVILSUMMONER_FLARESPOUT   = "DevilSummoner_FlareSpout";

    /// <summary>
    /// The identifier says NORMALATK, but the string is "IllusionMagician_NormarAttack", the same
    /// spelling as the enum member; lookups succeed only with that spelling.
    /// </summary>
    public const string TYPENAME_ILLUSIONMAGICIAN_NORMALATK = "IllusionMagician_NormarAttack";
    public const string TYPENAME_ILLUSIONMAGICIAN_THROWROSE = "IllusionMagician_ThrowRose";
    public const string TYPENAME_ILLUSIONMAGICIAN_BLOCKSIGHT = "IllusionMagician_BlockSight";
    public const string TYPENAME_ILLUSIONMAGICIAN_SWAPPLACE = "IllusionMagician_SwapPlace";
    public const string TYPENAME_ILLUSIONMAGICIAN_SEPARATEMAGIC = "IllusionMagician_SeparateMagic";

    /// <summary>
    /// As in the IllusionMagician group, the string and member are spelled "NormarAttack", so
    /// "Bella_NormalAttack" would return Invalid.
    /// </summary>
    public const string TYPENAME_BELLA_NORMALATK            = "Bella_NormarAttack";
    public const string TYPENAME_BELLA_WHIP                 = "Bella_Whip";
    public const string TYPENAME_BELLA_PULL                 = "Bella_Pull";
    public const string TYPENAME_BELLA_WHEEL                = "Bella_Wheel";
    public const string TYPENAME_BELLA_SWORDBREAK           = "Bella_Swordbreak";

    public const string TYPENAME_LUCAL_THROWKNIFE           = "Lucal_ThrowKnife";
    public const string TYPENAME_LUCAL_SMOKE                = "Lucal_Smoke";
    public const string TYPENAME_LUCAL_HIDE                 = "Lucal_Hide";
    public const string TYPENAME_LUCAL_FATALATTACK          = "Lucal_FatalAttack";
#endregion

#region static methods
    /// <summary>
    /// Returns the member paired with TypeName by exact, case-sensitive, ordinal string equality
    /// against the constants above. For example, "Fire_Bow" yields Type.Fire_Bow (13), while
    /// "fire_bow" yields Type.Invalid. Surrounding spaces are not trimmed, so " Fire_Bow" also
    /// yields Invalid. A null argument matches no case and likewise returns Invalid without
    /// throwing, because a C# string switch matches null only through an explicit case null, and
    /// there is none.
    /// </summary>
    public static DHSoundDefine.Type ToType(string TypeName)
    {
        // Starts as Invalid so that any input no case matches, null included, reaches the return
        // with the failure value.
        Type retType = Type.Invalid;

        // Every case only assigns and breaks, with no fall-through between labels. Since all
        // labels are distinct, the order in which cases are listed never changes the result.
        switch(TypeName)
        {
            case TYPENAME_HIT_AXE_IRON_01 :           retType = Type.Hit_Axe_Iron_01; break;
            case TYPENAME_HIT_AXE_IRON_02 :           retType = Type.Hit_Axe_Iron_02; break;
            case TYPENAME_Hit_Axe_Iron_03 :           retType = Type.Hit_Axe_Iron_03; break;
            case TYPENAME_HIT_AXE_FLESH_01 :          retType = Type.Hit_Axe_Flesh_01; break;
            case TYPENAME_HIT_AXE_FLESH_02 :          retType = Type.Hit_Axe_Flesh_02; break;
            case TYPENAME_HIT_SWORD_IRON_01 :         retType = Type.Hit_Sword_Iron_01; break;
            case TYPENAME_HIT_SWORD_IRON_02 :         retType = Type.Hit_Sword_Iron_02; break;
            case TYPENAME_HIT_SWORD_IRON_03 :         retType = Type.Hit_Sword_Iron_03; break;
            case TYPENAME_HIT_SWORD_FLESH_01 :        retType = Type.Hit_Sword_Flesh_01; break;
            case TYPENAME_HIT_SWORD_FLESH_02 :        retType = Type.Hit_Sword_Flesh_02; break;
            case TYPENAME_HIT_BOW :                   retType = Type.Hit_Bow; break;
            case TYPENAME_HIT_MINION_MAGIC :          retType = Type.Hit_Minion_Magic; break;
            case TYPENAME_FIRE_BOW :                  retType = Type.Fire_Bow; break;
            case TYPENAME_FIRE_MINION_MAGIC :         retType = Type.Fire_Minion_Magic; break;
            case TYPENAME_FIRE_TOWER :                retType = Type.Fire_Tower; break;

            // 영웅 스킬 음성
            case TYPENAME_ENOCH_RAGE_START :          retType = Type.Enoch_Rage_Start; break;
            case TYPENAME_ENOCH_RAGE_END :            retType = Type.Enoch_Rage_End; break;
            case TYPENAME_ENOCH_ROPE_PROCESS :        retType = Type.Enoch_Rope_Process; break;
            case TYPENAME_ENOCH_CHARGE_PROCESS :      retType = Type.Enoch_Charge_Process; break;
            case TYPENAME_ENOCH_TORNADO_PROCESS :     retType = Type.Enoch_Tornado_Process; break;
                                
            // Savina's three SummonDestructor cases cover the Start, Process and End phases
            // separately; each phase name resolves to its own member.
            case TYPENAME_SAVINA_BULLSEYE_START :     retType = Type.Savina_BullsEye_Start; break;
            case TYPENAME_SAVINA_BULLSEYE_PROCESS :   retType = Type.Savina_BullsEye_Process; break;
            case TYPENAME_SAVINA_ICEARROW_START :     retType = Type.Savina_IceArrow_Start; break;
            case TYPENAME_SAVINA_ICEARROW_PROCESS :   retType = Type.Savina_IceArrow_Process; break;
            case TYPENAME_SAVINA_CLOAK_START :        retType = Type.Savina_Cloak_Start; break;
            case TYPENAME_SAVINA_SUMMONDESTRUCTOR_START :          retType = Type.Savina_SummonDestructor_Start; break;
            case TYPENAME_SAVINA_SUMMONDESTRUCTOR_PROCESS :        retType = Type.Savina_SummonDestructor_Process; break;
            case TYPENAME_SAVINA_SUMMONDESTRUCTOR_END :            retType = Type.Savina_SummonDestructor_End; break;

            case TYPENAME_AILEEN_THUNDER_PROCESS :    retType = Type.Aileen_Thunder_Process; break;
            case TYPENAME_AILEEN_FIREBOLT_PROCESS :   retType = Type.Aileen_FireBolt_Process; break;
            case TYPENAME_AILEEN_FIREBOLT_HIT :       retType = Type.Aileen_FireBolt_Hit; break;
            case TYPENAME_AILEEN_TELEPORT_PROCESS :   retType = Type.Aileen_Teleport_Process; break;
            case TYPENAME_AILEEN_METEOR_PROCESS :     retType = Type.Aileen_Meteor_Process; break;

            case TYPENAME_ALLEN_NANTA_PROCESS :       retType = Type.Allen_Nanta_Process; break;
            case TYPENAME_ALLEN_STOMP_PROCESS :       retType = Type.Allen_Stomp_Process; break;
            case TYPENAME_ALLEN_STOMP_END :           retType = Type.Allen_Stomp_End; break;
            case TYPENAME_ALLEN_STONESKIN :           retType = Type.Allen_StoneSkin; break;
            case TYPENAME_ALLEN_FINALHIT_START :      retType = Type.Allen_FinalHit_Start; break;
            case TYPENAME_ALLEN_FINALHIT_PROCESS :    retType = Type.Allen_FinalHit_Process; break;
            case TYPENAME_ALLEN_DESOLATE :            retType = Type.Allen_Desolate; break;

            case TYPENAME_TORUS_RAGEKICK_START :      retType = Type.Torus_RageKick_Start; break;
            case TYPENAME_TORUS_RAGEKICK_PROCESS :    retType = Type.Torus_RageKick_Process; break;
            case TYPENAME_TORUS_HEADBUTT_START :      retType = Type.Torus_HeadButt_Start; break;
            case TYPENAME_TORUS_HEADBUTT_PROCESS :    retType = Type.Torus_HeadButt_Process; break;
            case TYPENAME_TORUS_STRENGTHENMENTAL_PROCESS :    retType = Type.Torus_StrengthenMental_Process; break;
            case TYPENAME_TORUS_EXHAUSTRAGE_START :   retType = Type.Torus_ExhaustRage_Start; break;

            case TYPENAME_KINO_TORNADO_PROCESS :      retType = Type.Kino_Tornado_Process; break;
            case TYPENAME_KINO_FIREARROW_PROCESS :    retType = Type.Kino_FireArrow_Process; break;
            case TYPENAME_KINO_FIREARROW_END :        retType = Type.Kino_FireArrow_End; break;
            case TYPENAME_KINO_EMP_PROCESS :          retType = Type.Kino_EMP_Process; break;
            case TYPENAME_KINO_SPINPUNCH_PROCESS :    retType = Type.Kino_SpinPunch_Process; break;
            case TYPENAME_KINO_ENHANCEDARROW :        retType = Type.Kino_EnhancedArrow; break;

            // 각종 이벤트
            case TYPENAME_GLOBAL_VICTORY :            retType = Type.Global_Victory; break;
            case TYPENAME_GLOBAL_DEFEAT :             retType = Type.Global_Defeat; break;
            case TYPENAME_EVENT_SUMMONALLY :          retType = Type.Event_SummonAlly; break;
            case TYPENAME_EVENT_TROOPMORALEALLY :     retType = Type.Event_TroopMoraleAlly; break;
            case TYPENAME_EVENT_TROOPMORALEENEMY :    retType = Type.Event_TroopMoraleEnemy; break;
            case TYPENAME_EVENT_NEXUSATTACKED :       retType = Type.Event_NexusAttacked; break;
            case TYPENAME_EVENT_NEXUSDESTROY :        retType = Type.Event_NexusDestroy; break;
            case TYPENAME_EVENT_TOWERALLYATTACK :     retType = Type.Event_TowerAllyAttack; break;
            case TYPENAME_EVENT_TOWERALLYDESTROY :    retType = Type.Event_TowerAllyDestroy; break;
            case TYPENAME_EVENT_SUMMONENEMY :         retType = Type.Event_SummonEnemy; break;
            case TYPENAME_EVENT_HEROLEVELUP :         retType = Type.Event_HeroLevelUp; break;
            case TYPENAME_EVENT_HEROKILL :            retType = Type.Event_HeroKill; break;
            case TYPENAME_EVENT_TOWERENEMYDESTROY :   retType = Type.Event_TowerEnemyDestroy; break;
            case TYPENAME_EVENT_HERODEATH :           retType = Type.Event_HeroDeath; break;
            case TYPENAME_EVENT_VICTORY :             retType = Type.Event_Victory; break;
            case TYPENAME_EVENT_DEFEAT :              retType = Type.Event_Defeat; break;
            case TYPENAME_EVENT_USESCROLL :           retType = Type.Event_UseScroll; break;
            case TYPENAME_EVENT_USERLEVELUP :         retType = Type.Event_UserLevelUp; break;
            case TYPENAME_EVENT_RESULTSOUND :         retType = Type.Result_Sound; break;

            // UI sound
            case TYPENAME_me_alarm :                  retType = Type.me_alarm; break;
            case TYPENAME_me_bt_01 :                  retType = Type.me_bt_01; break;
            case TYPENAME_me_bt_02 :                  retType = Type.me_bt_02; break;
            case TYPENAME_me_Buzzer1 :                retType = Type.me_Buzzer1; break;
            case TYPENAME_me_Buzzer2 :                retType = Type.me_Buzzer2; break;
            case TYPENAME_me_by_01 :                  retType = Type.me_by_01; break;
            case TYPENAME_me_by_02 :                  retType = Type.me_by_02; break;
            case TYPENAME_me_Cancel1 :                retType = Type.me_Cancel1; break;
            case TYPENAME_me_Cancel2 :                retType = Type.me_Cancel2; break;
            case TYPENAME_me_Cursor1 :                retType = Type.me_Cursor1; break;
            case TYPENAME_me_Cursor2 :                retType = Type.me_Cursor2; break;
            case TYPENAME_me_Decision1 :              retType = Type.me_Decision1; break;
            case TYPENAME_me_Decision2 :              retType = Type.me_Decision2; break;
            case TYPENAME_me_Decision3 :              retType = Type.me_Decision3; break;
            case TYPENAME_me_Equip1 :                 retType = Type.me_Equip1; break;
            case TYPENAME_me_Equip2 :                 retType = Type.me_Equip2; break;
            case TYPENAME_me_Equip3 :                 retType = Type.me_Equip3; break;
            case TYPENAME_me_Flash1 :                 retType = Type.me_Flash1; break;
            case TYPENAME_me_Flash2 :                 retType = Type.me_Flash2; break;
            case TYPENAME_me_Flash3 :                 retType = Type.me_Flash3; break;
            case TYPENAME_me_it_off :                 retType = Type.me_it_off; break;
            case TYPENAME_me_it_set :                 retType = Type.me_it_set; break;
            case TYPENAME_me_Key :                    retType = Type.me_Key; break;
            case TYPENAME_me_Knock :                  retType = Type.me_Knock; break;
            case TYPENAME_me_Laser :                  retType = Type.me_Laser; break;
            case TYPENAME_me_Load :                   retType = Type.me_Load; break;
            case TYPENAME_me_Magic1 :                 retType = Type.me_Magic1; break;
            case TYPENAME_me_Magic2 :                 retType = Type.me_Magic2; break;
            case TYPENAME_me_Magic7 :                 retType = Type.TownPortal; break;
            case TYPENAME_me_pop_close :              retType = Type.me_pop_close; break;
            case TYPENAME_me_pop_open :               retType = Type.me_pop_open; break;
            case TYPENAME_me_Skill1 :                 retType = Type.me_Skill1; break;
            case TYPENAME_me_Skill2 :                 retType = Type.me_Skill2; break;
            case TYPENAME_me_Skill3 :                 retType = Type.me_Skill3; break;

            // TowerDestroyed is matched only by its own string "TowerDestroyed"; it is unrelated
            // to Event_TowerAllyDestroy and Event_TowerEnemyDestroy, which have separate strings
            // and separate members.
            case TYPENAME_TOWERDESTROYED:             retType = Type.TowerDestroyed; break;

            case TYPENAME_SCROLL_REGENERATION :       retType = Type.Scroll_Regeneration; break;
            case TYPENAME_SCROLL_RECOVERCOOLDOWN :    retType = Type.Scroll_RecoverCoolDown; break;
            case TYPENAME_SCROLL_HEAL :               retType = Type.Scroll_Heal; break;
            case TYPENAME_SCROLL_MPCHARGE :           retType = Type.Scroll_MPcharge; break;
            case TYPENAME_SCROLL_REMOVEBUFF :         retType = Type.Scroll_RemoveBuff; break;
            case TYPENAME_SCROLL_PARALYZE :           retType = Type.Scroll_Paralyze; break;

            // ver 0.2.0.5 last attack sound
            case TYPENAME_ALLEN_LAST_ATTACK_SHOUT  :  retType = Type.Allen_LastAttack_Shout; break;
            case TYPENAME_ALLEN_LAST_ATTACK_PUFF   :  retType = Type.Allen_LastAttack_Puff; break;

            // ver 0.2.1.1
            case TYPENAME_HUNTER_ACCURATESHOTAIM :          retType = Type.Hunter_AccurateShotAim; break;
            case TYPENAME_HUNTER_ACCURATESHOTFIRE:          retType = Type.Hunter_AccurateShotFire; break;
            case TYPENAME_HUNTER_DEFAULT_HIT:               retType = Type.Hunter_Default_Hit; break;
            case TYPENAME_HUNTER_NORMALFIRE:                retType = Type.Hunter_NormalFire; break;
            case TYPENAME_HUNTER_PIERCEFIRE:                retType = Type.Hunter_PierceFire; break;
            case TYPENAME_HUNTER_PLANTMINE_EXPLOSITION:     retType = Type.Hunter_PlantMine_Explosion; break;
            case TYPENAME_HUNTER_PLANTMINE_PLANTED:         retType = Type.Hunter_PlantMine_Planted; break;
            case TYPENAME_HUNTER_RAPIDSHOT:                 retType = Type.Hunter_RapidShot; break;
            case TYPENAME_HUNTER_RIFLEWHIP:                 retType = Type.Hunter_RifleWhip; break;


            case TYPENAME_BATGORILLA_FISTATK:         retType = Type.BatGorilla_FistAtk; break;
            case TYPENAME_BATGORILLA_HANDATK:         retType = Type.BatGorilla_HandAtk; break;
            case TYPENAME_BATGORILLA_HOMERUN:         retType = Type.BatGorilla_HomeRun; break;
            case TYPENAME_BATGORILLA_HOMERUN2:        retType = Type.BatGorilla_HomeRun2; break;
            case TYPENAME_BATGORILLA_ROAR:            retType = Type.BatGorilla_Roar; break;
            case TYPENAME_BATGORILLA_ROAR2:           retType = Type.BatGorilla_Roar2; break;
            case TYPENAME_BATGORILLA_STEALBASE:       retType = Type.BatGorilla_StealBase; break;
            case TYPENAME_BATGORILLA_STOMP:           retType = Type.BatGorilla_Stomp; break;
            case TYPENAME_BATGORILLA_SLIDING:         retType = Type.BatGorilla_Sliding; break;

            case TYPENAME_DEVILSUMMONER_NORMALATK:    retType = Type.DevilSummoner_NormalAtk; break;
            case TYPENAME_DEVILSUMMONER_GUSHFLARE:    retType = Type.DevilSummoner_GushFlare; break;
            case TYPENAME_DEVILSUMMONER_LAVAFIELD:    retType = Type.DevilSummoner_LavaField; break;
            case TYPENAME_DEVILSUMMONER_FLARECURTAIN: retType = Type.DevilSummoner_FlareCurtain; break;
            case TYPENAME_DEVILSUMMONER_FLARESPOUT:   retType = Type.DevilSummoner_FlareSpout; break;

            case TYPENAME_ILLUSIONMAGICIAN_NORMALATK:   retType = Type.IllusionMagician_NormarAttack; break;
            case TYPENAME_ILLUSIONMAGICIAN_THROWROSE:   retType = Type.IllusionMagician_ThrowRose; break;
            case TYPENAME_ILLUSIONMAGICIAN_BLOCKSIGHT:  retType = Type.IllusionMagician_BlockSight; break;
            case TYPENAME_ILLUSIONMAGICIAN_SWAPPLACE:   retType = Type.IllusionMagician_SwapPlace; break;
            case TYPENAME_ILLUSIONMAGICIAN_SEPARATEMAGIC: retType = Type.IllusionMagician_SeparateMagic; break;

            case TYPENAME_BELLA_NORMALATK:    retType = Type.Bella_NormarAttack; break;
            case TYPENAME_BELLA_WHIP:         retType = Type.Bella_Whip; break;
            case TYPENAME_BELLA_PULL:         retType = Type.Bella_Pull; break;
            case TYPENAME_BELLA_WHEEL:        retType = Type.Bella_Wheel; break;
            case TYPENAME_BELLA_SWORDBREAK:   retType = Type.Bella_SwordBreak; break;

            case TYPENAME_LUCAL_THROWKNIFE:   retType = Type.Lucal_ThrowKnife; break;
            case TYPENAME_LUCAL_SMOKE:        retType = Type.Lucal_Smoke; break;
            case TYPENAME_LUCAL_HIDE:         retType = Type.Lucal_Hide; break;
            case TYPENAME_LUCAL_FATALATTACK:  retType = Type.Lucal_FatalAttack; break;
        }

        // This single return is the only exit, so the result is either the member set by a
        // matching case or the Invalid initial value. The method reads no shared state and has no
        // side effects, so repeated calls with the same string always give the same member.
        return retType;
    }
#endregion
}
