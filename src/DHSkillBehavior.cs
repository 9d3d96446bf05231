
/// <summary>
/// Declares one sealed subclass of DHSkillStatusBase per skill, and each one only adds public
/// fields that hold that skill's numbers. No class here has a method, constructor or field
/// initializer, so every field starts at 0 or 0f until code outside these classes assigns it.
/// Because each class is sealed, a skill's data cannot be extended by further subclassing; new
/// values go into these classes directly. Many classes repeat four int fields suffixed _1 and _2
/// for physical and magical values, while other classes hold single float values, so a field's type
/// depends on the class that declares it.
/// </summary>
public sealed class DHSkillStatus_Archer_Snipe : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
}

/// <summary>
/// Holds only speed, duration and ratio fields as floats and has no damage fields, unlike the Snipe
/// and MultipleShot classes declared next to it.
/// </summary>
public sealed class DHSkillStatus_Archer_IceArrow : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public float constant_CalculateDuration;
    public float reduceTargetMoveSpeedRatio;
}

public sealed class DHSkillStatus_Archer_Hide : DHSkillStatusBase
{
    public float moveSpeedOnAffect;
    public float constant_CalculateDuration;
}

public sealed class DHSkillStatus_Archer_MultipleShot : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    /// <summary>
    /// These four fields are int, so a float value can only be stored in them through an explicit
    /// cast, which drops the fraction; for example, (int)12.7f stores 12.
    /// </summary>
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
}

public sealed class DHSkillStatus_BatGorilla_Roar : DHSkillStatusBase
{
    public float buffEffectRange;
    public float buffDuration;
    /// <summary>
    /// Both rates are plain floats with no range enforced here, so a negative or zero value is
    /// stored as given.
    /// </summary>
    public float defIncRate;
    public float strToDefIncRate;
}

public sealed class DHSkillStatus_BatGorilla_Stomp : DHSkillStatusBase
{
    public float damageEffectRange;
    /// <summary>
    /// Unlike the int constant_ damage pairs in most classes, this damage is a single float.
    /// </summary>
    public float damage;
    public float strToDmgIncRate;
    public float knockBackRange;
    public float knockBackSpeed;
}

public sealed class DHSkillStatus_BatGorilla_StealBase : DHSkillStatusBase
{
    /// <summary>
    /// The going values are independent floats, and nothing in this class ties the distance to the
    /// speed or radius.
    /// </summary>
    public float goingDist;
    public float goingSpeed;
    public float goingDamageRadius;
    public float goingDamage;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_BatGorilla_HomeRun : DHSkillStatusBase
{
    /// <summary>
    /// Holds two separate damage and ratio pairs, one for the hit and one for the wall, so each can
    /// be set without touching the other.
    /// </summary>
    public float hitDelay;
    public float flyDist;
    public float flySpeed;
    public float hitDamage;
    public float hitStrToDmgIncRate;
    public float wallDamage;
    public float wallStrToDmgIncRate;
}
public sealed class DHSkillStatus_Bella_Whip : DHSkillStatusBase
{
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    /// <summary>
    /// Besides the four int damage constants, this class adds float ratio, vampiric and slow
    /// fields; the types differ, so mixed arithmetic on them promotes the ints to float.
    /// </summary>
    public float strToDamageRatio;
    public float vampiric;
    public float slowRate;
    public float slowDuration;
}

public sealed class DHSkillStatus_Bella_Pull : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    /// <summary>
    /// A pair of float durations that follows the same _1/_2 suffix scheme as the int damage
    /// constants above it.
    /// </summary>
    public float constant_CalculateDuration_1;
    public float constant_CalculateDuration_2;
    public float radiusOfAffect;
    public float pullRange;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_Bella_Wheel : DHSkillStatusBase
{
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float radiusOfAffect;
    public float strToDamageRatio;
    public float vampiric;
}

public sealed class DHSkillStatus_Bella_SwordBreak : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float constant_CalculateDuration_1;
    public float constant_CalculateDuration_2;
    public float radiusOfAffect;
    public float strToDamageRatio;
    /// <summary>
    /// Same layout as Bella_Pull except that pullRange is replaced by bleeding_Life.
    /// </summary>
    public float bleeding_Life;
}

public sealed class DHSkillStatus_Berserker_ChopsOfNoMercy : DHSkillStatusBase
{
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_Berserker_Stomp : DHSkillStatusBase
{
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float constant_CalculateDuration_1;
    public float constant_CalculateDuration_2;
    public float radiusOfAffect;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_Berserker_StoneSkin : DHSkillStatusBase
{
    /// <summary>
    /// Holds two floats, one speed and one duration, and no damage fields.
    /// </summary>
    public float moveSpeedOnAffect;
    public float constant_ReduceDuration;
}

public sealed class DHSkillStatus_Berserker_Desolate : DHSkillStatusBase
{
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float radiusOfAffect;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_DevilSummoner_GushFlare : DHSkillStatusBase
{
    /// <summary>
    /// The three levels are spelled out as separate timing, range and radius fields rather than a
    /// collection, so adding a fourth level means adding three more fields here.
    /// </summary>
    public float magicalDamage;
    public float levelOneTiming;
    public float levelOneRange;
    public float levelOneRadius;
    public float levelTwoTiming;
    public float levelTwoRange;
    public float levelTwoRadius;
    public float levelThreeTiming;
    public float levelThreeRange;
    public float levelThreeRadius;
    public float magToDamageRatio;
}

public sealed class DHSkillStatus_DevilSummoner_LavaField : DHSkillStatusBase
{
    public float effectRadius;
    public float slowRate;
    public float magicalDamage;
    public float totalEffectDuration;
    public float effectRate;
    public float intToDamageRatio;
}

/// <summary>
/// Holds only two floats, wallLength and wallDuration.
/// </summary>
public sealed class DHSkillStatus_DevilSummoner_FlareCurtain : DHSkillStatusBase
{
    public float wallLength;
    public float wallDuration;
}

public sealed class DHSkillStatus_DevilSummoner_FlareSpout : DHSkillStatusBase
{
    public float magicalDamage;
    public float damageArea;
    public float stunTime;
    public float upSpeed;
    public float intToDmgIncRate;
}

public sealed class DHSkillStatus_Hunter_RifleWhip : DHSkillStatusBase
{
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    /// <summary>
    /// stunDuration is a float, while the damage constants above it are ints.
    /// </summary>
    public float stunDuration;
    public float strToDamageRatio;
}
      
/// <summary>
/// Adds a single float to the base class.
/// </summary>
public sealed class DHSkillStatus_Hunter_RapidShoot : DHSkillStatusBase
{
   public float increaseAttackSpeedRate;
}
    
public sealed class DHSkillStatus_Hunter_ThrowGrenade : DHSkillStatusBase
{
   public float grenadeSpeed;
   /// <summary>
   /// Grenade damage is held as two floats rather than the int _1/_2 pairs that Hunter_RifleWhip
   /// and Hunter_AccurateShot use.
   /// </summary>
   public float grenadePhysicalDamage;
   public float grenadeMagicalDamage;
   public float grenadeExplosionRad;
   public float strToDamageRatio; 
   public float slowDuration;
   public float slowRate;
}
      
public sealed class DHSkillStatus_Hunter_AccurateShot : DHSkillStatusBase
{
	public float projectileMoveSpeed;
	public int constant_PhysicalDamage_1;
	public int constant_PhysicalDamage_2;
	public int constant_MagicalDamage_1;
	public int constant_MagicalDamage_2;
	public float strToDamageRatio;
	/// <summary>
	/// limitRangeFire is a plain float with no bounds checked in this class.
	/// </summary>
	public float limitRangeFire;
}

public sealed class DHSkillStatus_IllusionMagician_ThrowRose : DHSkillStatusBase
{
    /// <summary>
    /// angle is stored as a bare float, and its unit is not fixed by anything in this class.
    /// </summary>
    public float angle;
    public float magicalDamage;
    public float intToDmgIncRate;
}

public sealed class DHSkillStatus_IllusionMagician_BlockSight : DHSkillStatusBase
{
    public float effectRadius;
    public float magicalDamage;
    public float totalEffectDuration;
    public float intToDmgIncRate;
}

/// <summary>
/// Has the same six fields in the same order as DevilSummoner_LavaField, except that the last is
/// named intToDmgIncRate instead of intToDamageRatio, so code that matches fields by name sees them
/// as different.
/// </summary>
public sealed class DHSkillStatus_IllusionMagician_SwapPlace : DHSkillStatusBase
{
    public float effectRadius;
    public float slowRate;
    public float magicalDamage;
    public float totalEffectDuration;
    public float effectRate;
    public float intToDmgIncRate;
}

public sealed class DHSkillStatus_IllusionMagician_SeparateMagic : DHSkillStatusBase
{
    public float magicalDamage;
    public float stunTime;
    public float mpReduceRate;
    public float intToDmgIncRate;
}

public sealed class DHSkillStatus_Lucal_ThrowKnife : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    /// <summary>
    /// Here PhysicalDamage is one int with no _1/_2 pair and no magical counterpart.
    /// </summary>
    public int PhysicalDamage;
    public float Duration;
    public float radiusOfAffect;
    public float strToDamageRatio;
    public float bleeding_Life;
    public float bleeding_Time;
    public float addAttackRate;
    public float addSpeedRate;
}

/// <summary>
/// Holds both a totalEffectDuration and a duration field, and this class does not relate the two.
/// </summary>
public sealed class DHSkillStatus_Lucal_Smoke : DHSkillStatusBase
{
    public float effectRadius;
    public float slowRate;
    public float totalEffectDuration;
    public float effectRate;
    public float duration;
    public float effectRange;       
    public float buffAttackSpeedRate;       
    public float buffMoveSpeedRate;       
    public float buffFleeRate;
}

public sealed class DHSkillStatus_Lucal_Hide : DHSkillStatusBase
{
    public float increaseMoveSpeedRate;
    public float increaseNormalAttackRate;
}

/// <summary>
/// physicalDamage is a float here, whereas the int constant_PhysicalDamage pairs hold physical
/// damage in most other classes.
/// </summary>
public sealed class DHSkillStatus_Lucal_FatalAttack : DHSkillStatusBase
{
    public float physicalDamage;
    public float intToDmgIncRate;
    public float reduceCoolTime;
    public float criticalRate;
}

public sealed class DHSkillStatus_Magician_ThunderBolt : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float radiusOfAffect;
    public float intToDamageRatio;
}

/// <summary>
/// Declares the same fields, in the same order, as Magician_ThunderBolt; only the type tells the
/// two apart.
/// </summary>
public sealed class DHSkillStatus_Magician_FireBolt : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float radiusOfAffect;
    public float intToDamageRatio;
}

/// <summary>
/// Adds blinkDist to the two fields that Archer_Hide also declares.
/// </summary>
public sealed class DHSkillStatus_Magician_Blink : DHSkillStatusBase
{
    public float moveSpeedOnAffect;
    public float constant_CalculateDuration;
    public float blinkDist;
}

public sealed class DHSkillStatus_Magician_Meteo : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float intToDamageRatio;
}

public sealed class DHSkillStatus_Minotour_KickOfRage : DHSkillStatusBase
{
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float radiusOfAffect;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_Minotour_Headbutt : DHSkillStatusBase
{
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float constant_CalculateDuration_1;
    public float constant_CalculateDuration_2;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_Minotour_StrengthMental : DHSkillStatusBase
{
    public float restoreLifeRatio;
    public float radiusOfAffect;
}

public sealed class DHSkillStatus_Minotour_ExhaustRage : DHSkillStatusBase
{
    /// <summary>
    /// constant_PhysicalDamage and constant_MagicalDamage are floats in this class but ints in
    /// SpringDoll_SpinPunch and Worrior_HowlOfRage, so the same name does not imply the same type.
    /// </summary>
    public float constant_PhysicalDamage;
    public float constant_MagicalDamage;
    public float constant_CalculateDuration;
    public float radiusOfAffect;
    public float strToDamageRatio;
}

/// <summary>
/// Adds no fields; only the type distinguishes it from DHSkillStatusBase.
/// </summary>
public sealed class DHSkillStatus_Scroll_Regeneration : DHSkillStatusBase
{
}

public sealed class DHSkillStatus_Scroll_RecoverCoolDown : DHSkillStatusBase
{
}

/// <summary>
/// rate is this class's only field and defaults to 0f when unassigned.
/// </summary>
public sealed class DHSkillStatus_Scroll_Heal : DHSkillStatusBase
{
    public float rate;
}

public sealed class DHSkillStatus_Scroll_MPcharge : DHSkillStatusBase
{
    public float rate;
}

/// <summary>
/// Adds no fields, so a Scroll_Blink instance carries only what DHSkillStatusBase declares, unlike
/// Magician_Blink, which adds blinkDist.
/// </summary>
public sealed class DHSkillStatus_Scroll_Blink : DHSkillStatusBase
{
}

public sealed class DHSkillStatus_Scroll_Dodge : DHSkillStatusBase
{
}

public sealed class DHSkillStatus_Scroll_RemoveBuff : DHSkillStatusBase
{
}

public sealed class DHSkillStatus_Scroll_Paralyze : DHSkillStatusBase
{
}

public sealed class DHSkillStatus_SpringDoll_Cyclone : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float constant_CalculateDuration_1;
    public float constant_CalculateDuration_2;
    public float radiusOfAffect;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_SpringDoll_FireArrow : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float strToDamageRatio;
}

/// <summary>
/// Has the same fields as SpringDoll_Cyclone except that moveSpeedOnAffect takes the place of
/// projectileMoveSpeed.
/// </summary>
public sealed class DHSkillStatus_SpringDoll_EnegyPulse : DHSkillStatusBase
{
    public float moveSpeedOnAffect;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
    public float constant_CalculateDuration_1;
    public float constant_CalculateDuration_2;
    public float radiusOfAffect;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_SpringDoll_SpinPunch : DHSkillStatusBase
{
    /// <summary>
    /// Each damage value is a single int with no _1/_2 pair.
    /// </summary>
    public int constant_PhysicalDamage;
    public int constant_MagicalDamage;
    public float radiusOfAffect;
}

public sealed class DHSkillStatus_SpringDoll_EnhancedArrow : DHSkillStatusBase
{
    public int constant_PhysicalDamage;
    public int constant_MagicalDamage;
    /// <summary>
    /// buffDuration is a float, and the two damage constants above it are ints.
    /// </summary>
    public float buffDuration;
    public float strToDamageRatio;
}

public sealed class DHSkillStatus_Worrior_HowlOfRage : DHSkillStatusBase
{
    public int constant_PhysicalDamage;
    public int constant_MagicalDamage;
    public float constant_CalculateDuration;
}

public sealed class DHSkillStatus_Worrior_Ensnare : DHSkillStatusBase
{
    /// <summary>
    /// Holds only two floats, a projectile speed and a duration, with no damage fields.
    /// </summary>
    public float projectileMoveSpeed;
    public float constant_CalculateDuration;
}

public sealed class DHSkillStatus_Worrior_Charge : DHSkillStatusBase
{
    /// <summary>
    /// Has the same four int damage constants as Archer_Snipe, with chargeSpeed taking the place of
    /// projectileMoveSpeed.
    /// </summary>
    public float chargeSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
}

/// <summary>
/// Has exactly the same five fields as Archer_Snipe, so only the type distinguishes the two.
/// </summary>
public sealed class DHSkillStatus_Worrior_SunRay : DHSkillStatusBase
{
    public float projectileMoveSpeed;
    public int constant_PhysicalDamage_1;
    public int constant_PhysicalDamage_2;
    public int constant_MagicalDamage_1;
    public int constant_MagicalDamage_2;
}
