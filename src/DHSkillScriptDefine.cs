/*
 * Converts skill identifiers to their system-name strings and back, looks up each skill's icon
 * sprite names and description text, formats a mana and cooldown suffix, and decides whether a
 * skill may gain a level. Every lookup is a switch that starts from a fallback value
 * (Identifier.Invalid, IDENTIFIERNAME_INVALID or string.Empty) and overwrites it only when a case
 * matches, so an unmatched input simply returns the fallback. ToString and ToIdentifier are exact
 * inverses over the 70 named identifiers, and the two icon lookups return identical names. Only
 * GetSkillAccount reads outside this class, through the shared message table on
 * DHResourceInfoManager.Singleton.
 */
using System;

/// <summary>
/// Holds only enums, constants and static methods, and no field changes between calls. As a static
/// class it cannot be instantiated, so every member is reached through the class name, e.g.
/// DHSkillScriptDefine.ToString(id).
/// </summary>
public static class DHSkillScriptDefine
{
    /// <summary>
    /// Only Invalid has an explicit negative value. NormalAttack is pinned to 0 and each later
    /// member is one more than the previous (ProjectileLaunch 1 through SomethingAdded 6), so
    /// inserting a member in the middle shifts the integer of every member after it.
    /// </summary>
    public enum Message
    {
        /// <summary>
        /// Invalid at -1 keeps it apart from every real message. Since default(Message) is 0, a
        /// Message field that was never assigned reads as NormalAttack rather than Invalid.
        /// </summary>
        Invalid = -1,
        NormalAttack = 0,
        ProjectileLaunch,
        Skill_Buff_Use,
        Skill_Projectile_Fire,
        Skill_Hit,
        AnimationEnd,
        SomethingAdded,
    }

    /// <summary>
    /// After Invalid at -1, the implicit values run from Self 0 to Self_WithNoDelay 5. As with
    /// Message, default(SkillUseType) is Self, so a never-assigned value looks like a real use type
    /// rather than Invalid.
    /// </summary>
    public enum SkillUseType
    {
        Invalid = -1,

        /// <summary>
        /// 발동자 한정 (ex: 버서커의 '점점 강해지는 분노')
        /// </summary>
        Self,

        /// <summary>
        /// 단일 지명 (ex: 궁수의 '스나이프' - 적 한 명 지정)
        /// </summary>
        SingleTargeted,

        /// <summary>
        /// 광역 지명 (ex: 궁수의 '얼음화살' - 지점 지정)
        /// </summary>
        AreaSelecting,

        /// <summary>
        /// 방향 지정 (ex: 전사의 '전투의 함성' - 방향으로 전진)
        /// </summary>
        DirectionGiven,

        /// <summary>
        /// 패시브 (ex: 미노타우로스의 '분노 발동'의 '화 - 격멸')
        /// </summary>
        Passive,

        /// <summary>
        /// 발동자 한정 즉시 발동 타입 (예: 악마 소환사의 지옥 부활)
        /// </summary>
        Self_WithNoDelay,
    }

    /// <summary>
    /// Every value after Normal_Attack_Melee = 0 is implicit, so each identifier's integer is its
    /// position in this list: Worrior_HowlOfRage is 3, Archer_IceArrow 8 and Scroll_Paralyze 69.
    /// Adding a member anywhere but the end renumbers every member after it, which changes any int
    /// that was stored or compared from these values. The switches below match by member, not by
    /// number, so they are unaffected by renumbering.
    /// </summary>
    public enum Identifier
    {
        /// <summary>
        /// ToIdentifier returns this for any string it does not recognise. ToString maps it to
        /// IDENTIFIERNAME_INVALID rather than to the text "Invalid".
        /// </summary>
        Invalid = -1,
        /// <summary>
        /// Pinned to 0, so default(Identifier) is Normal_Attack_Melee, not Invalid; code that needs
        /// a "no skill" value has to assign Invalid explicitly.
        /// </summary>
        Normal_Attack_Melee = 0,
        Normal_Attack_Ranged,
        Normal_Attack_Turret,
        /// <summary>
        /// The Worrior members (3 to 6) have name strings, but the icon switches and
        /// GetSkillAccount have no case for them, so those lookups return string.Empty.
        /// </summary>
        Worrior_HowlOfRage,
        Worrior_Ensnare,
        Worrior_Charge,
        Worrior_SunRay,
        /// <summary>
        /// The Archer members (7 to 10) are likewise absent from the icon and description switches
        /// and get string.Empty there.
        /// </summary>
        Archer_Snipe,
        Archer_IceArrow,
        Archer_Hide,
        Archer_MultipleShot,
        Magician_ThunderBolt,
        Magician_FireBolt,
        Magician_Blink,
        /// <summary>
        /// Shares its icon name with Magician_Blink in both icon lookups, but GetSkillAccount reads
        /// a separate description for it (third code argument 9 instead of 8).
        /// </summary>
        Magician_Blink_New,
        Magician_Meteo,
        Berserker_ChopsOfNoMercy,
        Berserker_Stomp,
        Berserker_StoneSkin,
        Berserker_Desolate,
        Minotour_KickOfRage,
        Minotour_Headbutt,
        Minotour_StrengthMental,
        Minotour_ExhaustRage,
        /// <summary>
        /// SpringDoll_RangeAttack (24) converts to and from its name string but has no icon or
        /// description case, unlike most of the other SpringDoll members.
        /// </summary>
        SpringDoll_RangeAttack,
        SpringDoll_Cyclone,
        SpringDoll_FireArrow,
        SpringDoll_EnegyPulse,
        SpringDoll_EnhancedArrow,
        SpringDoll_SpinPunch,
        Hunter_RifleWhip,
        Hunter_RapidShoot,
        Hunter_ThrowGrenade,
        Hunter_AccurateShot,
        BatGorilla_Roar,
        BatGorilla_Stomp,
        BatGorilla_StealBase,
        BatGorilla_HomeRun,
        DevilSummoner_GushFlare,
        DevilSummoner_LavaField,
        DevilSummoner_FlareCurtain,
        DevilSummoner_FlareSpout,
        IllusionMagician_ThrowRose,
        IllusionMagician_BlockSight,
        IllusionMagician_SwapPlace,
        IllusionMagician_SeparateMagic,
        Bella_Whip,
        Bella_Pull,
        Bella_Wheel,
        Bella_SwordBreak,
        Lucal_ThrowKnife,
        Lucal_Smoke,
        Lucal_Hide,
        Lucal_FatalAttack,
        /// <summary>
        /// The SoulStoneOfWorriror members (54 to 57) and the MonsterAffectForHero members (58 to
        /// 61) have name strings only; the icon and description lookups return string.Empty for all
        /// eight.
        /// </summary>
        SoulStoneOfWorriror_Red,
        SoulStoneOfWorriror_Orange,
        SoulStoneOfWorriror_Yellow,
        SoulStoneOfWorriror_Blue,
        MonsterAffectForHero_1,
        MonsterAffectForHero_2,
        MonsterAffectForHero_3,
        MonsterAffectForHero_4,
        /// <summary>
        /// The eight Scroll members take 62 to 69 because they come after the SoulStone and
        /// MonsterAffect groups here, although the name constants and the switches list the Scroll
        /// entries first.
        /// </summary>
        Scroll_Regeneration,
        Scroll_RecoverCoolDown,
        Scroll_Heal,
        Scroll_MPcharge,
        Scroll_Blink,
        Scroll_Dodge,
        Scroll_RemoveBuff,
        Scroll_Paralyze,
    }

    /// <summary>
    /// Slots are plain int constants, not an enum. SLOT_INVALID uses the same -1 sentinel as the
    /// enums' Invalid members, and the defined slot numbers are not contiguous: nothing in this
    /// class takes 0, 3 or 4.
    /// </summary>
    public const int SLOT_INVALID = -1;
    public const int SLOT_NORMAL_ATTACK = 1;
    public const int SLOT_SPECIAL_ATTACK = 2;
    public const int SLOT_GUNG = 5;

    /// <summary>
    /// ToString returns this text for Identifier.Invalid and for any int cast to Identifier that
    /// names no member. ToIdentifier has no case for it, so it converts back to Identifier.Invalid.
    /// It is the only name constant whose text differs from its enum member's name.
    /// </summary>
    public const string IDENTIFIERNAME_INVALID = "InvalidSkillIdentifier";
    /// <summary>
    /// Each name constant from here on is spelled exactly like its Identifier member, so for every
    /// named member DHSkillScriptDefine.ToString(id) and id.ToString() give the same text. Renaming
    /// either the member or the string alone breaks that match, and strings produced before the
    /// rename stop converting back.
    /// </summary>
    public const string IDENTIFIERNAME_NORMAL_ATTACK_MELLE = "Normal_Attack_Melee";
    public const string IDENTIFIERNAME_NORMAL_ATTACK_RANGED = "Normal_Attack_Ranged";
    public const string IDENTIFIERNAME_NORMAL_ATTACK_TURRET = "Normal_Attack_Turret";

    /// <summary>
    /// These must stay const rather than static readonly, because ToIdentifier uses them as case
    /// labels and C# allows only compile-time constants there. If two constants were given the same
    /// text, that switch would fail to compile with a duplicate case label, which keeps every name
    /// unique.
    /// </summary>
    public const string IDENTIFIERNAME_WORRIOR_HOWL_OF_RAGE = "Worrior_HowlOfRage"; // 전투의 함성
    public const string IDENTIFIERNAME_WORRIOR_ENSNARE = "Worrior_Ensnare"; // 올가미
    public const string IDENTIFIERNAME_WORRIOR_CHARGE = "Worrior_Charge"; // 돌진
    public const string IDENTIFIERNAME_WORRIOR_SUNRAY = "Worrior_SunRay"; // 햇살

    public const string IDENTIFIERNAME_ARCHER_SNIPE = "Archer_Snipe"; // 스나이프
    public const string IDENTIFIERNAME_ARCHER_ICE_ARROW = "Archer_IceArrow";   // 얼음화살
    public const string IDENTIFIERNAME_ARCHER_HIDE = "Archer_Hide";            // 은신화살
    public const string IDENTIFIERNAME_ARCHER_MULTIPLE_SHOT = "Archer_MultipleShot"; // 사격모드

    public const string IDENTIFIERNAME_MAGICIAN_THUNDER_BOLT = "Magician_ThunderBolt";
    public const string IDENTIFIERNAME_MAGICIAN_FIRE_BOLT = "Magician_FireBolt";
    public const string IDENTIFIERNAME_MAGICIAN_BLINK = "Magician_Blink";
    public const string IDENTIFIERNAME_MAGICIAN_BLINK_NEW = "Magician_Blink_New";
    public const string IDENTIFIERNAME_MAGICIAN_METEO = "Magician_Meteo";

    public const string IDENTIFIERNAME_BERSERKER_CHOPS_OF_NOMERCY = "Berserker_ChopsOfNoMercy";
    public const string IDENTIFIERNAME_BERSERKER_STOMP = "Berserker_Stomp";
    public const string IDENTIFIERNAME_BERSERKER_STONESKIN = "Berserker_StoneSkin";
    public const string IDENTIFIERNAME_BERSERKER_DESOLATE = "Berserker_Desolate";

    public const string IDENTIFIERNAME_MINOTOUR_KICK_OF_RAGE = "Minotour_KickOfRage";         // 분노의 발길질
    public const string IDENTIFIERNAME_MINOTOUR_HEADBUTT = "Minotour_Headbutt";               // 헤드버트
    public const string IDENTIFIERNAME_MINOTOUR_STRENGTH_MENTAL = "Minotour_StrengthMental";   // 강인한 정신
    public const string IDENTIFIERNAME_MINOTOUR_EXHAUST_RAGE = "Minotour_ExhaustRage";         // 분노 소진

    public const string IDENTIFIERNAME_SPRINGDOLL_RANGE_ATTACK = "SpringDoll_RangeAttack";            // 기본 원거리 공격 스킬명
    public const string IDENTIFIERNAME_SPRINGDOLL_CYCLONE = "SpringDoll_Cyclone";                     // 회오리 바람
    public const string IDENTIFIERNAME_SPRINGDOLL_FIRE_ARROW = "SpringDoll_FireArrow";                // 불 화살
    public const string IDENTIFIERNAME_SPRINGDOLL_ENEGY_PULSE = "SpringDoll_EnegyPulse";              // 에너지 펄스
    public const string IDENTIFIERNAME_SPRINGDOLL_ENHANCED_ARROW = "SpringDoll_EnhancedArrow";        // 화살 강화
    public const string IDENTIFIERNAME_SPRINGDOLL_SPIN_PUNCH = "SpringDoll_SpinPunch";                // 회오리 펀치

    public const string IDENTIFIERNAME_HUNTER_RIFLE_WHIP = "Hunter_RifleWhip";                            // 소총 휘두르기
    public const string IDENTIFIERNAME_HUNTER_RAPID_SHOOT = "Hunter_RapidShoot";                          // 속사
    public const string IDENTIFIERNAME_HUNTER_THROW_GRENADE = "Hunter_ThrowGrenade";                      // 수류탄 투척
    public const string IDENTIFIERNAME_HUNTER_ACCURATE_SHOT = "Hunter_AccurateShot";                      // 정밀사격

    public const string IDENTIFIERNAME_BATGORILLA_ROAR = "BatGorilla_Roar";             // 포효
    public const string IDENTIFIERNAME_BATGORILLA_STOMP = "BatGorilla_Stomp";           // 쿵쿵구르기
    public const string IDENTIFIERNAME_BATGORILLA_STEALBASE = "BatGorilla_StealBase";   // 도루
    public const string IDENTIFIERNAME_BATGORILLA_HOMERUM = "BatGorilla_HomeRun";       // 홈런 (원거리)

    public const string IDENTIFIERNAME_DEVILSUMMONER_GUSHFLARE = "DevilSummoner_GushFlare";        // 강화모드 - 마력 분출
    public const string IDENTIFIERNAME_DEVILSUMMONER_LAVAFIELD = "DevilSummoner_LavaField";        // 강화모드 - 지옥 즉시 강림
    public const string IDENTIFIERNAME_DEVILSUMMONER_FLARECURTAIN = "DevilSummoner_FlareCurtain";  // 승화모드 - 악마의 장막
    public const string IDENTIFIERNAME_DEVILSUMMONER_FLARESPOUT = "DevilSummoner_FlareSpout";      // 승화모드 - 화염 분사

    public const string IDENTIFIERNAME_ILLUSIONMAGICIAN_THROWROSE = "IllusionMagician_ThrowRose";              // 패시브 - 장미 투척
    public const string IDENTIFIERNAME_ILLUSIONMAGICIAN_BLOCKSIGHT = "IllusionMagician_BlockSight";             // 강화모드 - 시선 차단
    public const string IDENTIFIERNAME_ILLUSIONMAGICIAN_SWAPPLACE = "IllusionMagician_SwapPlace";               // 승화모드 - 요술 바꿔치기
    public const string IDENTIFIERNAME_ILLUSIONMAGICIAN_SEPARATEMAGIC = "IllusionMagician_SeparateMagic";       // 승화모드 - 마술 분리

    public const string IDENTIFIERNAME_BELLA_WHIP = "Bella_Whip";                   // 패시브 - 채찍질
    public const string IDENTIFIERNAME_BELLA_PULL = "Bella_Pull";                   // 강화모드 - 끌어당김
    public const string IDENTIFIERNAME_BELLA_WHEEL = "Bella_Wheel";                 // 승화모드 - 베가 돌리기
    public const string IDENTIFIERNAME_BELLA_SWORDBREAK = "Bella_SwordBreak";       // 승화모드 - 검 망가뜨리기

    public const string IDENTIFIERNAME_LUCAL_THROWKNIFE = "Lucal_ThrowKnife";      // 패시브 - 얼음 부메랑
    public const string IDENTIFIERNAME_LUCAL_SMOKE = "Lucal_Smoke";                // 강화 모드 - 연막 생성
    public const string IDENTIFIERNAME_LUCAL_HIDE = "Lucal_Hide";                  // 승화 모드 - 은신
    public const string IDENTIFIERNAME_LUCAL_FATALATTACK = "Lucal_FatalAttack";    // 승화 모드 - 치명타

    /// <summary>
    /// The Scroll constants are declared before the SoulStone and MonsterAffect ones, the opposite
    /// of the enum's order. Both conversion switches follow this constant order, and position makes
    /// no difference to which case matches.
    /// </summary>
    public const string IDENTIFIERNAME_SCROLL_REGENERATION = "Scroll_Regeneration";       // 재생 마법 부여
    public const string IDENTIFIERNAME_SCROLL_RECOVERCOOLDOWN = "Scroll_RecoverCoolDown"; // 시전시간 회복 마법 부여
    public const string IDENTIFIERNAME_SCROLL_HEAL = "Scroll_Heal";                       // 적을 향해 치료 마법 투사
    public const string IDENTIFIERNAME_SCROLL_MPCHARGE = "Scroll_MPcharge";               // 마나 충전 마법 부여
    public const string IDENTIFIERNAME_SCROLL_BLINK = "Scroll_Blink";                     // 순간이동
    public const string IDENTIFIERNAME_SCROLL_DODGE = "Scroll_Dodge";                     // 바람막이 마법 부여
    public const string IDENTIFIERNAME_SCROLL_REMOVEBUFF = "Scroll_RemoveBuff";           // 디버프 해제
    public const string IDENTIFIERNAME_SCROLL_PARALYZE = "Scroll_Paralyze";               // 시전시간 한계 마법 부여

    /// <summary>
    /// Although no icon or description exists for these names in this class, they still have cases
    /// in both ToString and ToIdentifier, so they convert both ways.
    /// </summary>
    public const string IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_RED = "SoulStoneOfWorriror_Red";
    public const string IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_ORANGE = "SoulStoneOfWorriror_Orange";
    public const string IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_YELLOW = "SoulStoneOfWorriror_Yellow";
    public const string IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_BLUE = "SoulStoneOfWorriror_Blue";

    public const string IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_1 = "MonsterAffectForHero_1";
    public const string IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_2 = "MonsterAffectForHero_2";
    public const string IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_3 = "MonsterAffectForHero_3";
    public const string IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_4 = "MonsterAffectForHero_4";

    /// <summary>
    /// 스킬 Identifier에 대응하는 시스템 이름 문자열을 반환합니다.
    /// </summary>
    /// <param name="Type">대응할 스킬 Identifier</param>
    public static string ToString(Identifier Type)
    {
        // Starting from the invalid name means that Identifier.Invalid, and any integer cast to
        // Identifier that names no member (for example (Identifier)200), falls through every case
        // and returns "InvalidSkillIdentifier" instead of throwing.
        string result = IDENTIFIERNAME_INVALID;
        // Each case copies one name constant. A member added to the enum without a case here
        // returns the invalid name without any error. The compiler does not warn, because the
        // switch has no default and C# does not require enum switches to be exhaustive.
        switch (Type)
        {
            // Example: Identifier.Normal_Attack_Melee (0) matches here and returns
            // "Normal_Attack_Melee", which ToIdentifier maps back to the same member. The same
            // round trip holds for every case in this switch.
            case Identifier.Normal_Attack_Melee:
                result = IDENTIFIERNAME_NORMAL_ATTACK_MELLE;
                break;
            case Identifier.Normal_Attack_Ranged:
                result = IDENTIFIERNAME_NORMAL_ATTACK_RANGED;
                break;
            case Identifier.Normal_Attack_Turret:
                result = IDENTIFIERNAME_NORMAL_ATTACK_TURRET;
                break;
            case Identifier.Worrior_HowlOfRage:
                result = IDENTIFIERNAME_WORRIOR_HOWL_OF_RAGE;
                break;
            case Identifier.Worrior_Ensnare:
                result = IDENTIFIERNAME_WORRIOR_ENSNARE;
                break;
            case Identifier.Worrior_Charge:
                result = IDENTIFIERNAME_WORRIOR_CHARGE;
                break;
            case Identifier.Worrior_SunRay:
                result = IDENTIFIERNAME_WORRIOR_SUNRAY;
                break;
            case Identifier.Archer_Snipe:
                result = IDENTIFIERNAME_ARCHER_SNIPE;
                break;
            case Identifier.Archer_IceArrow:
                result = IDENTIFIERNAME_ARCHER_ICE_ARROW;
                break;
            case Identifier.Archer_Hide:
                result = IDENTIFIERNAME_ARCHER_HIDE;
                break;
            case Identifier.Archer_MultipleShot:
                result = IDENTIFIERNAME_ARCHER_MULTIPLE_SHOT;
                break;
            case Identifier.Magician_ThunderBolt:
                result = IDENTIFIERNAME_MAGICIAN_THUNDER_BOLT;
                break;
            case Identifier.Magician_FireBolt:
                result = IDENTIFIERNAME_MAGICIAN_FIRE_BOLT;
                break;
            case Identifier.Magician_Blink:
                result = IDENTIFIERNAME_MAGICIAN_BLINK;
                break;
            case Identifier.Magician_Blink_New:
                result = IDENTIFIERNAME_MAGICIAN_BLINK_NEW;
                break;
            case Identifier.Magician_Meteo:
                result = IDENTIFIERNAME_MAGICIAN_METEO;
                break;
            case Identifier.Berserker_ChopsOfNoMercy:
                result = IDENTIFIERNAME_BERSERKER_CHOPS_OF_NOMERCY;
                break;
            case Identifier.Berserker_Stomp:
                result = IDENTIFIERNAME_BERSERKER_STOMP;
                break;
            case Identifier.Berserker_StoneSkin:
                result = IDENTIFIERNAME_BERSERKER_STONESKIN;
                break;
            case Identifier.Berserker_Desolate:
                result = IDENTIFIERNAME_BERSERKER_DESOLATE;
                break;
            case Identifier.Minotour_KickOfRage:
                result = IDENTIFIERNAME_MINOTOUR_KICK_OF_RAGE;
                break;
            case Identifier.Minotour_Headbutt:
                result = IDENTIFIERNAME_MINOTOUR_HEADBUTT;
                break;
            case Identifier.Minotour_StrengthMental:
                result = IDENTIFIERNAME_MINOTOUR_STRENGTH_MENTAL;
                break;
            case Identifier.Minotour_ExhaustRage:
                result = IDENTIFIERNAME_MINOTOUR_EXHAUST_RAGE;
                break;
            // SpringDoll_RangeAttack has a case here, so it converts both ways even though the
            // icon and description lookups have none for it.
            case Identifier.SpringDoll_RangeAttack:
                result = IDENTIFIERNAME_SPRINGDOLL_RANGE_ATTACK;
                break;
            case Identifier.SpringDoll_Cyclone:
                result = IDENTIFIERNAME_SPRINGDOLL_CYCLONE;
                break;
            case Identifier.SpringDoll_FireArrow:
                result = IDENTIFIERNAME_SPRINGDOLL_FIRE_ARROW;
                break;
            case Identifier.SpringDoll_EnegyPulse:
                result = IDENTIFIERNAME_SPRINGDOLL_ENEGY_PULSE;
                break;
            case Identifier.SpringDoll_EnhancedArrow:
                result = IDENTIFIERNAME_SPRINGDOLL_ENHANCED_ARROW;
                break;
            case Identifier.SpringDoll_SpinPunch:
                result = IDENTIFIERNAME_SPRINGDOLL_SPIN_PUNCH;
                break;
            case Identifier.Hunter_RifleWhip:
                result = IDENTIFIERNAME_HUNTER_RIFLE_WHIP;
                break;
            case Identifier.Hunter_RapidShoot:
                result = IDENTIFIERNAME_HUNTER_RAPID_SHOOT;
                break;
            case Identifier.Hunter_ThrowGrenade:
                result = IDENTIFIERNAME_HUNTER_THROW_GRENADE;
                break;
            case Identifier.Hunter_AccurateShot:
                result = IDENTIFIERNAME_HUNTER_ACCURATE_SHOT;
                break;
            case Identifier.BatGorilla_Roar:
                result = IDENTIFIERNAME_BATGORILLA_ROAR;
                break;
            case Identifier.BatGorilla_Stomp:
                result = IDENTIFIERNAME_BATGORILLA_STOMP;
                break;
            case Identifier.BatGorilla_StealBase:
                result = IDENTIFIERNAME_BATGORILLA_STEALBASE;
                break;
            case Identifier.BatGorilla_HomeRun:
                result = IDENTIFIERNAME_BATGORILLA_HOMERUM;
                break;
            case Identifier.DevilSummoner_GushFlare:
                result = IDENTIFIERNAME_DEVILSUMMONER_GUSHFLARE;
                break;
            case Identifier.DevilSummoner_LavaField:
                result = IDENTIFIERNAME_DEVILSUMMONER_LAVAFIELD;
                break;
            case Identifier.DevilSummoner_FlareCurtain:
                result = IDENTIFIERNAME_DEVILSUMMONER_FLARECURTAIN;
                break;
            case Identifier.DevilSummoner_FlareSpout:
                result = IDENTIFIERNAME_DEVILSUMMONER_FLARESPOUT;
                break;
            case Identifier.IllusionMagician_ThrowRose:
                result = IDENTIFIERNAME_ILLUSIONMAGICIAN_THROWROSE;
                break;
            case Identifier.IllusionMagician_BlockSight:
                result = IDENTIFIERNAME_ILLUSIONMAGICIAN_BLOCKSIGHT;
                break;
            case Identifier.IllusionMagician_SwapPlace:
                result = IDENTIFIERNAME_ILLUSIONMAGICIAN_SWAPPLACE;
                break;
            case Identifier.IllusionMagician_SeparateMagic:
                result = IDENTIFIERNAME_ILLUSIONMAGICIAN_SEPARATEMAGIC;
                break;
            case Identifier.Bella_Whip:
                result = IDENTIFIERNAME_BELLA_WHIP;
                break;
            case Identifier.Bella_Pull:
                result = IDENTIFIERNAME_BELLA_PULL;
                break;
            case Identifier.Bella_Wheel:
                result = IDENTIFIERNAME_BELLA_WHEEL;
                break;
            case Identifier.Bella_SwordBreak:
                result = IDENTIFIERNAME_BELLA_SWORDBREAK;
                break;
            case Identifier.Lucal_ThrowKnife:
                result = IDENTIFIERNAME_LUCAL_THROWKNIFE;
                break;
            case Identifier.Lucal_Smoke:
                result = IDENTIFIERNAME_LUCAL_SMOKE;
                break;
            case Identifier.Lucal_Hide:
                result = IDENTIFIERNAME_LUCAL_HIDE;
                break;
            case Identifier.Lucal_FatalAttack:
                result = IDENTIFIERNAME_LUCAL_FATALATTACK;
                break;
            case Identifier.Scroll_Regeneration:
                result = IDENTIFIERNAME_SCROLL_REGENERATION;
                break;
            case Identifier.Scroll_RecoverCoolDown:
                result = IDENTIFIERNAME_SCROLL_RECOVERCOOLDOWN;
                break;
            case Identifier.Scroll_Heal:
                result = IDENTIFIERNAME_SCROLL_HEAL;
                break;
            case Identifier.Scroll_MPcharge:
                result = IDENTIFIERNAME_SCROLL_MPCHARGE;
                break;
            case Identifier.Scroll_Blink:
                result = IDENTIFIERNAME_SCROLL_BLINK;
                break;
            case Identifier.Scroll_Dodge:
                result = IDENTIFIERNAME_SCROLL_DODGE;
                break;
            case Identifier.Scroll_RemoveBuff:
                result = IDENTIFIERNAME_SCROLL_REMOVEBUFF;
                break;
            case Identifier.Scroll_Paralyze:
                result = IDENTIFIERNAME_SCROLL_PARALYZE;
                break;
            // The SoulStone and MonsterAffect cases close the switch; they produce names even
            // though this class defines no icon or description for them.
            case Identifier.SoulStoneOfWorriror_Red:
                result = IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_RED;
                break;
            case Identifier.SoulStoneOfWorriror_Orange:
                result = IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_ORANGE;
                break;
            case Identifier.SoulStoneOfWorriror_Yellow:
                result = IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_YELLOW;
                break;
            case Identifier.SoulStoneOfWorriror_Blue:
                result = IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_BLUE;
                break;
            case Identifier.MonsterAffectForHero_1:
                result = IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_1;
                break;
            case Identifier.MonsterAffectForHero_2:
                result = IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_2;
                break;
            case Identifier.MonsterAffectForHero_3:
                result = IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_3;
                break;
            case Identifier.MonsterAffectForHero_4:
                result = IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_4;
                break;
        }

        // The result is never null: it is either a matched name constant or
        // IDENTIFIERNAME_INVALID.
        return result;
    }

    /// <param name="TypeName">대응할 스킬 이름 문자열</param>
    public static Identifier ToIdentifier(string TypeName)
    {
        // Starting at Invalid means that the empty string, IDENTIFIERNAME_INVALID and any
        // unrecognised name all return Identifier.Invalid. A null switch value matches no string
        // case in C#, so null also returns Invalid rather than throwing.
        Identifier result = Identifier.Invalid;
        // String cases compare ordinally and are case-sensitive, so "worrior_charge" does not
        // match. A name with surrounding whitespace also misses, so any trimming has to happen
        // before the call.
        switch (TypeName)
        {
            // Example: "Archer_IceArrow" matches IDENTIFIERNAME_ARCHER_ICE_ARROW and yields
            // Identifier.Archer_IceArrow (8); passing that back through ToString returns the same
            // string.
            case IDENTIFIERNAME_NORMAL_ATTACK_MELLE:
                result = Identifier.Normal_Attack_Melee;
                break;
            case IDENTIFIERNAME_NORMAL_ATTACK_RANGED:
                result = Identifier.Normal_Attack_Ranged;
                break;
            case IDENTIFIERNAME_NORMAL_ATTACK_TURRET:
                result = Identifier.Normal_Attack_Turret;
                break;
            case IDENTIFIERNAME_WORRIOR_HOWL_OF_RAGE:
                result = Identifier.Worrior_HowlOfRage;
                break;
            case IDENTIFIERNAME_WORRIOR_ENSNARE:
                result = Identifier.Worrior_Ensnare;
                break;
            case IDENTIFIERNAME_WORRIOR_CHARGE:
                result = Identifier.Worrior_Charge;
                break;
            case IDENTIFIERNAME_WORRIOR_SUNRAY:
                result = Identifier.Worrior_SunRay;
                break;
            case IDENTIFIERNAME_ARCHER_SNIPE:
                result = Identifier.Archer_Snipe;
                break;
            case IDENTIFIERNAME_ARCHER_ICE_ARROW:
                result = Identifier.Archer_IceArrow;
                break;
            case IDENTIFIERNAME_ARCHER_HIDE:
                result = Identifier.Archer_Hide;
                break;
            case IDENTIFIERNAME_ARCHER_MULTIPLE_SHOT:
                result = Identifier.Archer_MultipleShot;
                break;
            case IDENTIFIERNAME_MAGICIAN_THUNDER_BOLT:
                result = Identifier.Magician_ThunderBolt;
                break;
            case IDENTIFIERNAME_MAGICIAN_FIRE_BOLT:
                result = Identifier.Magician_FireBolt;
                break;
            case IDENTIFIERNAME_MAGICIAN_BLINK:
                result = Identifier.Magician_Blink;
                break;
            case IDENTIFIERNAME_MAGICIAN_BLINK_NEW:
                result = Identifier.Magician_Blink_New;
                break;
            case IDENTIFIERNAME_MAGICIAN_METEO:
                result = Identifier.Magician_Meteo;
                break;
            case IDENTIFIERNAME_BERSERKER_CHOPS_OF_NOMERCY:
                result = Identifier.Berserker_ChopsOfNoMercy;
                break;
            case IDENTIFIERNAME_BERSERKER_STOMP:
                result = Identifier.Berserker_Stomp;
                break;
            case IDENTIFIERNAME_BERSERKER_STONESKIN:
                result = Identifier.Berserker_StoneSkin;
                break;
            case IDENTIFIERNAME_BERSERKER_DESOLATE:
                result = Identifier.Berserker_Desolate;
                break;
            case IDENTIFIERNAME_MINOTOUR_KICK_OF_RAGE:
                result = Identifier.Minotour_KickOfRage;
                break;
            case IDENTIFIERNAME_MINOTOUR_HEADBUTT:
                result = Identifier.Minotour_Headbutt;
                break;
            case IDENTIFIERNAME_MINOTOUR_STRENGTH_MENTAL:
                result = Identifier.Minotour_StrengthMental;
                break;
            case IDENTIFIERNAME_MINOTOUR_EXHAUST_RAGE:
                result = Identifier.Minotour_ExhaustRage;
                break;
            case IDENTIFIERNAME_SPRINGDOLL_RANGE_ATTACK:
                result = Identifier.SpringDoll_RangeAttack;
                break;
            case IDENTIFIERNAME_SPRINGDOLL_CYCLONE:
                result = Identifier.SpringDoll_Cyclone;
                break;
            case IDENTIFIERNAME_SPRINGDOLL_FIRE_ARROW:
                result = Identifier.SpringDoll_FireArrow;
                break;
            case IDENTIFIERNAME_SPRINGDOLL_ENEGY_PULSE:
                result = Identifier.SpringDoll_EnegyPulse;
                break;
            case IDENTIFIERNAME_SPRINGDOLL_ENHANCED_ARROW:
                result = Identifier.SpringDoll_EnhancedArrow;
                break;
            case IDENTIFIERNAME_SPRINGDOLL_SPIN_PUNCH:
                result = Identifier.SpringDoll_SpinPunch;
                break;
            case IDENTIFIERNAME_HUNTER_RIFLE_WHIP:
                result = Identifier.Hunter_RifleWhip;
                break;
            case IDENTIFIERNAME_HUNTER_RAPID_SHOOT:
                result = Identifier.Hunter_RapidShoot;
                break;
            case IDENTIFIERNAME_HUNTER_THROW_GRENADE:
                result = Identifier.Hunter_ThrowGrenade;
                break;
            case IDENTIFIERNAME_HUNTER_ACCURATE_SHOT:
                result = Identifier.Hunter_AccurateShot;
                break;
            case IDENTIFIERNAME_BATGORILLA_ROAR:
                result = Identifier.BatGorilla_Roar;
                break;
            case IDENTIFIERNAME_BATGORILLA_STOMP:
                result = Identifier.BatGorilla_Stomp;
                break;
            case IDENTIFIERNAME_BATGORILLA_STEALBASE:
                result = Identifier.BatGorilla_StealBase;
                break;
            case IDENTIFIERNAME_BATGORILLA_HOMERUM:
                result = Identifier.BatGorilla_HomeRun;
                break;
            case IDENTIFIERNAME_DEVILSUMMONER_GUSHFLARE:
                result = Identifier.DevilSummoner_GushFlare;
                break;
            case IDENTIFIERNAME_DEVILSUMMONER_LAVAFIELD:
                result = Identifier.DevilSummoner_LavaField;
                break;
            case IDENTIFIERNAME_DEVILSUMMONER_FLARECURTAIN:
                result = Identifier.DevilSummoner_FlareCurtain;
                break;
            case IDENTIFIERNAME_DEVILSUMMONER_FLARESPOUT:
                result = Identifier.DevilSummoner_FlareSpout;
                break;
            case IDENTIFIERNAME_ILLUSIONMAGICIAN_THROWROSE:
                result = Identifier.IllusionMagician_ThrowRose;
                break;
            case IDENTIFIERNAME_ILLUSIONMAGICIAN_BLOCKSIGHT:
                result = Identifier.IllusionMagician_BlockSight;
                break;
            case IDENTIFIERNAME_ILLUSIONMAGICIAN_SWAPPLACE:
                result = Identifier.IllusionMagician_SwapPlace;
                break;
            case IDENTIFIERNAME_ILLUSIONMAGICIAN_SEPARATEMAGIC:
                result = Identifier.IllusionMagician_SeparateMagic;
                break;
            case IDENTIFIERNAME_BELLA_WHIP:
                result = Identifier.Bella_Whip;
                break;
            case IDENTIFIERNAME_BELLA_PULL:
                result = Identifier.Bella_Pull;
                break;
            case IDENTIFIERNAME_BELLA_WHEEL:
                result = Identifier.Bella_Wheel;
                break;
            case IDENTIFIERNAME_BELLA_SWORDBREAK:
                result = Identifier.Bella_SwordBreak;
                break;
            case IDENTIFIERNAME_LUCAL_THROWKNIFE:
                result = Identifier.Lucal_ThrowKnife;
                break;
            case IDENTIFIERNAME_LUCAL_SMOKE:
                result = Identifier.Lucal_Smoke;
                break;
            case IDENTIFIERNAME_LUCAL_HIDE:
                result = Identifier.Lucal_Hide;
                break;
            case IDENTIFIERNAME_LUCAL_FATALATTACK:
                result = Identifier.Lucal_FatalAttack;
                break;
            case IDENTIFIERNAME_SCROLL_REGENERATION:
                result = Identifier.Scroll_Regeneration;
                break;
            case IDENTIFIERNAME_SCROLL_RECOVERCOOLDOWN:
                result = Identifier.Scroll_RecoverCoolDown;
                break;
            case IDENTIFIERNAME_SCROLL_HEAL:
                result = Identifier.Scroll_Heal;
                break;
            case IDENTIFIERNAME_SCROLL_MPCHARGE:
                result = Identifier.Scroll_MPcharge;
                break;
            case IDENTIFIERNAME_SCROLL_BLINK:
                result = Identifier.Scroll_Blink;
                break;
            case IDENTIFIERNAME_SCROLL_DODGE:
                result = Identifier.Scroll_Dodge;
                break;
            case IDENTIFIERNAME_SCROLL_REMOVEBUFF:
                result = Identifier.Scroll_RemoveBuff;
                break;
            case IDENTIFIERNAME_SCROLL_PARALYZE:
                result = Identifier.Scroll_Paralyze;
                break;
            case IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_RED:
                result = Identifier.SoulStoneOfWorriror_Red;
                break;
            case IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_ORANGE:
                result = Identifier.SoulStoneOfWorriror_Orange;
                break;
            case IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_YELLOW:
                result = Identifier.SoulStoneOfWorriror_Yellow;
                break;
            case IDENTIFIERNAME_SOULSTONE_OF_WORRIOR_BLUE:
                result = Identifier.SoulStoneOfWorriror_Blue;
                break;
            case IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_1:
                result = Identifier.MonsterAffectForHero_1;
                break;
            case IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_2:
                result = Identifier.MonsterAffectForHero_2;
                break;
            case IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_3:
                result = Identifier.MonsterAffectForHero_3;
                break;
            case IDENTIFIERNAME_MONSTER_AFFECT_FOR_HERO_4:
                result = Identifier.MonsterAffectForHero_4;
                break;
        }
        // Returns either a declared member or Invalid, never an undeclared integer value.
        return result;
    }

    /// <summary>
    /// Returns the sprite name for a skill's foreground icon, or string.Empty when the identifier
    /// has no case: the normal attacks, Worrior, Archer, SoulStone, MonsterAffect and Invalid
    /// members all fall through, among others. The names are written out per case and do not follow
    /// the identifier strings (Berserker skills use "Skill_Berserk_", Hunter_RapidShoot uses
    /// "RapidShot"), so they cannot be derived from ToString.
    /// </summary>
    public static string GetSkillForegroundIconNameByIdentifier(Identifier ID)
    {
        // The fallback is empty rather than null, so a caller can check the result's length
        // without a null guard. An empty result is the only way this method reports an identifier
        // without a case.
        string result = string.Empty;

        switch (ID)
        {
            // Berserker cases come first here although Berserker is not first in the enum. The
            // background lookup and GetSkillAccount use the same case order, and order does not
            // change which case matches.
            case Identifier.Berserker_ChopsOfNoMercy:
                result = "Skill_Berserk_ChopsOfNoMercy";
                break;
            case Identifier.Berserker_Stomp:
                result = "Skill_Berserk_Stomp";
                break;
            case Identifier.Berserker_StoneSkin:
                result = "Skill_Berserk_StoneSkin";
                break;
            case Identifier.Berserker_Desolate:
                result = "Skill_Berserk_Desolate";
                break;
            case Identifier.Magician_FireBolt:
                result = "Skill_Magician_FireBolt";
                break;
            case Identifier.Magician_Meteo:
                result = "Skill_Magician_Meteo";
                break;
            case Identifier.Magician_ThunderBolt:
                result = "Skill_Magician_ThunderBolt";
                break;
            case Identifier.Magician_Blink:
                result = "Skill_Magician_Blink";
                break;
            // Magician_Blink and Magician_Blink_New return the same "Skill_Magician_Blink" name,
            // so both identifiers show the same icon.
            case Identifier.Magician_Blink_New:
                result = "Skill_Magician_Blink";
                break;
            // Minotour icon names differ from the identifier text in places ("HeadButt",
            // "StrengthenMental"), so each asset name has to be copied exactly as written rather
            // than built from the identifier.
            case Identifier.Minotour_KickOfRage:
                result = "Skill_Minotour_KickOfRage";
                break;
            case Identifier.Minotour_Headbutt:
                result = "Skill_Minotour_HeadButt";
                break;
            case Identifier.Minotour_StrengthMental:
                result = "Skill_Minotour_StrengthenMental";
                break;
            case Identifier.Minotour_ExhaustRage:
                result = "Skill_Minotour_ExhaustRage";
                break;
            case Identifier.SpringDoll_Cyclone:
                result = "Skill_SpringDoll_Cyclone";
                break;
            case Identifier.SpringDoll_FireArrow:
                result = "Skill_SpringDoll_FireArrow";
                break;
            case Identifier.SpringDoll_EnegyPulse:
                result = "Skill_SpringDoll_EnergyPulse";
                break;
            case Identifier.SpringDoll_EnhancedArrow:
                result = "Skill_SpringDoll_SpinPunch";
                break;
            case Identifier.SpringDoll_SpinPunch:
                result = "Skill_SpringDoll_SpinPunch";
                break;
            case Identifier.Hunter_RifleWhip:
                result = "Skill_Hunter_RifleWhip";
                break;
            case Identifier.Hunter_RapidShoot:
                result = "Skill_Hunter_RapidShot";
                break;
            case Identifier.Hunter_ThrowGrenade:
                result = "Skill_Hunter_ThrowGrenade";
                break;
            case Identifier.Hunter_AccurateShot:
                result = "Skill_Hunter_AccurateShot";
                break;
            case Identifier.BatGorilla_Roar:
                result = "Skill_BatGorilla_Roar";
                break;
            case Identifier.BatGorilla_Stomp:
                result = "Skill_BatGorilla_Stomp";
                break;
            // BatGorilla icon names lowercase the second word ("Stealbase", "Homerun"). This
            // matters wherever the sprite is looked up by a case-sensitive name.
            case Identifier.BatGorilla_StealBase:
                result = "Skill_BatGorilla_Stealbase";
                break;
            case Identifier.BatGorilla_HomeRun:
                result = "Skill_BatGorilla_Homerun";
                break;
            case Identifier.DevilSummoner_GushFlare:
                result = "Skill_DevilSummoner_GushFlare";
                break;
            case Identifier.DevilSummoner_LavaField:
                result = "Skill_DevilSummoner_LavaField";
                break;
            case Identifier.DevilSummoner_FlareCurtain:
                result = "Skill_DevilSummoner_FlareCurtain";
                break;
            case Identifier.DevilSummoner_FlareSpout:
                result = "Skill_DevilSummoner_FlareSpout";
                break;
            case Identifier.IllusionMagician_ThrowRose:
                result = "Skill_IllusionMagician_Throwrose";
                break;
            case Identifier.IllusionMagician_BlockSight:
                result = "Skill_IllusionMagician_BlockSight";
                break;
            case Identifier.IllusionMagician_SwapPlace:
                result = "Skill_IllusionMagician_SwapPlace";
                break;
            case Identifier.IllusionMagician_SeparateMagic:
                result = "Skill_IllusionMagician_SeparateMagic";
                break;
            // Bella identifiers map to sprite names with the prefix "Skill_kyile_" followed by the
            // skill word from the identifier.
            case Identifier.Bella_Whip:
                result = "Skill_kyile_Whip";
                break;
            case Identifier.Bella_Pull:
                result = "Skill_kyile_Pull";
                break;
            case Identifier.Bella_Wheel:
                result = "Skill_kyile_Wheel";
                break;
            case Identifier.Bella_SwordBreak:
                result = "Skill_kyile_SwordBreak";
                break;
            // Lucal icons use a numbered pattern, Lucal_01 to Lucal_04, assigned to ThrowKnife,
            // Smoke, Hide and FatalAttack in that order, which is also their enum order.
            case Identifier.Lucal_ThrowKnife:
                result = "Lucal_01";
                break;
            case Identifier.Lucal_Smoke:
                result = "Lucal_02";
                break;
            case Identifier.Lucal_Hide:
                result = "Lucal_03";
                break;
            case Identifier.Lucal_FatalAttack:
                result = "Lucal_04";
                break;
            // The order_ suffixes do not follow the enum or case order (Scroll_Regeneration gets
            // order_02, Scroll_MPcharge order_01), so each mapping has to be read from its own
            // case rather than computed from an index.
            case Identifier.Scroll_Regeneration:
                result = "order_02";
                break;
            case Identifier.Scroll_RecoverCoolDown:
                result = "order_05";
                break;
            case Identifier.Scroll_Heal:
                result = "order_07";
                break;
            case Identifier.Scroll_MPcharge:
                result = "order_01";
                break;
            case Identifier.Scroll_Blink:
                result = "order_04";
                break;
            case Identifier.Scroll_Dodge:
                result = "order_08";
                break;
            case Identifier.Scroll_RemoveBuff:
                result = "order_06";
                break;
            case Identifier.Scroll_Paralyze:
                result = "order_03";
                break;
        }

        // Only the sprite name is chosen here; whether an asset with that name exists is not
        // checked.
        return result;
    }

    /// <summary>
    /// Returns the same name as GetSkillForegroundIconNameByIdentifier for every identifier,
    /// including string.Empty for the same unmatched ones, because the two switch bodies are
    /// case-for-case copies. A change to one table needs the same change in the other to keep the
    /// two lookups in agreement.
    /// </summary>
    public static string GetSkillBackgroundIconNameByIdentifier(Identifier ID)
    {
        string result = string.Empty;

        switch (ID)
        {
            case Identifier.Berserker_ChopsOfNoMercy:
                result = "Skill_Berserk_ChopsOfNoMercy";
                break;
            case Identifier.Berserker_Stomp:
                result = "Skill_Berserk_Stomp";
                break;
            case Identifier.Berserker_StoneSkin:
                result = "Skill_Berserk_StoneSkin";
                break;
            case Identifier.Berserker_Desolate:
                result = "Skill_Berserk_Desolate";
                break;
            case Identifier.Magician_FireBolt:
                result = "Skill_Magician_FireBolt";
                break;
            case Identifier.Magician_Meteo:
                result = "Skill_Magician_Meteo";
                break;
            case Identifier.Magician_ThunderBolt:
                result = "Skill_Magician_ThunderBolt";
                break;
            case Identifier.Magician_Blink:
                result = "Skill_Magician_Blink";
                break;
            case Identifier.Magician_Blink_New:
                result = "Skill_Magician_Blink";
                break;
            case Identifier.Minotour_KickOfRage:
                result = "Skill_Minotour_KickOfRage";
                break;
            case Identifier.Minotour_Headbutt:
                result = "Skill_Minotour_HeadButt";
                break;
            case Identifier.Minotour_StrengthMental:
                result = "Skill_Minotour_StrengthenMental";
                break;
            case Identifier.Minotour_ExhaustRage:
                result = "Skill_Minotour_ExhaustRage";
                break;
            case Identifier.SpringDoll_Cyclone:
                result = "Skill_SpringDoll_Cyclone";
                break;
            case Identifier.SpringDoll_FireArrow:
                result = "Skill_SpringDoll_FireArrow";
                break;
            case Identifier.SpringDoll_EnegyPulse:
                result = "Skill_SpringDoll_EnergyPulse";
                break;
            case Identifier.SpringDoll_EnhancedArrow:
                result = "Skill_SpringDoll_SpinPunch";
                break;
            case Identifier.SpringDoll_SpinPunch:
                result = "Skill_SpringDoll_SpinPunch";
                break;
            case Identifier.Hunter_RifleWhip:
                result = "Skill_Hunter_RifleWhip";
                break;
            case Identifier.Hunter_RapidShoot:
                result = "Skill_Hunter_RapidShot";
                break;
            case Identifier.Hunter_ThrowGrenade:
                result = "Skill_Hunter_ThrowGrenade";
                break;
            case Identifier.Hunter_AccurateShot:
                result = "Skill_Hunter_AccurateShot";
                break;
            case Identifier.BatGorilla_Roar:
                result = "Skill_BatGorilla_Roar";
                break;
            case Identifier.BatGorilla_Stomp:
                result = "Skill_BatGorilla_Stomp";
                break;
            case Identifier.BatGorilla_StealBase:
                result = "Skill_BatGorilla_Stealbase";
                break;
            case Identifier.BatGorilla_HomeRun:
                result = "Skill_BatGorilla_Homerun";
                break;
            case Identifier.DevilSummoner_GushFlare:
                result = "Skill_DevilSummoner_GushFlare";
                break;
            case Identifier.DevilSummoner_LavaField:
                result = "Skill_DevilSummoner_LavaField";
                break;
            case Identifier.DevilSummoner_FlareCurtain:
                result = "Skill_DevilSummoner_FlareCurtain";
                break;
            case Identifier.DevilSummoner_FlareSpout:
                result = "Skill_DevilSummoner_FlareSpout";
                break;
            case Identifier.IllusionMagician_ThrowRose:
                result = "Skill_IllusionMagician_Throwrose";
                break;
            case Identifier.IllusionMagician_BlockSight:
                result = "Skill_IllusionMagician_BlockSight";
                break;
            case Identifier.IllusionMagician_SwapPlace:
                result = "Skill_IllusionMagician_SwapPlace";
                break;
            case Identifier.IllusionMagician_SeparateMagic:
                result = "Skill_IllusionMagician_SeparateMagic";
                break;
            case Identifier.Bella_Whip:
                result = "Skill_kyile_Whip";
                break;
            case Identifier.Bella_Pull:
                result = "Skill_kyile_Pull";
                break;
            case Identifier.Bella_Wheel:
                result = "Skill_kyile_Wheel";
                break;
            case Identifier.Bella_SwordBreak:
                result = "Skill_kyile_SwordBreak";
                break;
            case Identifier.Lucal_ThrowKnife:
                result = "Lucal_01";
                break;
            case Identifier.Lucal_Smoke:
                result = "Lucal_02";
                break;
            case Identifier.Lucal_Hide:
                result = "Lucal_03";
                break;
            case Identifier.Lucal_FatalAttack:
                result = "Lucal_04";
                break;
            case Identifier.Scroll_Regeneration:
                result = "order_02";
                break;
            case Identifier.Scroll_RecoverCoolDown:
                result = "order_05";
                break;
            case Identifier.Scroll_Heal:
                result = "order_07";
                break;
            case Identifier.Scroll_MPcharge:
                result = "order_01";
                break;
            case Identifier.Scroll_Blink:
                result = "order_04";
                break;
            case Identifier.Scroll_Dodge:
                result = "order_08";
                break;
            case Identifier.Scroll_RemoveBuff:
                result = "order_06";
                break;
            case Identifier.Scroll_Paralyze:
                result = "order_03";
                break;
        }

        // A caller that asks for both icon names gets two equal strings; no suffix or prefix is
        // added to tell the background name apart.
        return result;
    }

    /// <summary>
    /// Looks up a skill's description text in the GUI main message table. For each listed
    /// identifier it builds a code with DHUniqueCodeInfo.MakeUniqueCode, converts it to int,
    /// indexes contResourceInfo with it and returns that entry's Message. Unlisted identifiers,
    /// such as the normal attacks and the Worrior, Archer, SoulStone, MonsterAffect and Invalid
    /// members, return string.Empty without indexing the table.
    /// </summary>
    public static string GetSkillAccount(Identifier ID)
    {
        // Empty is both the fallback for unmatched identifiers and the result for a matched entry
        // whose Message is empty, so a caller cannot tell the two cases apart from the return
        // value.
        string result = string.Empty;
        // The table reference is read before the switch, on every call, even for identifiers that
        // end up returning the empty string. Singleton has to yield an object at this point, or
        // the member access throws a NullReferenceException.
        DHResInfoTable_GUIMainMessage infoTable_GUIMessage = DHResourceInfoManager.Singleton.infoTable_GUIMainMessage;

        switch (ID)
        {
            // Hero-skill codes pass 16 and 2 as the first two arguments and raise the third by one
            // per case in this switch's order, from 1 for Berserker_ChopsOfNoMercy to 41 for
            // Lucal_FatalAttack. That order is not the enum order (Magician_FireBolt gets 5 but
            // Magician_ThunderBolt gets 7), so a code cannot be computed from the identifier's
            // integer value.
            case Identifier.Berserker_ChopsOfNoMercy:
                // Locals declared in different case sections share one scope in a C# switch block,
                // which is why each case names its local differently; a new case copied from an
                // existing one needs a new local name to compile.
                DHResInfo_GUIMainMessage ChopsOfNoMercy = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 1)];
                result = ChopsOfNoMercy.Message;
                break;
            case Identifier.Berserker_Stomp:
                DHResInfo_GUIMainMessage Stomp = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 2)];
                result = Stomp.Message;
                break;
            case Identifier.Berserker_StoneSkin:
                DHResInfo_GUIMainMessage StoneSkin = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 3)];
                result = StoneSkin.Message;
                break;
            case Identifier.Berserker_Desolate:
                DHResInfo_GUIMainMessage Desolate = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 4)];
                result = Desolate.Message;
                break;
            case Identifier.Magician_FireBolt:
                DHResInfo_GUIMainMessage FireBolt = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 5)];
                result = FireBolt.Message;
                break;
            case Identifier.Magician_Meteo:
                DHResInfo_GUIMainMessage Meteo = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 6)];
                result = Meteo.Message;
                break;
            case Identifier.Magician_ThunderBolt:
                DHResInfo_GUIMainMessage ThunderBolt = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 7)];
                result = ThunderBolt.Message;
                break;
            case Identifier.Magician_Blink:
                DHResInfo_GUIMainMessage Blink = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 8)];
                result = Blink.Message;
                break;
            // Blink_New reads code 9 while Blink reads code 8, so the two can carry different
            // descriptions even though they share an icon.
            case Identifier.Magician_Blink_New:
                DHResInfo_GUIMainMessage BlinkNew = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 9)];
                result = BlinkNew.Message;
                break;
            case Identifier.Minotour_KickOfRage:
                DHResInfo_GUIMainMessage KickOfRage = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 10)];
                result = KickOfRage.Message;
                break;
            case Identifier.Minotour_Headbutt:
                DHResInfo_GUIMainMessage Headbutt = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 11)];
                result = Headbutt.Message;
                break;
            case Identifier.Minotour_StrengthMental:
                DHResInfo_GUIMainMessage StrengthMental = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 12)];
                result = StrengthMental.Message;
                break;
            case Identifier.Minotour_ExhaustRage:
                DHResInfo_GUIMainMessage ExhaustRage = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 13)];
                result = ExhaustRage.Message;
                break;
            // SpringDoll codes 14 to 17 go to Cyclone, FireArrow, EnegyPulse and EnhancedArrow,
            // and the count continues at 18 with the Hunter group. SpringDoll_RangeAttack and
            // SpringDoll_SpinPunch have no case in this switch and return the empty string.
            case Identifier.SpringDoll_Cyclone:
                DHResInfo_GUIMainMessage Springdoll_Cyclone = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 14)];
                result = Springdoll_Cyclone.Message;
                break;
            case Identifier.SpringDoll_FireArrow:
                DHResInfo_GUIMainMessage Springdoll_FireArrow = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 15)];
                result = Springdoll_FireArrow.Message;
                break;
            case Identifier.SpringDoll_EnegyPulse:
                DHResInfo_GUIMainMessage Springdoll_EnergyPulse = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 16)];
                result = Springdoll_EnergyPulse.Message;
                break;
            case Identifier.SpringDoll_EnhancedArrow:
                DHResInfo_GUIMainMessage Springdoll_SpinPunch_Ice = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 17)];
                result = Springdoll_SpinPunch_Ice.Message;
                break;
            case Identifier.Hunter_RifleWhip:
                DHResInfo_GUIMainMessage Hunter_RifleWhip = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 18)];
                result = Hunter_RifleWhip.Message;
                break;
            case Identifier.Hunter_RapidShoot:
                DHResInfo_GUIMainMessage Hunter_RapidShoot = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 19)];
                result = Hunter_RapidShoot.Message;
                break;
            case Identifier.Hunter_ThrowGrenade:
                DHResInfo_GUIMainMessage Hunter_ThrowGrenade = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 20)];
                result = Hunter_ThrowGrenade.Message;
                break;
            case Identifier.Hunter_AccurateShot:
                DHResInfo_GUIMainMessage Hunter_AccurateShot = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 21)];
                result = Hunter_AccurateShot.Message;
                break;
            case Identifier.BatGorilla_Roar:
                DHResInfo_GUIMainMessage BatGorilla_Roar = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 22)];
                result = BatGorilla_Roar.Message;
                break;
            case Identifier.BatGorilla_Stomp:
                DHResInfo_GUIMainMessage BatGorilla_Stomp = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 23)];
                result = BatGorilla_Stomp.Message;
                break;
            case Identifier.BatGorilla_StealBase:
                DHResInfo_GUIMainMessage BatGorilla_Stealbase = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 24)];
                result = BatGorilla_Stealbase.Message;
                break;
            case Identifier.BatGorilla_HomeRun:
                DHResInfo_GUIMainMessage BatGorilla_Homerun = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 25)];
                result = BatGorilla_Homerun.Message;
                break;
            case Identifier.DevilSummoner_GushFlare:
                DHResInfo_GUIMainMessage DevilSummoner_GushFlare = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 26)];
                result = DevilSummoner_GushFlare.Message;
                break;
            case Identifier.DevilSummoner_LavaField:
                DHResInfo_GUIMainMessage DevilSummoner_LavaField = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 27)];
                result = DevilSummoner_LavaField.Message;
                break;
            case Identifier.DevilSummoner_FlareCurtain:
                DHResInfo_GUIMainMessage DevilSummoner_FlareCurtain = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 28)];
                result = DevilSummoner_FlareCurtain.Message;
                break;
            case Identifier.DevilSummoner_FlareSpout:
                DHResInfo_GUIMainMessage DevilSummoner_FlareSpout = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 29)];
                result = DevilSummoner_FlareSpout.Message;
                break;
            case Identifier.IllusionMagician_ThrowRose:
                DHResInfo_GUIMainMessage IllusionMagician_ThrowRose = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 30)];
                result = IllusionMagician_ThrowRose.Message;
                break;
            case Identifier.IllusionMagician_BlockSight:
                DHResInfo_GUIMainMessage IllusionMagician_BlockSight = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 31)];
                result = IllusionMagician_BlockSight.Message;
                break;
            case Identifier.IllusionMagician_SwapPlace:
                DHResInfo_GUIMainMessage IllusionMagician_SwapPlace = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 32)];
                result = IllusionMagician_SwapPlace.Message;
                break;
            case Identifier.IllusionMagician_SeparateMagic:
                DHResInfo_GUIMainMessage IllusionMagician_SeparateMagic = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 33)];
                result = IllusionMagician_SeparateMagic.Message;
                break;
            // Bella takes 34 to 37 and Lucal 38 to 41, which is the last hero-skill code built in
            // this switch.
            case Identifier.Bella_Whip:
                DHResInfo_GUIMainMessage Bella_Whip = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 34)];
                result = Bella_Whip.Message;
                break;
            case Identifier.Bella_Pull:
                DHResInfo_GUIMainMessage Bella_Pull = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 35)];
                result = Bella_Pull.Message;
                break;
            case Identifier.Bella_Wheel:
                DHResInfo_GUIMainMessage Bella_Wheel = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 36)];
                result = Bella_Wheel.Message;
                break;
            case Identifier.Bella_SwordBreak:
                DHResInfo_GUIMainMessage Bella_SwordBreak = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 37)];
                result = Bella_SwordBreak.Message;
                break;
            case Identifier.Lucal_ThrowKnife:
                DHResInfo_GUIMainMessage Lucal_ThrowKnife = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 38)];
                result = Lucal_ThrowKnife.Message;
                break;
            case Identifier.Lucal_Smoke:
                DHResInfo_GUIMainMessage Lucal_Smoke = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 39)];
                result = Lucal_Smoke.Message;
                break;
            case Identifier.Lucal_Hide:
                DHResInfo_GUIMainMessage Lucal_Hide = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 40)];
                result = Lucal_Hide.Message;
                break;
            case Identifier.Lucal_FatalAttack:
                DHResInfo_GUIMainMessage Lucal_FatalAttack = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 2, 41)];
                result = Lucal_FatalAttack.Message;
                break;
            // Scroll descriptions switch the second argument to 4 and restart the third at 1,
            // running 1 to 8 in this switch's order from Regeneration to Paralyze. Scroll_Heal,
            // for example, reads MakeUniqueCode(16, 4, 3).
            case Identifier.Scroll_Regeneration:
                DHResInfo_GUIMainMessage Scroll_Regeneration = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 4, 1)];
                result = Scroll_Regeneration.Message;
                break;
            case Identifier.Scroll_RecoverCoolDown:
                DHResInfo_GUIMainMessage Scroll_RecoverCooldown = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 4, 2)];
                result = Scroll_RecoverCooldown.Message;
                break;
            case Identifier.Scroll_Heal:
                DHResInfo_GUIMainMessage Scroll_Heal = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 4, 3)];
                result = Scroll_Heal.Message;
                break;
            case Identifier.Scroll_MPcharge:
                DHResInfo_GUIMainMessage Scroll_MPcharge = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 4, 4)];
                result = Scroll_MPcharge.Message;
                break;
            case Identifier.Scroll_Blink:
                DHResInfo_GUIMainMessage Scroll_Blink = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 4, 5)];
                result = Scroll_Blink.Message;
                break;
            case Identifier.Scroll_Dodge:
                DHResInfo_GUIMainMessage Scroll_Dodge = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 4, 6)];
                result = Scroll_Dodge.Message;
                break;
            case Identifier.Scroll_RemoveBuff:
                DHResInfo_GUIMainMessage Scroll_RemoveBuff = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 4, 7)];
                result = Scroll_RemoveBuff.Message;
                break;
            case Identifier.Scroll_Paralyze:
                DHResInfo_GUIMainMessage Scroll_Paralyze = infoTable_GUIMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode(16, 4, 8)];
                result = Scroll_Paralyze.Message;
                break;
        }

        // Returns the Message of the single entry that was read, with no further formatting.
        return result;
    }

    /// <summary>
    /// Builds a two-line mana and cooldown suffix from a skill's status data. Each line starts with
    /// "\n" and a bracketed hex prefix that stays in the string as literal text. With
    /// cost_MagicPoint 30 and cooldownTime 5 the result is "\n[aa55ff]Mana:30\n[ffff00]Cooldown:5",
    /// so it begins with a line break and can be appended directly after other text such as a
    /// GetSkillAccount description.
    /// </summary>
    public static string GetSkillStatusInfo(DHSkillStatusBase skillStatusData)
    {
        string result = string.Empty;

        // A null skillStatusData throws a NullReferenceException at this first field read, since
        // there is no guard. string.Format uses the current culture, so a fractional value prints
        // with that culture's decimal separator.
        result += string.Format("\n[aa55ff]Mana:{0}", skillStatusData.cost_MagicPoint);
        // The cooldown value is printed as stored, with no unit or rounding added here.
        result += string.Format("\n[ffff00]Cooldown:{0}", skillStatusData.cooldownTime);

        return result;
    }

    /// <summary>
    /// Unlike the other enums in this class, Invalid is 0 here, so
    /// default(SkillLevelUpRestrictionType) is Invalid. CheckSkillUpIsAvailable returns false for
    /// it because it matches no case.
    /// </summary>
    public enum SkillLevelUpRestrictionType
    {
        Invalid = 0,
        RegularSkill = 1,
        FinalSkill = 2,
    }

    /// <summary>
    /// Decides whether a skill at CurSkillLevel may take another level given CurTotalSkillPoint.
    /// Levels above 3 are refused outright; otherwise RegularSkill needs at least 2 × level − 1
    /// points and FinalSkill at least 4 × level. Invalid, or any undeclared Type value, returns
    /// false.
    /// </summary>
    public static bool CheckSkillUpIsAvailable(SkillLevelUpRestrictionType Type, int CurTotalSkillPoint, int CurSkillLevel)
    {
        // Level 4 and higher are rejected before Type is looked at, so only levels of 3 or below
        // can pass. There is no lower bound, so a negative level only lowers the number of points
        // required.
        if (CurSkillLevel > 3)
            return false;

        // False is the answer for any Type without a case below.
        bool result = false;
        switch (Type)
        {
            case SkillLevelUpRestrictionType.RegularSkill:  // 기본 스킬인 경우
                // For levels 0 to 3 the thresholds are -1, 1, 3 and 5. At level 0 any non-negative
                // point total passes; at level 2 a total of 3 passes and 2 fails.
                result = CurTotalSkillPoint >= ((2 * CurSkillLevel) - 1);
                break;
            case SkillLevelUpRestrictionType.FinalSkill:    // 패시브 스킬인 경우
                // For levels 0 to 3 the thresholds are 0, 4, 8 and 12. A level-1 final skill
                // therefore needs a total of at least 4 points: 4 passes and 3 fails.
                result = CurTotalSkillPoint >= (4 * CurSkillLevel);
                break;
        }

        // Both comparisons use >=, so meeting a threshold exactly is enough to allow the level-up.
        return result;
    }
}
