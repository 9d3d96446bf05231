/*
 * Holds the game's shared definitions: enums for game mode, time mode, entity form, force, parts,
 * socket bones, hostility and target kind, each with its own string constants, plus bit-flag
 * entity types, id sentinels and numeric policy limits. The static To... methods turn the text
 * used in data into enum or bit values, and the ToString overloads turn them back. The enum
 * converters are plain string or enum switches that fall back to an Invalid value or an Invalid
 * name when nothing matches. String matching is exact and case-sensitive, so a name converts only
 * when it equals a constant character for character. An instance holds only a readonly copy of a
 * Settings struct of tunable numbers; every other member is static and needs no instance and no
 * call order.
 */
using System.Collections.Generic;

/// <summary>
/// 게임에서 사용하는 Define은 여기에 정의한다.
///  이곳에 있는 열거형 값들은 이름이 바뀌지 않는 이상, 반드시 1씩 증가된 값을 유지하게 한다.
///  => 만일, 차후 개별 게임 소스에서 이곳에서 정의한 값을 활용하고 싶다면, 배열 첫 원소를 INVALID값에 두고, 
///     1이 아닌 값을 시점을 결정해서 각각 값을 설정할 수 있다.
///     
///  예)
///     EXAMPLE1 = -2,
///     EXAMPLE2, // -1
///     EXAMPLE3, // 0
///               // ...
///     INVALID = -1,
/// </summary>
public class DHGameDataDefine
{
    // 첫번째는 Disk에 저장하기 때문에 절대로 값이나 순서가 바뀌면 안됨.
    /// <summary>
    /// 게임모드 종류
    /// </summary>
    public enum GameMode
    {
        /// <summary>
        /// Invalid = -1 puts PvP at 0 and Skirmish at 1, so Max lands on 2, the number of real
        /// modes. That lets Max bound a loop or size an array indexed by mode, with Invalid falling
        /// outside 0..1. Inserting a new mode anywhere before Max shifts every later number by one;
        /// for example, a mode placed between PvP and Skirmish would turn Skirmish into 2 and Max
        /// into 3.
        /// </summary>
        Invalid = -1,
        PvP, // 플레이 유저간 대결 모드
        Skirmish, // 몬스터 와의 대결 모드
        Max
    }
    /// <summary>
    /// These strings are what ToGameModeType accepts and ToString(GameMode) returns.
    /// GAMEMODENAME_INVALID is only ever produced as output: no case in ToGameModeType names it, so
    /// "InvalidGameMode" reads back as Invalid and the pair still round-trips.
    /// </summary>
    public const string GAMEMODENAME_INVALID = "InvalidGameMode";
    public const string GAMEMODENAME_PVP = "PvP";
    public const string GAMEMODENAME_SKIRMISH = "Skirmish";

    /// <summary>
    /// 문자열 하나로 참조할 때 사용할 GameMode유형 리턴.
    /// </summary>
    public static GameMode ToGameModeType(string TypeName)
    {
        // Starts as Invalid so that any name without a case returns Invalid instead of throwing.
        // That includes null, the empty string and a differently cased spelling such as "pvp". A
        // C# string switch compares ordinally, and a null input matches no case, so it also falls
        // through to this default.
        GameMode rcdType = GameMode.Invalid;
        switch(TypeName)
        {
            // The case labels are the name constants themselves, so changing the text of a
            // constant changes what this method accepts and what ToString(GameMode) emits at the
            // same time, and the two stay in step.
            case GAMEMODENAME_PVP:
                rcdType = DHGameDataDefine.GameMode.PvP;
                break;
            case GAMEMODENAME_SKIRMISH:
                rcdType = DHGameDataDefine.GameMode.Skirmish;
                break;
        }
        return rcdType;
    }
    /// <summary>
    /// 게임 모드의 타입을 문자열로 리턴
    /// </summary>
    public static string ToString(GameMode Type)
    {
        // Defaults to the invalid name, so Invalid, Max, or any number cast into GameMode outside
        // 0..1 yields "InvalidGameMode". As a round trip, ToString(GameMode.Skirmish) gives
        // "Skirmish", and ToGameModeType("Skirmish") gives Skirmish back, value 1.
        string rcdName = GAMEMODENAME_INVALID;
        switch(Type)
        {
            case DHGameDataDefine.GameMode.PvP:
                rcdName = GAMEMODENAME_PVP;
                break;
            case DHGameDataDefine.GameMode.Skirmish:
                rcdName = GAMEMODENAME_SKIRMISH;
                break;
        }
        return rcdName;
    }

    /// <summary>
    /// 게임 시간 모드
    /// </summary>
    public enum TimeMode
    {
        /// <summary>
        /// The values run NoTimeLimit 0, Minute10 1, Minute20 2, Minute30 3. The number is a
        /// position, not a count of minutes: Minute20 is stored as 2. Unlike GameMode, this enum
        /// has no Max member, so the number of real modes, 4, is not available as a member.
        /// </summary>
        Invalid = -1,
        NoTimeLimit, // 제한 없음
        Minute10, // 10분
        Minute20, // 20분
        Minute30, // 30분
    }
    /// <summary>
    /// TIMEMODENAME_INVALID is produced only by ToString(TimeMode). ToTimeMode has no case for it
    /// and returns Invalid, so even the invalid value round-trips through text.
    /// </summary>
    public const string TIMEMODENAME_INVALID = "InvalidTimeMode";
    public const string TIMEMODENAME_NOTIMELIMIT = "NoTimeLimit";
    public const string TIMEMODENAME_MINUTE10 = "Minute10";
    public const string TIMEMODENAME_MINUTE20 = "Minute20";
    public const string TIMEMODENAME_MINUTE30 = "Minute30";

    /// <summary>
    /// 시간 모드를 Type으로 리턴
    /// </summary>
    public static TimeMode ToTimeMode(string TypeName)
    {
        // Unmatched input keeps Invalid, including null, the empty string, "minute10" in the wrong
        // case, and "InvalidTimeMode".
        TimeMode rcdType = TimeMode.Invalid;
        switch(TypeName)
        {
            // The labels are the TIMEMODENAME constants, so editing one of those strings changes
            // parsing and ToString(TimeMode) output together.
            case DHGameDataDefine.TIMEMODENAME_NOTIMELIMIT:
                rcdType = TimeMode.NoTimeLimit;
                break;
            case DHGameDataDefine.TIMEMODENAME_MINUTE10:
                rcdType = TimeMode.Minute10;
                break;
            case DHGameDataDefine.TIMEMODENAME_MINUTE20:
                rcdType = TimeMode.Minute20;
                break;
            case DHGameDataDefine.TIMEMODENAME_MINUTE30:
                rcdType = TimeMode.Minute30;
                break;
        }
        return rcdType;
    }
    /// <summary>
    /// 시간 모드의 타입을 문자열로 리턴
    /// </summary>
    public static string ToString(TimeMode Type)
    {
        // Mirror of ToTimeMode. Invalid, or any value outside 0..3, gives "InvalidTimeMode". For
        // example, (TimeMode)2 gives "Minute20", which ToTimeMode maps back to 2.
        string rcdName = TIMEMODENAME_INVALID;
        switch (Type)
        {
            case DHGameDataDefine.TimeMode.NoTimeLimit:
                rcdName = TIMEMODENAME_NOTIMELIMIT;
                break;
            case DHGameDataDefine.TimeMode.Minute10:
                rcdName = TIMEMODENAME_MINUTE10;
                break;
            case DHGameDataDefine.TimeMode.Minute20:
                rcdName = TIMEMODENAME_MINUTE20;
                break;
            case DHGameDataDefine.TimeMode.Minute30:
                rcdName = TIMEMODENAME_MINUTE30;
                break;
        }
        return rcdName;
    }

    /// <summary>
    /// Entity types are single-bit flags in a uint, so one entity can carry several at once by
    /// OR-ing them; 0 means no flag at all. The bits run from 1 &lt;&lt; 0 = 1 up to 1 &lt;&lt; 17
    /// = 131072, which leaves bits 18 to 31 of the 32-bit uint unused. For example, an Alive hero
    /// combines 1 | 16 = 17. A new type must take a bit no other constant uses, or two names would
    /// share a value and both would be reported for it.
    /// </summary>
    public const uint ENTITYTYPE_INVALID                                    = 0;
    public const string ENTITYTYPENAME_INVALID                              = "Invalid";
    public const uint ENTITYTYPE_ALIVE                                      = 1 << 0;
    public const string ENTITYTYPENAME_ALIVE                                = "Alive";
    public const uint ENTITYTYPE_PLAYER_CHARACTER                           = 1 << 1;
    public const string ENTITYTYPENAME_PLAYER_CHARACTER                     = "PlayerCharacter";
    public const uint ENTITYTYPE_NONPLAYER_CHARACTER                        = 1 << 2;
    public const string ENTITYTYPENAME_NONPLAYER_CHARACTER                  = "NonPlayerCharacter";
    public const uint ENTITYTYPE_MY_CHARACTER                               = 1 << 3;
    public const string ENTITYTYPENAME_MY_CHARACTER                         = "MyCharacter";

    public const uint ENTITYTYPE_HERO                                       = 1 << 4;
    public const string ENTITYTYPENAME_HERO                                 = "Hero";
    public const uint ENTITYTYPE_MINION                                     = 1 << 5;
    public const string ENTITYTYPENAME_MINION                               = "Minion";
    public const uint ENTITYTYPE_STRUCTURE                                  = 1 << 6;
    public const string ENTITYTYPENAME_STRUCTURE                            = "Structure";
    public const uint ENTITYTYPE_MONSTER = 1 << 7;
    public const string ENTITYTYPENAME_MONSTER = "Monster";
    public const uint ENTITYTYPE_HEROITEM_SELLER                            = 1 << 8;
    public const string ENTITYTYPENAME_HEROITEM_SELLER = "HeroItemSeller";
    /// <summary>
    /// The two attack-type flags are 1 &lt;&lt; 9 = 512 and 1 &lt;&lt; 10 = 1024. They sit between
    /// the seller bit (256) and the terrain bit (2048) in value, although both converters below
    /// test them last.
    /// </summary>
    public const uint ENTITYTYPE_PHYSICAL_ATTACKTYPE                        = 1 << 9;
    public const string ENTITYTYPENAME_PHYSICAL_ATTACKTYPE = "PhysicalAttackType";
    public const uint ENTITYTYPE_MAGICAL_ATTACKTYPE                         = 1 << 10;
    public const string ENTITYTYPENAME_MAGICAL_ATTACKTYPE = "MagicalAttackType";

    public const uint ENTITYTYPE_TERRAIN_OBJECT                             = 1 << 11;
    public const string ENTITYTYPENAME_TERRAIN_OBJECT                       = "TerrainObject";
    public const uint ENTITYTYPE_EFFECT                                     = 1 << 12;
    public const string ENTITYTYPENAME_EFFECT                               = "Effect";
    public const uint ENTITYTYPE_SOUND                                      = 1 << 13;
    public const string ENTITYTYPENAME_SOUND                                = "Sound";
    public const uint ENTITYTYPE_AFFECT                                     = 1 << 14;
    public const string ENTITYTYPENAME_AFFECT                               = "Affect";
    public const uint ENTITYTYPE_UPDATOR                                    = 1 << 15;
    public const string ENTITYTYPENAME_UPDATOR                              = "Updator";
    public const uint ENTITYTYPE_UI                                         = 1 << 16;
    public const string ENTITYTYPENAME_UI                                   = "UI";
    public const uint ENTITYTYPE_MISSILE                                    = 1 << 17;
    public const string ENTITYTYPENAME_MISSILE = "Missile";

    /// <summary>
    /// 문자열을 Entity Type 비트값으로 리턴
    /// </summary>
    public static uint ToEntityType(string TypeName)
    {
        // Starts at ENTITYTYPE_INVALID (0), so an unknown name, null, or the text "Invalid"
        // returns 0. One name yields exactly one bit; a string that names several types is not
        // split. To get 17, a caller ORs ToEntityType("Alive") with ToEntityType("Hero").
        uint rcdType = ENTITYTYPE_INVALID;
        switch (TypeName)
        {
            case ENTITYTYPENAME_ALIVE:
                rcdType = ENTITYTYPE_ALIVE;
                break;
            case ENTITYTYPENAME_PLAYER_CHARACTER:
                rcdType = ENTITYTYPE_PLAYER_CHARACTER;
                break;
            case ENTITYTYPENAME_NONPLAYER_CHARACTER:
                rcdType = ENTITYTYPE_NONPLAYER_CHARACTER;
                break;
            case ENTITYTYPENAME_MY_CHARACTER:
                rcdType = ENTITYTYPE_MY_CHARACTER;
                break;
            case ENTITYTYPENAME_HERO:
                rcdType = ENTITYTYPE_HERO;
                break;
            case ENTITYTYPENAME_MINION:
                rcdType = ENTITYTYPE_MINION;
                break;
            case ENTITYTYPENAME_STRUCTURE:
                rcdType = ENTITYTYPE_STRUCTURE;
                break;
            case ENTITYTYPENAME_MONSTER:
                rcdType = ENTITYTYPE_MONSTER;
                break;
            case ENTITYTYPENAME_HEROITEM_SELLER:
                rcdType = ENTITYTYPE_HEROITEM_SELLER;
                break;
            case ENTITYTYPENAME_TERRAIN_OBJECT:
                rcdType = ENTITYTYPE_TERRAIN_OBJECT;
                break;
            case ENTITYTYPENAME_EFFECT:
                rcdType = ENTITYTYPE_EFFECT;
                break;
            case ENTITYTYPENAME_SOUND:
                rcdType = ENTITYTYPE_SOUND;
                break;
            case ENTITYTYPENAME_AFFECT:
                rcdType = ENTITYTYPE_AFFECT;
                break;
            case ENTITYTYPENAME_UPDATOR:
                rcdType = ENTITYTYPE_UPDATOR;
                break;
            case ENTITYTYPENAME_UI:
                rcdType = ENTITYTYPE_UI;
                break;
            case ENTITYTYPENAME_MISSILE:
                rcdType = ENTITYTYPE_MISSILE;
                break;
            // These two cases come last in the switch, but case order in a string switch has no
            // effect on which case matches; each label only has to be distinct.
            case ENTITYTYPENAME_PHYSICAL_ATTACKTYPE:
                rcdType = ENTITYTYPE_PHYSICAL_ATTACKTYPE;
                break;
            case ENTITYTYPENAME_MAGICAL_ATTACKTYPE:
                rcdType = ENTITYTYPE_MAGICAL_ATTACKTYPE;
                break;
        }
        return rcdType;
    }
    /// <summary>
    /// Entity Type 비트값에 포함된 유형들의 이름을 리턴
    /// </summary>
    public static void ToString(uint Type, out string[] rcdTypeName)
    {
        // Collects the names by testing every known flag in turn with DHBitField.BitCheck and
        // adding the name of each flag that check reports. It then copies the list into a new
        // array sized to the count. The out array is always assigned and never null.
        // ENTITYTYPENAME_INVALID is never added, whatever Type holds.
        List<string> typeNames = new List<string>();
        if (DHBitField.BitCheck(Type, ENTITYTYPE_ALIVE))
            typeNames.Add(ENTITYTYPENAME_ALIVE);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_PLAYER_CHARACTER))
            typeNames.Add(ENTITYTYPENAME_PLAYER_CHARACTER);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_NONPLAYER_CHARACTER))
            typeNames.Add(ENTITYTYPENAME_NONPLAYER_CHARACTER);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_MY_CHARACTER))
            typeNames.Add(ENTITYTYPENAME_MY_CHARACTER);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_HERO))
            typeNames.Add(ENTITYTYPENAME_HERO);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_MINION))
            typeNames.Add(ENTITYTYPENAME_MINION);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_STRUCTURE))
            typeNames.Add(ENTITYTYPENAME_STRUCTURE);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_MONSTER))
            typeNames.Add(ENTITYTYPENAME_MONSTER);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_HEROITEM_SELLER))
            typeNames.Add(ENTITYTYPENAME_HEROITEM_SELLER);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_TERRAIN_OBJECT))
            typeNames.Add(ENTITYTYPENAME_TERRAIN_OBJECT);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_EFFECT))
            typeNames.Add(ENTITYTYPENAME_EFFECT);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_SOUND))
            typeNames.Add(ENTITYTYPENAME_SOUND);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_AFFECT))
            typeNames.Add(ENTITYTYPENAME_AFFECT);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_UPDATOR))
            typeNames.Add(ENTITYTYPENAME_UPDATOR);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_UI))
            typeNames.Add(ENTITYTYPENAME_UI);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_MISSILE))
            typeNames.Add(ENTITYTYPENAME_MISSILE);
        // Magical (1024) is tested before Physical (512), so when BitCheck reports both for 1536,
        // "MagicalAttackType" comes first. The order of names in the output follows the order of
        // these checks, not the order of the bits.
        if (DHBitField.BitCheck(Type, ENTITYTYPE_MAGICAL_ATTACKTYPE))
            typeNames.Add(ENTITYTYPENAME_MAGICAL_ATTACKTYPE);
        if (DHBitField.BitCheck(Type, ENTITYTYPE_PHYSICAL_ATTACKTYPE))
            typeNames.Add(ENTITYTYPENAME_PHYSICAL_ATTACKTYPE);

        // Count may be 0, which gives an empty array rather than null. CopyTo fills from index 0
        // and needs an array at least Count long, and sizing the array to exactly Count meets
        // that.
        rcdTypeName = new string[typeNames.Count];
        typeNames.CopyTo(rcdTypeName);
    }

    /// <summary>
    /// Values follow declaration order from Invalid = -1. Structures take 0 to 4, the marker
    /// Hero_Start takes 5 and the heroes 6 to 15. Minion_Start is 16, shared with the Ataracia
    /// sorcerer, and minions and monsters run through 27. HeroItemSeller is 28 and BreakableCrystal
    /// 29. Effect_Index_Start is 30, the effects take 31 to 84 and Effect_Index_End is 85, so Max
    /// is 86. Inserting a member anywhere shifts every later value, Max included.
    /// </summary>
    public enum EntityForm
    {
        Invalid = -1,

        // 건물
        Structure_Citadel_Ataracia,
        Structure_Citadel_Demonicia,
        Structure_Turret_Ataracia,
        Structure_Turret_Demonicia,
        Structure_RelicsOfSoldier,

        // 플레이어 캐릭터
        Hero_Start,
        /// <summary>
        /// Hero_Start (5) sits just before this entry and has no name string, so
        /// ToString(EntityForm) gives it the invalid name. The heroes themselves take 6 through 15.
        /// </summary>
        Hero_Magician,
        Hero_Berserker,
        Hero_Minotour,
        Hero_SpringDoll,
        Hero_Hunter,
        Hero_BatGorilla,
        Hero_DevilSummoner,
        Hero_IllusionMagician,
        Hero_Bella,
        Hero_Lucal,

        // 몬스터 캐릭터
        Minion_Start,
        /// <summary>
        /// Minion_Start is assigned to this member, so both names equal 16. The switches below use
        /// Minion_Start as the case label, which is the same value. A second label for
        /// Minion_Sorcerer_Ataracia in the same switch would not compile, because it would
        /// duplicate that case value.
        /// </summary>
        Minion_Sorcerer_Ataracia = Minion_Start,
        Minion_Sorcerer_Demonicia,
        Minion_Piker_Ataracia,
        Minion_Piker_Demonicia,
        MightyMinion_BlewMaster_Ataracia,
        MightyMinion_BlewMaster_Demonicia,

        /// <summary>
        /// Cerberus forms take 22 and 23; the golems that follow take 24 to 26, and Monster_Spirit
        /// takes 27.
        /// </summary>
        SuperMinion_Cerberus_Ataracia,
        SuperMinion_Cerberus_Demonicia,

        Monster_Golem_Red,
        Monster_Golem_Green,
        Monster_Golem_Violet,
        Monster_Spirit,

        // 그밖에...
        HeroItemSeller,

        BreakableCrystal,

        // 이펙트
        Effect_Index_Start,
        /// <summary>
        /// Effect_Index_Start (30) comes just before this first effect, which takes 31. Like
        /// Hero_Start, that marker has no name string.
        /// </summary>
        Effect_GenerateCharacter,

        Effect_PhysicalHit_Normal,
        Effect_MagicalHit_Normal,
        Effect_CannonHit,
        Effect_BombExplosion,
        Effect_MagicMissile_Minion,
        Effect_Arrow_Minion,
        Effect_GunMuzzleFire_Minion,
        Effect_TurretMissile,
        Effect_DestroyTurret_Ready,
        Effect_DestroyTurret_Explosion,
        Effect_DestroyCitadel_Explosion,
        Effect_MagicCircle_Minion_Ataracia,
        Effect_MagicCircle_Minion_Demonicia,
        Effect_MagicCircle_Magician_Ataracia,
        Effect_MagicCircle_Magician_Demonicia,
        Effect_Citadel_RestoreHerosLife,
        Effect_Citadel_CrystalParticle,
        Effect_SwingSword,
        Effect_HitBySword,
        Effect_CryingOfRage_Ready,
        Effect_CryingOfRage_Proceed,
        Effect_CryingOfRage_End,
        Effect_ParalyseBullet_Throw,
        Effect_ParalyseBullet_Hit,
        Effect_Paralyse_Affected,
        Effect_Charge,
        Effect_Arrow_Hero,
        Effect_ArrowHit_Hero,
        Effect_Snipe_Ready,
        Effect_Snipe_Missile,
        Effect_IceArrow,
        Effect_IceArrowHit,
        Effect_Hide_Fog,
        Effect_Hide_Release,
        Effect_MagicLodsHead,
        Effect_EnegyMissile_Hero,
        Effect_EnegyMissileHit_Hero,
        Effect_Thunderbolt_Ready,
        Effect_Thunderbolt_Proceed,
        Effect_Firebolt_Ready,
        Effect_Firebolt_Fire,
        Effect_Firebolt_SplashHit,
        Effect_Blink,
        Effect_Blink2,
        Effect_SwingAxe,
        Effect_HitAxe,
        Effect_ViolentlyAttack,
        Effect_Stomp,
        Effect_StoneSkin,
        Effect_TurretFireHit,
        Effect_EnochPhysicalHit,
        Effect_EnochRageMagicCircle,
        Effect_AllenStoneskinMagicCircle,
        /// <summary>
        /// Effect_Index_End is 85, one past the last effect (84), so every effect lies strictly
        /// between the two markers: 30 &lt; value &lt; 85. A new effect belongs above this line, so
        /// that the end marker and Max (End + 1) move up with it.
        /// </summary>
        Effect_Index_End,
        
        // *위 EffectForm의 숫자가 늘어나면서 갯수도 늘어나면 여기숫자도 신경써서 바꿔줄 것.
        Max = Effect_Index_End + 1,
    }
    /// <summary>
    /// ToString(EntityForm) returns this for Invalid, for Hero_Start, Effect_Index_Start and
    /// Effect_Index_End, for Max, and for out-of-range casts. ToEntityForm has no case for this
    /// text, so it reads back as Invalid.
    /// </summary>
    public const string ENTITYFORMNAME_INVALID = "InvalidEntityForm";

    /// <summary>
    /// Each string spells out the identifier of an enum member, but conversion goes only through
    /// the switches below, not through enum parsing. Renaming a member therefore also needs the
    /// string and both switch cases changed to match.
    /// </summary>
    public const string ENTITYFORMNAME_STRUCTURE_CITADEL_ATARACIA           = "Structure_Citadel_Ataracia";
    public const string ENTITYFORMNAME_STRUCTURE_CITADEL_DEMONICIA          = "Structure_Citadel_Demonicia";
    public const string ENTITYFORMNAME_STRUCTURE_TURRET_ATARACIA            = "Structure_Turret_Ataracia";
    public const string ENTITYFORMNAME_STRUCTURE_TURRET_DEMONICIA           = "Structure_Turret_Demonicia";
    public const string ENTITYFORMNAME_STRUCTURE_RELICS_OF_SOLDIER = "Structure_RelicsOfSoldier";
    public const string ENTITYFORMNAME_HERO_WORRIOR_ATARACIA                = "Hero_Worrior_Ataracia";
    public const string ENTITYFORMNAME_HERO_WORRIOR_DEMONICIA               = "Hero_Worrior_Demonicia";
    public const string ENTITYFORMNAME_HERO_ARCHER_ATARACIA                 = "Hero_Archer_Ataracia";
    public const string ENTITYFORMNAME_HERO_ARCHER_DEMONICIA                = "Hero_Archer_Demonicia";
    public const string ENTITYFORMNAME_HERO_MAGICIAN = "Hero_Magician";
    public const string ENTITYFORMNAME_HERO_BERSERKER = "Hero_Berserker";
    public const string ENTITYFORMNAME_HERO_MINOTROUR = "Hero_Minotour";
    public const string ENTITYFORMNAME_HERO_SPRINGDOLL = "Hero_SpringDoll";
    public const string ENTITYFORMNAME_HERO_HUNTER = "Hero_Hunter";
    public const string ENTITYFORMNAME_HERO_BATGORILLA = "Hero_BatGorilla";
    public const string ENTITYFORMNAME_HERO_DEVILSUMMONER = "Hero_DevilSummoner";
    public const string ENTITYFORMNAME_HERO_ILLUSIONMAGICIAN = "Hero_IllusionMagician";
    public const string ENTITYFORMNAME_HERO_BELLA = "Hero_Bella";
    public const string ENTITYFORMNAME_HERO_LUCAL = "Hero_Lucal";
    public const string ENTITYFORMNAME_MINION_SORCERER_ATARACIA             = "Minion_Sorcerer_Ataracia";
    public const string ENTITYFORMNAME_MINION_SORCERER_DEMONICIA            = "Minion_Sorcerer_Demonicia";
    public const string ENTITYFORMNAME_MINION_PIKER_ATARACIA                = "Minion_Piker_Ataracia";
    public const string ENTITYFORMNAME_MINION_PIKER_DEMONICIA               = "Minion_Piker_Demonicia";
    public const string ENTITYFORMNAME_MIGHTYMINION_BLEWMASTER_ATARACIA = "MightyMinion_BlewMaster_Ataracia";
    public const string ENTITYFORMNAME_MIGHTYMINION_BLEWMASTER_DEMONICIA = "MightyMinion_BlewMaster_Demonicia";
    public const string ENTITYFORMNAME_OTHERMINION_UNKNOWN_ATARACIA         = "OtherMinion_UnKnown_Ataracia";
    public const string ENTITYFORMNAME_OTHERMINION_UNKNOWN_DEMONICIA        = "OtherMinion_UnKnown_Demonicia";
    public const string ENTITYFORMNAME_SUPERMINION_CERBERUS_ATARACIA = "SuperMinion_Cerberus_Ataracia";
    public const string ENTITYFORMNAME_SUPERMINION_CERBERUS_DEMONICIA = "SuperMinion_Cerberus_Demonicia";
    public const string ENTITYFORMNAME_MONSTER_GOLEM_RED = "Monster_Golem_Red";
    public const string ENTITYFORMNAME_MONSTER_GOLEM_GREEN = "Monster_Golem_Green";
    public const string ENTITYFORMNAME_MONSTER_GOLEM_VIOLET = "Monster_Golem_Violet";
    public const string ENTITYFORMNAME_MONSTER_SPIRIT = "Monster_Spirit";
    public const string ENTITYFORMNAME_HEROITEM_SELLER = "HeroItemSeller";
    public const string ENTITYFORMNAME_BREAKABLE_CRYSTAL                    = "BreakableCrystal";

    /// <summary>
    /// The effect name strings pair one to one with effect members 31 through 84. A new effect
    /// member needs a constant here and a case in both ToEntityForm and ToString(EntityForm);
    /// otherwise it converts to Invalid and to the invalid name.
    /// </summary>
    public const string ENTITYFORMNAME_EFFECT_GENERATE_CHARACTER            = "Effect_GenerateCharacter";
    public const string ENTITYFORMNAME_EFFECT_PHYSICALHIT_NORMAL            = "Effect_PhysicalHit_Normal";
    public const string ENTITYFORMNAME_EFFECT_MAGICALHIT_NORMAL             = "Effect_MagicalHit_Normal";
    public const string ENTITYFORMNAME_EFFECT_CANNONHIT                     = "Effect_CannonHit";
    public const string ENTITYFORMNAME_EFFECT_BOMBEXPLOSION                 = "Effect_BombExplosion";
    public const string ENTITYFORMNAME_EFFECT_MAGICMISSILE_MINION           = "Effect_MagicMissile_Minion";
    public const string ENTITYFORMNAME_EFFECT_ARROW_MINION                  = "Effect_Arrow_Minion";
    public const string ENTITYFORMNAME_EFFECT_GUNMUZZLEFIRE_MINION          = "Effect_GunMuzzleFire_Minion";
    public const string ENTITYFORMNAME_EFFECT_TURRETMISSILE                 = "Effect_TurretMissile";
    public const string ENTITYFORMNAME_EFFECT_DESTROYTURRET_READY           = "Effect_DestroyTurret_Ready";
    public const string ENTITYFORMNAME_EFFECT_DESTROYTURRET_EXPLOSION       = "Effect_DestroyTurret_Explosion";
    public const string ENTITYFORMNAME_EFFECT_DESTROYCITADEL_EXPLOSION      = "Effect_DestroyCitadel_Explosion";
    public const string ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MINION_ATARACIA   = "Effect_MagicCircle_Minion_Ataracia";
    public const string ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MINION_DEMONICIA  = "Effect_MagicCircle_Minion_Demonicia";
    public const string ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MAGICIAN_ATARACIA = "Effect_MagicCircle_Magician_Ataracia";
    public const string ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MAGICIAN_DEMONICIA = "Effect_MagicCircle_Magician_Demonicia";
    public const string ENTITYFORMNAME_EFFECT_CITADEL_RESTOREHEROSLIFE       = "Effect_Citadel_RestoreHerosLife";
    public const string ENTITYFORMNAME_EFFECT_CITADEL_CRYSTALPARTICLE = "Effect_Citadel_CrystalParticle";
    public const string ENTITYFORMNAME_EFFECT_SWINGSWORD                    = "Effect_SwingSword";
    public const string ENTITYFORMNAME_EFFECT_HITBYSWORD                    = "Effect_HitBySword";
    public const string ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_READY            = "Effect_CryingOfRage_Ready";
    public const string ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_PROCEED          = "Effect_CryingOfRage_Proceed";
    public const string ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_END              = "Effect_CryingOfRage_End";
    public const string ENTITYFORMNAME_EFFECT_PARALYSEBULLET_THROW          = "Effect_ParalyseBullet_Throw";
    public const string ENTITYFORMNAME_EFFECT_PARALYSEBULLET_HIT            = "Effect_ParalyseBullet_Hit";
    public const string ENTITYFORMNAME_EFFECT_PARALYSE_AFFECTED             = "Effect_Paralyse_Affected";
    public const string ENTITYFORMNAME_EFFECT_CHARGE                        = "Effect_Charge";
    public const string ENTITYFORMNAME_EFFECT_ARROW_HERO                    = "Effect_Arrow_Hero";
    public const string ENTITYFORMNAME_EFFECT_ARROWHIT_HERO                 = "Effect_ArrowHit_Hero";
    public const string ENTITYFORMNAME_EFFECT_SNIPE_READY                   = "Effect_Snipe_Ready";
    public const string ENTITYFORMNAME_EFFECT_SNIPE_MISSILE                 = "Effect_Snipe_Missile";
    public const string ENTITYFORMNAME_EFFECT_ICEARROW                      = "Effect_IceArrow";
    public const string ENTITYFORMNAME_EFFECT_ICEARROWHIT                   = "Effect_IceArrowHit";
    public const string ENTITYFORMNAME_EFFECT_HIDE_FOG                      = "Effect_Hide_Fog";
    public const string ENTITYFORMNAME_EFFECT_HIDE_RELEASE                  = "Effect_Hide_Release";
    public const string ENTITYFORMNAME_EFFECT_MAGICLODSHEAD                 = "Effect_MagicLodsHead";
    public const string ENTITYFORMNAME_EFFECT_ENEGYMISSILE_HERO             = "Effect_EnegyMissile_Hero";
    public const string ENTITYFORMNAME_EFFECT_ENEGYMISSILEHIT_HERO          = "Effect_EnegyMissileHit_Hero";
    public const string ENTITYFORMNAME_EFFECT_THUNDERBOLT_READY             = "Effect_Thunderbolt_Ready";
    public const string ENTITYFORMNAME_EFFECT_THUNDERBOLT_PROCEED           = "Effect_Thunderbolt_Proceed";
    public const string ENTITYFORMNAME_EFFECT_FIREBOLT_READY                = "Effect_Firebolt_Ready";
    public const string ENTITYFORMNAME_EFFECT_FIREBOLT_FIRE                 = "Effect_Firebolt_Fire";
    public const string ENTITYFORMNAME_EFFECT_FIREBOLT_SPLASHHIT            = "Effect_Firebolt_SplashHit";
    public const string ENTITYFORMNAME_EFFECT_BLINK                         = "Effect_Blink";
    public const string ENTITYFORMNAME_EFFECT_BLINK2                        = "Effect_Blink2";
    public const string ENTITYFORMNAME_EFFECT_SWINGAXE                      = "Effect_SwingAxe";
    public const string ENTITYFORMNAME_EFFECT_HITAXE                        = "Effect_HitAxe";
    public const string ENTITYFORMNAME_EFFECT_VIOLENTLYATTACK               = "Effect_ViolentlyAttack";
    public const string ENTITYFORMNAME_EFFECT_STOMP                         = "Effect_Stomp";
    public const string ENTITYFORMNAME_EFFECT_STONESKIN                     = "Effect_StoneSkin";
    public const string ENTITYFORMNAME_EFFECT_TURRETFIREHIT = "Effect_TurretFireHit";
    public const string ENTITYFORMNAME_EFFECT_ENOCHPHYSICALHIT              = "Effect_EnochPhysicalHit";
    public const string ENTITYFORMNAME_EFFECT_ENOCHRAGEMAGICCIRCLE          = "Effect_EnochRageMagicCircle";
    public const string ENTITYFORMNAME_EFFECT_ALLENSTONESKINMAGICCIRCLE     = "Effect_AllenStoneskinMagicCircle";

    /// <summary>
    /// 문자열을 Entity Form으로...
    /// </summary>
    public static EntityForm ToEntityForm(string TypeName)
    {
        // Starts as Invalid, so null, the empty string, a marker spelling such as "Hero_Start", or
        // any name without a case returns -1. The cases are grouped as structures, crystal,
        // heroes, minions and monsters, seller, then effects; the grouping has no effect on
        // matching. For example, "Monster_Golem_Green" returns Monster_Golem_Green, value 25.
        EntityForm rcdType = EntityForm.Invalid;
        switch (TypeName)
        {
            case ENTITYFORMNAME_STRUCTURE_CITADEL_ATARACIA:
                rcdType = DHGameDataDefine.EntityForm.Structure_Citadel_Ataracia;
                break;
            case ENTITYFORMNAME_STRUCTURE_CITADEL_DEMONICIA:
                rcdType = DHGameDataDefine.EntityForm.Structure_Citadel_Demonicia;
                break;
            case ENTITYFORMNAME_STRUCTURE_TURRET_ATARACIA:
                rcdType = DHGameDataDefine.EntityForm.Structure_Turret_Ataracia;
                break;
            case ENTITYFORMNAME_STRUCTURE_TURRET_DEMONICIA:
                rcdType = DHGameDataDefine.EntityForm.Structure_Turret_Demonicia;
                break;
            case ENTITYFORMNAME_STRUCTURE_RELICS_OF_SOLDIER:
                rcdType = DHGameDataDefine.EntityForm.Structure_RelicsOfSoldier;
                break;

            case DHGameDataDefine.ENTITYFORMNAME_BREAKABLE_CRYSTAL:
                rcdType = DHGameDataDefine.EntityForm.BreakableCrystal;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_MAGICIAN:
                rcdType = DHGameDataDefine.EntityForm.Hero_Magician;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_BERSERKER:
                rcdType = DHGameDataDefine.EntityForm.Hero_Berserker;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_MINOTROUR:
                rcdType = DHGameDataDefine.EntityForm.Hero_Minotour;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_SPRINGDOLL:
                rcdType = DHGameDataDefine.EntityForm.Hero_SpringDoll;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_HUNTER:
                rcdType = DHGameDataDefine.EntityForm.Hero_Hunter;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_DEVILSUMMONER:
                rcdType = DHGameDataDefine.EntityForm.Hero_DevilSummoner;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_BATGORILLA:
                rcdType = DHGameDataDefine.EntityForm.Hero_BatGorilla;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_ILLUSIONMAGICIAN:
                rcdType = DHGameDataDefine.EntityForm.Hero_IllusionMagician;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_BELLA:
                rcdType = DHGameDataDefine.EntityForm.Hero_Bella;
                break;
            case DHGameDataDefine.ENTITYFORMNAME_HERO_LUCAL:
                rcdType = DHGameDataDefine.EntityForm.Hero_Lucal;
                break;

            // The label is the Ataracia sorcerer's string but the assigned value is Minion_Start.
            // Both are 16, so the result equals Minion_Sorcerer_Ataracia.
            case ENTITYFORMNAME_MINION_SORCERER_ATARACIA:
                rcdType = DHGameDataDefine.EntityForm.Minion_Start;
                break;
            case ENTITYFORMNAME_MINION_SORCERER_DEMONICIA:
                rcdType = DHGameDataDefine.EntityForm.Minion_Sorcerer_Demonicia;
                break;
            case ENTITYFORMNAME_MINION_PIKER_ATARACIA:
                rcdType = DHGameDataDefine.EntityForm.Minion_Piker_Ataracia;
                break;
            case ENTITYFORMNAME_MINION_PIKER_DEMONICIA:
                rcdType = DHGameDataDefine.EntityForm.Minion_Piker_Demonicia;
                break;
            case ENTITYFORMNAME_MIGHTYMINION_BLEWMASTER_ATARACIA:
                rcdType = DHGameDataDefine.EntityForm.MightyMinion_BlewMaster_Ataracia;
                break;
            case ENTITYFORMNAME_MIGHTYMINION_BLEWMASTER_DEMONICIA:
                rcdType = DHGameDataDefine.EntityForm.MightyMinion_BlewMaster_Demonicia;
                break;
            case ENTITYFORMNAME_SUPERMINION_CERBERUS_ATARACIA:
                rcdType = DHGameDataDefine.EntityForm.SuperMinion_Cerberus_Ataracia;
                break;
            case ENTITYFORMNAME_SUPERMINION_CERBERUS_DEMONICIA:
                rcdType = DHGameDataDefine.EntityForm.SuperMinion_Cerberus_Demonicia;
                break;
            case ENTITYFORMNAME_MONSTER_GOLEM_RED:
                rcdType = DHGameDataDefine.EntityForm.Monster_Golem_Red;
                break;
            case ENTITYFORMNAME_MONSTER_GOLEM_GREEN:
                rcdType = DHGameDataDefine.EntityForm.Monster_Golem_Green;
                break;
            case ENTITYFORMNAME_MONSTER_GOLEM_VIOLET:
                rcdType = DHGameDataDefine.EntityForm.Monster_Golem_Violet;
                break;
            case ENTITYFORMNAME_MONSTER_SPIRIT:
                rcdType = DHGameDataDefine.EntityForm.Monster_Spirit;
                break;
            case ENTITYFORMNAME_HEROITEM_SELLER:
                rcdType = DHGameDataDefine.EntityForm.HeroItemSeller;
                break;

            case ENTITYFORMNAME_EFFECT_GENERATE_CHARACTER:
                rcdType = DHGameDataDefine.EntityForm.Effect_GenerateCharacter;
                break;

            case ENTITYFORMNAME_EFFECT_PHYSICALHIT_NORMAL:
                rcdType = DHGameDataDefine.EntityForm.Effect_PhysicalHit_Normal;
                break;
            case ENTITYFORMNAME_EFFECT_MAGICALHIT_NORMAL:
                rcdType = DHGameDataDefine.EntityForm.Effect_MagicalHit_Normal;
                break;
            case ENTITYFORMNAME_EFFECT_CANNONHIT:
                rcdType = DHGameDataDefine.EntityForm.Effect_CannonHit;
                break;
            case ENTITYFORMNAME_EFFECT_BOMBEXPLOSION:
                rcdType = DHGameDataDefine.EntityForm.Effect_BombExplosion;
                break;
            case ENTITYFORMNAME_EFFECT_MAGICMISSILE_MINION:
                rcdType = DHGameDataDefine.EntityForm.Effect_MagicMissile_Minion;
                break;
            case ENTITYFORMNAME_EFFECT_ARROW_MINION:
                rcdType = DHGameDataDefine.EntityForm.Effect_Arrow_Minion;
                break;
            case ENTITYFORMNAME_EFFECT_GUNMUZZLEFIRE_MINION:
                rcdType = DHGameDataDefine.EntityForm.Effect_GunMuzzleFire_Minion;
                break;
            case ENTITYFORMNAME_EFFECT_TURRETMISSILE:
                rcdType = DHGameDataDefine.EntityForm.Effect_TurretMissile;
                break;
            case ENTITYFORMNAME_EFFECT_DESTROYTURRET_READY:
                rcdType = DHGameDataDefine.EntityForm.Effect_DestroyTurret_Ready;
                break;
            case ENTITYFORMNAME_EFFECT_DESTROYTURRET_EXPLOSION:
                rcdType = DHGameDataDefine.EntityForm.Effect_DestroyTurret_Explosion;
                break;
            case ENTITYFORMNAME_EFFECT_DESTROYCITADEL_EXPLOSION:
                rcdType = DHGameDataDefine.EntityForm.Effect_DestroyCitadel_Explosion;
                break;
            case ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MINION_ATARACIA:
                rcdType = DHGameDataDefine.EntityForm.Effect_MagicCircle_Minion_Ataracia;
                break;
            case ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MINION_DEMONICIA:
                rcdType = DHGameDataDefine.EntityForm.Effect_MagicCircle_Minion_Demonicia;
                break;
            case ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MAGICIAN_ATARACIA:
                rcdType = DHGameDataDefine.EntityForm.Effect_MagicCircle_Magician_Ataracia;
                break;
            case ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MAGICIAN_DEMONICIA:
                rcdType = DHGameDataDefine.EntityForm.Effect_MagicCircle_Magician_Demonicia;
                break;
            case ENTITYFORMNAME_EFFECT_CITADEL_RESTOREHEROSLIFE:
                rcdType = DHGameDataDefine.EntityForm.Effect_Citadel_RestoreHerosLife;
                break;
            case ENTITYFORMNAME_EFFECT_CITADEL_CRYSTALPARTICLE:
                rcdType = DHGameDataDefine.EntityForm.Effect_Citadel_CrystalParticle;
                break;
            case ENTITYFORMNAME_EFFECT_SWINGSWORD:
                rcdType = DHGameDataDefine.EntityForm.Effect_SwingSword;
                break;
            case ENTITYFORMNAME_EFFECT_HITBYSWORD:
                rcdType = DHGameDataDefine.EntityForm.Effect_HitBySword;
                break;
            case ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_READY:
                rcdType = DHGameDataDefine.EntityForm.Effect_CryingOfRage_Ready;
                break;
            case ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_PROCEED:
                rcdType = DHGameDataDefine.EntityForm.Effect_CryingOfRage_Proceed;
                break;
            case ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_END:
                rcdType = DHGameDataDefine.EntityForm.Effect_CryingOfRage_End;
                break;
            case ENTITYFORMNAME_EFFECT_PARALYSEBULLET_THROW:
                rcdType = DHGameDataDefine.EntityForm.Effect_ParalyseBullet_Throw;
                break;
            case ENTITYFORMNAME_EFFECT_PARALYSEBULLET_HIT:
                rcdType = DHGameDataDefine.EntityForm.Effect_ParalyseBullet_Hit;
                break;
            case ENTITYFORMNAME_EFFECT_PARALYSE_AFFECTED:
                rcdType = DHGameDataDefine.EntityForm.Effect_Paralyse_Affected;
                break;
            case ENTITYFORMNAME_EFFECT_CHARGE:
                rcdType = DHGameDataDefine.EntityForm.Effect_Charge;
                break;
            case ENTITYFORMNAME_EFFECT_ARROW_HERO:
                rcdType = DHGameDataDefine.EntityForm.Effect_Arrow_Hero;
                break;
            case ENTITYFORMNAME_EFFECT_ARROWHIT_HERO:
                rcdType = DHGameDataDefine.EntityForm.Effect_ArrowHit_Hero;
                break;
            case ENTITYFORMNAME_EFFECT_SNIPE_READY:
                rcdType = DHGameDataDefine.EntityForm.Effect_Snipe_Ready;
                break;
            case ENTITYFORMNAME_EFFECT_SNIPE_MISSILE:
                rcdType = DHGameDataDefine.EntityForm.Effect_Snipe_Missile;
                break;
            case ENTITYFORMNAME_EFFECT_ICEARROW:
                rcdType = DHGameDataDefine.EntityForm.Effect_IceArrow;
                break;
            case ENTITYFORMNAME_EFFECT_ICEARROWHIT:
                rcdType = DHGameDataDefine.EntityForm.Effect_IceArrowHit;
                break;
            case ENTITYFORMNAME_EFFECT_HIDE_FOG:
                rcdType = DHGameDataDefine.EntityForm.Effect_Hide_Fog;
                break;
            case ENTITYFORMNAME_EFFECT_HIDE_RELEASE:
                rcdType = DHGameDataDefine.EntityForm.Effect_Hide_Release;
                break;
            case ENTITYFORMNAME_EFFECT_MAGICLODSHEAD:
                rcdType = DHGameDataDefine.EntityForm.Effect_MagicLodsHead;
                break;
            case ENTITYFORMNAME_EFFECT_ENEGYMISSILE_HERO:
                rcdType = DHGameDataDefine.EntityForm.Effect_EnegyMissile_Hero;
                break;
            case ENTITYFORMNAME_EFFECT_ENEGYMISSILEHIT_HERO:
                rcdType = DHGameDataDefine.EntityForm.Effect_EnegyMissileHit_Hero;
                break;
            case ENTITYFORMNAME_EFFECT_THUNDERBOLT_READY:
                rcdType = DHGameDataDefine.EntityForm.Effect_Thunderbolt_Ready;
                break;
            case ENTITYFORMNAME_EFFECT_THUNDERBOLT_PROCEED:
                rcdType = DHGameDataDefine.EntityForm.Effect_Thunderbolt_Proceed;
                break;
            case ENTITYFORMNAME_EFFECT_FIREBOLT_READY:
                rcdType = DHGameDataDefine.EntityForm.Effect_Firebolt_Ready;
                break;
            case ENTITYFORMNAME_EFFECT_FIREBOLT_FIRE:
                rcdType = DHGameDataDefine.EntityForm.Effect_Firebolt_Fire;
                break;
            case ENTITYFORMNAME_EFFECT_FIREBOLT_SPLASHHIT:
                rcdType = DHGameDataDefine.EntityForm.Effect_Firebolt_SplashHit;
                break;
            case ENTITYFORMNAME_EFFECT_BLINK:
                rcdType = DHGameDataDefine.EntityForm.Effect_Blink;
                break;
            case ENTITYFORMNAME_EFFECT_BLINK2:
                rcdType = DHGameDataDefine.EntityForm.Effect_Blink2;
                break;
            case ENTITYFORMNAME_EFFECT_SWINGAXE:
                rcdType = DHGameDataDefine.EntityForm.Effect_SwingAxe;
                break;
            case ENTITYFORMNAME_EFFECT_HITAXE:
                rcdType = DHGameDataDefine.EntityForm.Effect_HitAxe;
                break;
            case ENTITYFORMNAME_EFFECT_VIOLENTLYATTACK:
                rcdType = DHGameDataDefine.EntityForm.Effect_ViolentlyAttack;
                break;
            case ENTITYFORMNAME_EFFECT_STOMP:
                rcdType = DHGameDataDefine.EntityForm.Effect_Stomp;
                break;
            case ENTITYFORMNAME_EFFECT_STONESKIN:
                rcdType = DHGameDataDefine.EntityForm.Effect_StoneSkin;
                break;
            case ENTITYFORMNAME_EFFECT_TURRETFIREHIT:
                rcdType = DHGameDataDefine.EntityForm.Effect_TurretFireHit;
                break;
            case ENTITYFORMNAME_EFFECT_ENOCHPHYSICALHIT:
                rcdType = DHGameDataDefine.EntityForm.Effect_EnochPhysicalHit;
                break;
            case ENTITYFORMNAME_EFFECT_ENOCHRAGEMAGICCIRCLE:
                rcdType = DHGameDataDefine.EntityForm.Effect_EnochRageMagicCircle;
                break;
            case ENTITYFORMNAME_EFFECT_ALLENSTONESKINMAGICCIRCLE:
                rcdType = DHGameDataDefine.EntityForm.Effect_AllenStoneskinMagicCircle;
                break;
        }
        return rcdType;
    }
    /// <summary>
    /// Reverse of ToEntityForm: it picks the name constant for each form that has a case and
    /// otherwise keeps the invalid name. For every member with a case here,
    /// ToEntityForm(ToString(f)) returns f. For example, 84 gives
    /// "Effect_AllenStoneskinMagicCircle", which maps back to 84.
    /// </summary>
    public static string ToString(EntityForm Type)
    {
        // This default covers Invalid, the three index markers, Max (86), and casts such as
        // (EntityForm)200, all of which yield "InvalidEntityForm".
        string rcdName = ENTITYFORMNAME_INVALID;
        switch (Type)
        {
            case DHGameDataDefine.EntityForm.Structure_Citadel_Ataracia:
                rcdName = ENTITYFORMNAME_STRUCTURE_CITADEL_ATARACIA;
                break;
            case DHGameDataDefine.EntityForm.Structure_Citadel_Demonicia:
                rcdName = ENTITYFORMNAME_STRUCTURE_CITADEL_DEMONICIA;
                break;
            case DHGameDataDefine.EntityForm.Structure_Turret_Ataracia:
                rcdName = ENTITYFORMNAME_STRUCTURE_TURRET_ATARACIA;
                break;
            case DHGameDataDefine.EntityForm.Structure_Turret_Demonicia:
                rcdName = ENTITYFORMNAME_STRUCTURE_TURRET_DEMONICIA;
                break;
            case DHGameDataDefine.EntityForm.Structure_RelicsOfSoldier:
                rcdName = ENTITYFORMNAME_STRUCTURE_RELICS_OF_SOLDIER;
                break;
            case DHGameDataDefine.EntityForm.BreakableCrystal:
                rcdName = ENTITYFORMNAME_BREAKABLE_CRYSTAL;
                break;
            case DHGameDataDefine.EntityForm.Hero_Magician:
                rcdName = ENTITYFORMNAME_HERO_MAGICIAN;
                break;
            case DHGameDataDefine.EntityForm.Hero_Berserker:
                rcdName = ENTITYFORMNAME_HERO_BERSERKER;
                break;
            case DHGameDataDefine.EntityForm.Hero_Minotour:
                rcdName = ENTITYFORMNAME_HERO_MINOTROUR;
                break;
            case DHGameDataDefine.EntityForm.Hero_SpringDoll:
                rcdName = ENTITYFORMNAME_HERO_SPRINGDOLL;
                break;
            case DHGameDataDefine.EntityForm.Hero_Hunter:
                rcdName = ENTITYFORMNAME_HERO_HUNTER;
                break;
            case DHGameDataDefine.EntityForm.Hero_BatGorilla:
                rcdName = ENTITYFORMNAME_HERO_BATGORILLA;
                break;
            case DHGameDataDefine.EntityForm.Hero_DevilSummoner:
                rcdName = ENTITYFORMNAME_HERO_DEVILSUMMONER;
                break;
            case DHGameDataDefine.EntityForm.Hero_IllusionMagician:
                rcdName = ENTITYFORMNAME_HERO_ILLUSIONMAGICIAN;
                break;
            case DHGameDataDefine.EntityForm.Hero_Bella:
                rcdName = ENTITYFORMNAME_HERO_BELLA;
                break;
            case DHGameDataDefine.EntityForm.Hero_Lucal:
                rcdName = ENTITYFORMNAME_HERO_LUCAL;
                break;
            // Minion_Start is 16, the Ataracia sorcerer's value, so this case emits that
            // sorcerer's name.
            case DHGameDataDefine.EntityForm.Minion_Start:
                rcdName = ENTITYFORMNAME_MINION_SORCERER_ATARACIA;
                break;
            case DHGameDataDefine.EntityForm.Minion_Sorcerer_Demonicia:
                rcdName = ENTITYFORMNAME_MINION_SORCERER_DEMONICIA;
                break;
            case DHGameDataDefine.EntityForm.Minion_Piker_Ataracia:
                rcdName = ENTITYFORMNAME_MINION_PIKER_ATARACIA;
                break;
            case DHGameDataDefine.EntityForm.Minion_Piker_Demonicia:
                rcdName = ENTITYFORMNAME_MINION_PIKER_DEMONICIA;
                break;
            case DHGameDataDefine.EntityForm.MightyMinion_BlewMaster_Ataracia:
                rcdName = ENTITYFORMNAME_MIGHTYMINION_BLEWMASTER_ATARACIA;
                break;
            case DHGameDataDefine.EntityForm.MightyMinion_BlewMaster_Demonicia:
                rcdName = ENTITYFORMNAME_MIGHTYMINION_BLEWMASTER_DEMONICIA;
                break;
            case DHGameDataDefine.EntityForm.SuperMinion_Cerberus_Ataracia:
                rcdName = ENTITYFORMNAME_SUPERMINION_CERBERUS_ATARACIA;
                break;
            case DHGameDataDefine.EntityForm.SuperMinion_Cerberus_Demonicia:
                rcdName = ENTITYFORMNAME_SUPERMINION_CERBERUS_DEMONICIA;
                break;
            case DHGameDataDefine.EntityForm.Monster_Golem_Red:
                rcdName = ENTITYFORMNAME_MONSTER_GOLEM_RED;
                break;
            case DHGameDataDefine.EntityForm.Monster_Golem_Green:
                rcdName = ENTITYFORMNAME_MONSTER_GOLEM_GREEN;
                break;
            case DHGameDataDefine.EntityForm.Monster_Golem_Violet:
                rcdName = ENTITYFORMNAME_MONSTER_GOLEM_VIOLET;
                break;
            case DHGameDataDefine.EntityForm.Monster_Spirit:
                rcdName = ENTITYFORMNAME_MONSTER_SPIRIT;
                break;
            case DHGameDataDefine.EntityForm.HeroItemSeller:
                rcdName = ENTITYFORMNAME_HEROITEM_SELLER;
                break;
            case DHGameDataDefine.EntityForm.Effect_GenerateCharacter:
                rcdName = ENTITYFORMNAME_EFFECT_GENERATE_CHARACTER;
                break;
            case DHGameDataDefine.EntityForm.Effect_PhysicalHit_Normal:
                rcdName = ENTITYFORMNAME_EFFECT_PHYSICALHIT_NORMAL;
                break;
            case DHGameDataDefine.EntityForm.Effect_MagicalHit_Normal:
                rcdName = ENTITYFORMNAME_EFFECT_MAGICALHIT_NORMAL;
                break;
            case DHGameDataDefine.EntityForm.Effect_CannonHit:
                rcdName = ENTITYFORMNAME_EFFECT_CANNONHIT;
                break;
            case DHGameDataDefine.EntityForm.Effect_BombExplosion:
                rcdName = ENTITYFORMNAME_EFFECT_BOMBEXPLOSION;
                break;
            case DHGameDataDefine.EntityForm.Effect_MagicMissile_Minion:
                rcdName = ENTITYFORMNAME_EFFECT_MAGICMISSILE_MINION;
                break;
            case DHGameDataDefine.EntityForm.Effect_Arrow_Minion:
                rcdName = ENTITYFORMNAME_EFFECT_ARROW_MINION;
                break;
            case DHGameDataDefine.EntityForm.Effect_GunMuzzleFire_Minion:
                rcdName = ENTITYFORMNAME_EFFECT_GUNMUZZLEFIRE_MINION;
                break;
            case DHGameDataDefine.EntityForm.Effect_TurretMissile:
                rcdName = ENTITYFORMNAME_EFFECT_TURRETMISSILE;
                break;
            case DHGameDataDefine.EntityForm.Effect_DestroyTurret_Ready:
                rcdName = ENTITYFORMNAME_EFFECT_DESTROYTURRET_READY;
                break;
            case DHGameDataDefine.EntityForm.Effect_DestroyTurret_Explosion:
                rcdName = ENTITYFORMNAME_EFFECT_DESTROYTURRET_EXPLOSION;
                break;
            case DHGameDataDefine.EntityForm.Effect_DestroyCitadel_Explosion:
                rcdName = ENTITYFORMNAME_EFFECT_DESTROYCITADEL_EXPLOSION;
                break;
            case DHGameDataDefine.EntityForm.Effect_MagicCircle_Minion_Ataracia:
                rcdName = ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MINION_ATARACIA;
                break;
            case DHGameDataDefine.EntityForm.Effect_MagicCircle_Minion_Demonicia:
                rcdName = ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MINION_DEMONICIA;
                break;
            case DHGameDataDefine.EntityForm.Effect_MagicCircle_Magician_Ataracia:
                rcdName = ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MAGICIAN_ATARACIA;
                break;
            case DHGameDataDefine.EntityForm.Effect_MagicCircle_Magician_Demonicia:
                rcdName = ENTITYFORMNAME_EFFECT_MAGICCIRCLE_MAGICIAN_DEMONICIA;
                break;
            case DHGameDataDefine.EntityForm.Effect_Citadel_RestoreHerosLife:
                rcdName = ENTITYFORMNAME_EFFECT_CITADEL_RESTOREHEROSLIFE;
                break;
            case DHGameDataDefine.EntityForm.Effect_Citadel_CrystalParticle:
                rcdName = ENTITYFORMNAME_EFFECT_CITADEL_CRYSTALPARTICLE;
                break;
            case DHGameDataDefine.EntityForm.Effect_SwingSword:
                rcdName = ENTITYFORMNAME_EFFECT_SWINGSWORD;
                break;
            case DHGameDataDefine.EntityForm.Effect_HitBySword:
                rcdName = ENTITYFORMNAME_EFFECT_HITBYSWORD;
                break;
            case DHGameDataDefine.EntityForm.Effect_CryingOfRage_Ready:
                rcdName = ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_READY;
                break;
            case DHGameDataDefine.EntityForm.Effect_CryingOfRage_Proceed:
                rcdName = ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_PROCEED;
                break;
            case DHGameDataDefine.EntityForm.Effect_CryingOfRage_End:
                rcdName = ENTITYFORMNAME_EFFECT_CRYINGOFRAGE_END;
                break;
            case DHGameDataDefine.EntityForm.Effect_ParalyseBullet_Throw:
                rcdName = ENTITYFORMNAME_EFFECT_PARALYSEBULLET_THROW;
                break;
            case DHGameDataDefine.EntityForm.Effect_ParalyseBullet_Hit:
                rcdName = ENTITYFORMNAME_EFFECT_PARALYSEBULLET_HIT;
                break;
            case DHGameDataDefine.EntityForm.Effect_Paralyse_Affected:
                rcdName = ENTITYFORMNAME_EFFECT_PARALYSE_AFFECTED;
                break;
            case DHGameDataDefine.EntityForm.Effect_Charge:
                rcdName = ENTITYFORMNAME_EFFECT_CHARGE;
                break;
            case DHGameDataDefine.EntityForm.Effect_Arrow_Hero:
                rcdName = ENTITYFORMNAME_EFFECT_ARROW_HERO;
                break;
            case DHGameDataDefine.EntityForm.Effect_ArrowHit_Hero:
                rcdName = ENTITYFORMNAME_EFFECT_ARROWHIT_HERO;
                break;
            case DHGameDataDefine.EntityForm.Effect_Snipe_Ready:
                rcdName = ENTITYFORMNAME_EFFECT_SNIPE_READY;
                break;
            case DHGameDataDefine.EntityForm.Effect_Snipe_Missile:
                rcdName = ENTITYFORMNAME_EFFECT_SNIPE_MISSILE;
                break;
            case DHGameDataDefine.EntityForm.Effect_IceArrow:
                rcdName = ENTITYFORMNAME_EFFECT_ICEARROW;
                break;
            case DHGameDataDefine.EntityForm.Effect_IceArrowHit:
                rcdName = ENTITYFORMNAME_EFFECT_ICEARROWHIT;
                break;
            case DHGameDataDefine.EntityForm.Effect_Hide_Fog:
                rcdName = ENTITYFORMNAME_EFFECT_HIDE_FOG;
                break;
            case DHGameDataDefine.EntityForm.Effect_Hide_Release:
                rcdName = ENTITYFORMNAME_EFFECT_HIDE_RELEASE;
                break;
            case DHGameDataDefine.EntityForm.Effect_MagicLodsHead:
                rcdName = ENTITYFORMNAME_EFFECT_MAGICLODSHEAD;
                break;
            case DHGameDataDefine.EntityForm.Effect_EnegyMissile_Hero:
                rcdName = ENTITYFORMNAME_EFFECT_ENEGYMISSILE_HERO;
                break;
            case DHGameDataDefine.EntityForm.Effect_EnegyMissileHit_Hero:
                rcdName = ENTITYFORMNAME_EFFECT_ENEGYMISSILEHIT_HERO;
                break;
            case DHGameDataDefine.EntityForm.Effect_Thunderbolt_Ready:
                rcdName = ENTITYFORMNAME_EFFECT_THUNDERBOLT_READY;
                break;
            case DHGameDataDefine.EntityForm.Effect_Thunderbolt_Proceed:
                rcdName = ENTITYFORMNAME_EFFECT_THUNDERBOLT_PROCEED;
                break;
            case DHGameDataDefine.EntityForm.Effect_Firebolt_Ready:
                rcdName = ENTITYFORMNAME_EFFECT_FIREBOLT_READY;
                break;
            case DHGameDataDefine.EntityForm.Effect_Firebolt_Fire:
                rcdName = ENTITYFORMNAME_EFFECT_FIREBOLT_FIRE;
                break;
            case DHGameDataDefine.EntityForm.Effect_Firebolt_SplashHit:
                rcdName = ENTITYFORMNAME_EFFECT_FIREBOLT_SPLASHHIT;
                break;
            case DHGameDataDefine.EntityForm.Effect_Blink:
                rcdName = ENTITYFORMNAME_EFFECT_BLINK;
                break;
            case DHGameDataDefine.EntityForm.Effect_Blink2:
                rcdName = ENTITYFORMNAME_EFFECT_BLINK2;
                break;
            case DHGameDataDefine.EntityForm.Effect_SwingAxe:
                rcdName = ENTITYFORMNAME_EFFECT_SWINGAXE;
                break;
            case DHGameDataDefine.EntityForm.Effect_HitAxe:
                rcdName = ENTITYFORMNAME_EFFECT_HITAXE;
                break;
            case DHGameDataDefine.EntityForm.Effect_ViolentlyAttack:
                rcdName = ENTITYFORMNAME_EFFECT_VIOLENTLYATTACK;
                break;
            case DHGameDataDefine.EntityForm.Effect_Stomp:
                rcdName = ENTITYFORMNAME_EFFECT_STOMP;
                break;
            case DHGameDataDefine.EntityForm.Effect_StoneSkin:
                rcdName = ENTITYFORMNAME_EFFECT_STONESKIN;
                break;
            case DHGameDataDefine.EntityForm.Effect_TurretFireHit:
                rcdName = ENTITYFORMNAME_EFFECT_TURRETFIREHIT;
                break;
            case DHGameDataDefine.EntityForm.Effect_EnochPhysicalHit:
                rcdName = ENTITYFORMNAME_EFFECT_ENOCHPHYSICALHIT;
                break;
            case DHGameDataDefine.EntityForm.Effect_EnochRageMagicCircle:
                rcdName = ENTITYFORMNAME_EFFECT_ENOCHRAGEMAGICCIRCLE;
                break;
            case DHGameDataDefine.EntityForm.Effect_AllenStoneskinMagicCircle:
                rcdName = ENTITYFORMNAME_EFFECT_ALLENSTONESKINMAGICCIRCLE;
                break;
        }
        return rcdName;
    }

    /// <summary>
    /// 진영을 나타내는 ID
    /// 진영이 생기는 순서에 따라 진영ID는 자동으로 증가된다.
    /// </summary>
    public enum Force
    {
        /// <summary>
        /// Neutral is fixed at 0 and the forces after it count up in declaration order: Ataracia 1,
        /// Demonicia 2. Max is 3, the number of valid forces including Neutral, so valid values are
        /// 0..2 and Invalid (-1) falls outside them.
        /// </summary>
        Invalid = -1,
        Neutral = 0,
        Ataracia,
        Demonicia,
        Max
    }
    /// <summary>
    /// Each force name matches its member's spelling, for example "Demonicia" for Force.Demonicia
    /// (2). "Neutral" is also the value of HOSTILETYPENAME_NEUTRAL, so the text alone does not tell
    /// which enum it belongs to.
    /// </summary>
    public const string FORCENAME_INVALID = "ForceInvalid";
    public const string FORCENAME_NUETRAL = "Neutral";
    public const string FORCENAME_ATARACIA = "Ataracia";
    public const string FORCENAME_DEMONICIA = "Demonicia";
    /// <summary>
    /// A readonly field of struct type holds its own copy, made in the constructor. Later changes
    /// to the caller's Settings value do not reach it, and no code outside the constructor can
    /// assign settings or any of its fields.
    /// </summary>
    public readonly Settings settings;
    public DHGameDataDefine(Settings Datas)
    {
        // Struct assignment copies every field of Datas at once; this constructor is the only
        // place the readonly field is written.
        this.settings = Datas;
    }
    /// <summary>
    /// Private, so outside code cannot create an instance without passing a Settings value. The
    /// static members do not need an instance at all.
    /// </summary>
    private DHGameDataDefine()
    {
    }

    public enum PartsType
    {
        /// <summary>
        /// Static is 0 and Skinned is 1, with Invalid at -1. There is no Max member, so the count
        /// of real kinds, 2, comes from (int)Skinned + 1.
        /// </summary>
        Invalid = -1,
        Static = 0,
        Skinned,
    }
    public const string PARTSTYPENAME_INVALID = "InvalidParts";
    public const string PARTSTYPENAME_STATIC = "Static";
    public const string PARTSTYPENAME_SKINNED = "Skinned";

    /// <summary>
    /// 소켓 뼈대: 파티클이나 추가적으로 만들어지는 model이 위치할 본을 가리킴.
    ///  계층구조상 최상위 본의 Transform의 자식으로 추가됨.
    /// </summary>
    public enum SocketBoneType
    {
        /// <summary>
        /// Bones run from Center 0 to Worrior_DashTip 15, one step apart. The name constants below
        /// list Top before HittedEffect, while the enum has HittedEffect 1 and Top 2. A name
        /// therefore pairs with its member by spelling, never by its position in the list.
        /// </summary>
        Invalid = -1,
        Center = 0,
        HittedEffect,
        Top, // 캐릭터 및 기타 충돌건의 가장 높은 곳에 생성, 위치, 영향 주고 받는 기준
        AttackEffect, // 공격 이펙트를 위한 기준점
        FireSkill,
        AttackEffectLeft,
        AttackEffectRight,
        /// <summary>
        /// The weapon-edge bones come in three Begin/End pairs: plain 7 and 8, left 9 and 10, right
        /// 11 and 12. In each pair, Begin is one below its End.
        /// </summary>
        WeaponEdgeBegin,
        WeaponEdgeEnd,
        WeaponEdgeLeftBegin,
        WeaponEdgeLeftEnd,
        WeaponEdgeRightBegin,
        WeaponEdgeRightEnd,
        Magician_MagicalLodBall,
        Worrior_DashBase,
        Worrior_DashTip
    }
    /// <summary>
    /// 소켓 뼈대 이름
    /// </summary>
    public const string SOCKETBONETYPENAME_INVLAID = "InvalidSocketBone";
    public const string SOCKETBONETYPENAME_CENTER = "Center";
    public const string SOCKETBONETYPENAME_TOP = "Top";
    public const string SOCKETBONETYPENAME_HITTED_EFFECT = "HittedEffect";
    public const string SOCKETBONETYPENAME_ATTACK_EFFECT = "AttackEffect";
    public const string SOCKETBONETYPENAME_FIRE_SKILL = "FireSkill";
    public const string SOCKETBONETYPENAME_ATTACK_EFFECT_LEFT = "AttackEffectLeft";
    public const string SOCKETBONETYPENAME_ATTACK_EFFECT_RIGHT = "AttackEffectRight";
    public const string SOCKETBONETYPENAME_WEAPON_EDGE_BEGIN = "WeaponEdgeBegin";
    public const string SOCKETBONETYPENAME_WEAPON_EDGE_END = "WeaponEdgeEnd";
    public const string SOCKETBONETYPENAME_WEAPON_EDGE_LEFT_BEGIN = "WeaponEdgeLeftBegin";
    public const string SOCKETBONETYPENAME_WEAPON_EDGE_LEFT_END = "WeaponEdgeLeftEnd";
    public const string SOCKETBONETYPENAME_WEAPON_EDGE_RIGHT_BEGIN = "WeaponEdgeRightBegin";
    public const string SOCKETBONETYPENAME_WEAPON_EDGE_RIGHT_END = "WeaponEdgeRightEnd";
    public const string SOCKETBONETYPENAME_MAGICIAN_MAGICAL_LOD_BALL = "Magician_MagicalLodBall";
    public const string SOCKETBONETYPENAME_WORRIOR_DASHBASE = "Worrior_DashBase";
    public const string SOCKETBONETYPENAME_WORRIOR_DASHTIP = "Worrior_DashTip";

    public enum HostilityType
    {
        /// <summary>
        /// Values are Our 0, Enemy 1 and Neutral 2, with Max 3 as the count. This Neutral is a
        /// separate member from Force.Neutral (0), even though the two name constants hold the same
        /// text.
        /// </summary>
        Invalid = -1,
        Our,
        Enemy,
        Neutral,
        Max
    }
    public const string HOSTILETYPENAME_INVALID = "InvalidHostileType";
    public const string HOSTILETYPENAME_OUR = "Our";
    public const string HOSTILETYPENAME_ENEMY = "Enemy";
    public const string HOSTILETYPENAME_NEUTRAL = "Neutral";

    /// <summary>
    /// Marker생성 및 처리를 위해 사용.
    ///  생성될 Marker는 아군일 경우 Shooter자신에게 적군인 경우, Victim에게 중립인 경우 발동할 대상지점에 생성된다.
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// Unlike most enums here, this one has no Invalid member. None is 0, which is also the
        /// default value of an unassigned TargetType field, and the rest run from Shooter 1 to
        /// FiredCollider 7.
        /// </summary>
        None,
        Shooter,
        Victim,
        ShooterAndVictim,
        Ground,
        AllCollectedTarget,
        LastestCollectedTarget,
        FiredCollider
    };
    /// <summary>
    /// Each target name equals its member's identifier, from "None" for 0 to "FiredCollider" for 7,
    /// so names and values line up by spelling.
    /// </summary>
    public const string TARGETTYPENAME_NONE = "None";
    public const string TARGETTYPENAME_SHOOTER = "Shooter";
    public const string TARGETTYPENAME_VICTIM = "Victim";
    public const string TARGETTYPENAME_SHOOTER_AND_VICTIM = "ShooterAndVictim";
    public const string TARGETTYPENAME_GROUND = "Ground";
    public const string TARGETTYPENAME_ALL_COLLECTED_TARGET = "AllCollectedTarget";
    public const string TARGETTYPENAME_LASTEST_COLLECTED_TARGET = "LastestCollectedTarget";
    public const string TARGETTYPENAME_LASTEST_FIREDCOLLIDER = "FiredCollider";

    /// <summary>
    /// 루트는 이동경로를 가리킵니다.
    /// 이 값은 서버에서 설정한 경로번호와 일치해야 합니다.
    /// ex) const short ROUTE_INVALID = -1;
    /// </summary>
    public const short ROUTE_INVALID = -1;
    /// <summary>
    /// The three route sentinels are negative and distinct (-1, -2, -3) and typed short, so they
    /// fit any short route field and a plain equality test tells them apart. Each name constant
    /// follows its value: ROUTE_NAME_RANDOM goes with -2 and ROUTE_NAME_TURN with -3.
    /// </summary>
    public const string ROUTE_NAME_INVALID = "RouteInvalid";
    public const short ROUTE_RANDOM = -2;
    public const string ROUTE_NAME_RANDOM = "Random";
    public const short ROUTE_TURN = -3;
    public const string ROUTE_NAME_TURN = "Turn";

    // 계정 정보 규칙
    public const int ACCOUNT_LENGTH_MIN = 5;
    /// <summary>
    /// Account names are bounded at 5 and 30 characters, and passwords at 4 and 12. Only the
    /// numbers are defined here; whether a bound itself passes depends on the comparison the caller
    /// writes.
    /// </summary>
    public const int ACCOUNT_LENGTH_MAX = 30;
    public const int ACCOUNT_PASSWORD_MIN = 4;
    public const int ACCOUNT_PASSWORD_MAX = 12;

    /// <summary>
    /// Kinds of the units' components (DHComponentBase.type). DHComponent_Action is kind 4.
    /// </summary>
    public static class ComponentType
    {
        /// <summary>
        /// Being a const int, the value is compiled into every caller that uses it. Changing 5
        /// means rebuilding all code that refers to it, which holds for every const in this class.
        /// </summary>
        public const int ComponentType_GamePlay_Common_HeroItemShop = 5;
    }

    /// <summary>
    /// A value-type bundle of tunables handed to the DHGameDataDefine constructor. Passing or
    /// assigning it copies all of its fields, and a default Settings has every number at zero.
    /// </summary>
    public struct Settings
    {
        /// <summary>
        /// Typed sbyte, so the level cap can be at most 127. CLIENT_LEVEL_MIN below is also sbyte
        /// (1), so the two compare without casts.
        /// </summary>
        public sbyte clientLevelMax;
        public float time_enableRejoinIntoPrevGameRoom;
        /// <summary>
        /// The tap ranges are short, one each for land, object and screen. Each has a matching
        /// float jitter time below, so every tap target has its own range and time pair.
        /// </summary>
        public short tapSenseRangeLand;
        public short tapSenseRangeObject;
        public short tapSenseRangeScreen;
        public float checkTapJitterTimeLand;
        public float checkTapJitterTimeObject;
        public float checkTapJitterTimeScreen;
        public float cameraToTargetLengthMin;
        public float cameraToTargetLengthMax;
        public float cameraZoomSpeed;
        public int gameMoneyMax;
        /// <summary>
        /// The money and cash maxima live here, while their floors and invalid markers are
        /// constants below: GAME_MONEY_MIN and GAME_CASH_MIN are 0, and both invalid markers are
        /// -1.
        /// </summary>
        public int GAME_CASH_MAX;
        public int inPlayMoneyMax;
        /// <summary>
        /// The in-play money limit exists as both an int and a float, matching INPLAY_MONEY_MIN (0)
        /// and INPLAY_MONEY_REAL_MIN (0.0f). The whole and fractional amounts each have their own
        /// bounds.
        /// </summary>
        public float inPlayMoneyRealMax;
        public float enableGetExperienceLength;
        /// <summary>
        /// The SQR2 fields are stored next to their plain partners, as with enableTradeRadius and
        /// enableTradeRadiusSQR2. Nothing here derives one from the other, so whoever fills
        /// Settings must set both consistently.
        /// </summary>
        public float enableGetExperienceLengthSQR2;
        public float spawnMinionSequencyInterval;
        public float waitTime_ResurrectPerLevel;
        public float waitTime_ResurrectMax;
        public float gainInPlayMoneyTimeInterval;
        public float gainInPlayMoneyPerTick;
        public float playTimeForEnablePlayResult;
        public float waitTimeForEnableSurrender;
        public float waitTimeForRetrySurrender;
        public float waitTimeForFinishedToVote;
        public float enableTradeRadius;
        public float enableTradeRadiusSQR2;
        /// <summary>
        /// There are fourteen abilityDelta_ floats, one per ability from Life to AttackSpeed. They
        /// are all floats, so fractional steps can be set.
        /// </summary>
        public float abilityDelta_Life;
        public float abilityDelta_RegenerateLife;
        public float abilityDelta_Magic;
        public float abilityDelta_RegenerateMagic;
        public float abilityDelta_PhysicalDamage;
        public float abilityDelta_PhysicalDefence;
        public float abilityDelta_PhysicalPenetration;
        public float abilityDelta_MagicalDamage;
        public float abilityDelta_MagicalDefence;
        public float abilityDelta_MagicalPenetration;
        public float abilityDelta_CriticalStrike;
        public float abilityDelta_Evasion;
        public float abilityDelta_MoveSpeed;
        public float abilityDelta_AttackSpeed;
    }

    /*
     * 게임내에서 공유 상수 정리.
     *  이곳에서 4자리로 시작하는 상수는 게임 내에서 쓰임을 위해 정의 된 것들.
     *  1~3자리로 시작되는 상수는 서버에 저장 및 가져와 관리되어질 수 있으므로 더욱 신경써서 정할 것.
     */
    public const int
        GAMECHANNEL_ID_INVALID                      = -1,
        GAMEROOM_ID_INVALID                         = -1,
        GAMELOG_ID_INVALID                          = -1;
    /// <summary>
    /// PING_CHECK_TIME_INTERVAL is a float (5.0f), so it combines with float timers without a cast.
    /// The channel, room and log id markers just above all share -1, as USERID_INVALID does for the
    /// long user id.
    /// </summary>
    public const float
        PING_CHECK_TIME_INTERVAL = 5.0f;

    // 게임에서 쓰일 각종 ID들
    public const long
        USERID_INVALID                              = -1;

    // 게임에서 사용하는 유저 정보 정책
    public const int
        NICKNAME_LENGTH_MIN = 4,                    // 최소 닉네임 길이 : 4글자 이상일 것
        NICKNAME_LENGTH_MAX = 10;                   // 최대 닉네임 길이 : 10글자 이하로 정한다.

    // 각종 정책사항
    public const int
        GAMEROOM_PLAYER_MAX                             = 4;
    /// <summary>
    /// Client level starts at CLIENT_LEVEL_MIN (1) and is capped by Settings.clientLevelMax, both
    /// sbyte. Default skill levels run from 1 to 3, which gives three levels.
    /// </summary>
    public const sbyte
        CLIENT_LEVEL_MIN                                = 1,
        DEFAULT_SKILL_LEVEL_MIN                         = 1,
        DEFAULT_SKILL_LEVEL_MAX                         = 3;
    /// <summary>
    /// These are kind counts: 3 default skill kinds, 4 active skill kinds and 2 active scroll
    /// kinds.
    /// </summary>
    public const int
        DEFAULT_SKILL_KIND_MAX                          = 3,
        SKILL_ACTIVE_KIND_MAX                           = 4,
        SCROLL_ACTIVE_KIND_MAX                          = 2;
    public const int
        ENABLE_GEM_KIND_INTO_GAMEPLAY = 30;             // 현재 유저가 가지고 있는 인게임 가용 젬개수

    /// <summary>
    /// Money and cash follow the same layout: -1 marks invalid and 0 is the floor, with the
    /// ceilings supplied by Settings. Because -1 sits below the floor, it cannot be mistaken for a
    /// real balance of 0.
    /// </summary>
    public const int
        GAME_MONEY_INVALID = -1,
        GAME_MONEY_MIN = 0,
        GAME_CASH_INVALID = -1,
        GAME_CASH_MIN = 0;

    public const int
        INPLAY_MONEY_MIN                                 = 0;
    public const float INPLAY_MONEY_REAL_MIN             = 0.0f;

    public const int
        INVENTORY_CAPACITY_MAX                          = 5;

    /// <summary>
    /// 960 by 640 is a 3:2 reference resolution (960 / 640 = 1.5). A screen 1920 pixels wide is
    /// 1920 / 960 = 2.0 times the reference width.
    /// </summary>
    public const int
        STANDARD_RESOLUTION_X = 960,
        STANDARD_RESOLUTION_Y = 640;

    private static Dictionary<string, int> dicEntityForm_TypeToMaxHp;
    private static Dictionary<string, int> dicEntityForm_TypeToMaxMp;
    private static Dictionary<string, int> dicEntityForm_TypeToPhysicalDamage;
    private static Dictionary<string, int> dicEntityForm_TypeToPhysicalDefence;
}
