/// <summary>
/// Holds the stat values that every skill kind shares and turns a skill identifier into a new
/// object of the subclass that matches it. The class is abstract and its constructor is protected,
/// so outside code gets instances through the static Create factory. Create builds a fresh object
/// on every call, so two callers never share one instance. Any identifier without a case gives
/// null. This class never writes the stat fields, so they keep C# default values unless a subclass
/// or a caller sets them.
/// </summary>
public abstract class DHSkillStatusBase {

	/// <summary>
	/// sbyte limits the level to the range -128 to 127, so a value above 127 cannot be stored here
	/// without a wider type.
	/// </summary>
	public sbyte    level;
    /// <summary>
    /// Uses the same sbyte range as level, so the two can be compared directly without any
    /// conversion.
    /// </summary>
    public sbyte    requiredUnitLevel;
	/// <summary>
	/// Float stat that starts at 0 like the fields below it, because no code in this class assigns
	/// it.
	/// </summary>
	public float    duration;
	/// <summary>
	/// The only integer stat besides the two sbyte levels, so a magic point cost has no fractional
	/// part.
	/// </summary>
	public int      cost_MagicPoint;
	public float    range;
	public float    cooldownTime;
    /// <summary>
    /// Price field stored as a float rather than an integer, so fractional prices are allowed.
    /// </summary>
    public float    scrollPrice;
    /// <summary>
    /// Kept as a separate value next to scrollPrice, and this class never chooses between the two
    /// prices.
    /// </summary>
    public float    eventScrollPrice;
	
	/// <summary>
	/// Together with the abstract modifier, this means only derived classes can construct an
	/// instance, which routes normal creation through Create.
	/// </summary>
	protected DHSkillStatusBase () { }

	/// <summary>
	/// Each matching identifier maps to exactly one concrete subclass, created with a fresh new
	/// call. For example, Archer_Hide gives a new DHSkillStatus_Archer_Hide, and two calls with it
	/// give two distinct objects, so changing one does not affect the other. An identifier with no
	/// case returns null, so callers must check the result before reading its fields.
	/// </summary>
	public static DHSkillStatusBase Create (DHSkillScriptDefine.Identifier SkillIdentifier) {
		
		// This null is what comes back when no case matches, because the switch has no default
		// branch to replace it.
		DHSkillStatusBase NewSkillStatus = null;
		
		// Each case assigns one subclass and then breaks, so the order of the cases has no effect.
		// A new identifier needs its own case added here, or Create quietly returns null for it.
		switch (SkillIdentifier) {
		case DHSkillScriptDefine.Identifier.Normal_Attack_Melee:		NewSkillStatus = new DHSkillStatus_NormalAttack_Melee();		break;
		case DHSkillScriptDefine.Identifier.Normal_Attack_Ranged:		NewSkillStatus = new DHSkillStatus_NormalAttack_Ranged();		break;
        case DHSkillScriptDefine.Identifier.Worrior_HowlOfRage:         NewSkillStatus = new DHSkillStatus_Worrior_HowlOfRage();        break;
        case DHSkillScriptDefine.Identifier.Worrior_Ensnare:            NewSkillStatus = new DHSkillStatus_Worrior_Ensnare();           break;
        case DHSkillScriptDefine.Identifier.Worrior_Charge:             NewSkillStatus = new DHSkillStatus_Worrior_Charge();            break;
        case DHSkillScriptDefine.Identifier.Worrior_SunRay:             NewSkillStatus = new DHSkillStatus_Worrior_SunRay();            break;
        case DHSkillScriptDefine.Identifier.Archer_Snipe:               NewSkillStatus = new DHSkillStatus_Archer_Snipe();              break;
        case DHSkillScriptDefine.Identifier.Archer_IceArrow:            NewSkillStatus = new DHSkillStatus_Archer_IceArrow();           break;
		case DHSkillScriptDefine.Identifier.Archer_Hide:				NewSkillStatus = new DHSkillStatus_Archer_Hide();				break;
		case DHSkillScriptDefine.Identifier.Archer_MultipleShot:		NewSkillStatus = new DHSkillStatus_Archer_MultipleShot();		break;
        case DHSkillScriptDefine.Identifier.Magician_ThunderBolt:       NewSkillStatus = new DHSkillStatus_Magician_ThunderBolt();      break;
        case DHSkillScriptDefine.Identifier.Magician_FireBolt:          NewSkillStatus = new DHSkillStatus_Magician_FireBolt();         break;
        case DHSkillScriptDefine.Identifier.Magician_Blink:             NewSkillStatus = new DHSkillStatus_Magician_Blink();            break;
        case DHSkillScriptDefine.Identifier.Magician_Meteo:             NewSkillStatus = new DHSkillStatus_Magician_Meteo();            break;
		case DHSkillScriptDefine.Identifier.Berserker_ChopsOfNoMercy:	NewSkillStatus = new DHSkillStatus_Berserker_ChopsOfNoMercy();	break;
		case DHSkillScriptDefine.Identifier.Berserker_Stomp:			NewSkillStatus = new DHSkillStatus_Berserker_Stomp();			break;
		case DHSkillScriptDefine.Identifier.Berserker_StoneSkin:		NewSkillStatus = new DHSkillStatus_Berserker_StoneSkin();		break;
		case DHSkillScriptDefine.Identifier.Berserker_Desolate:			NewSkillStatus = new DHSkillStatus_Berserker_Desolate();		break;
		case DHSkillScriptDefine.Identifier.Minotour_KickOfRage:		NewSkillStatus = new DHSkillStatus_Minotour_KickOfRage();		break;
		case DHSkillScriptDefine.Identifier.Minotour_Headbutt:			NewSkillStatus = new DHSkillStatus_Minotour_Headbutt();			break;
		case DHSkillScriptDefine.Identifier.Minotour_StrengthMental:	NewSkillStatus = new DHSkillStatus_Minotour_StrengthMental();	break;
		case DHSkillScriptDefine.Identifier.Minotour_ExhaustRage:		NewSkillStatus = new DHSkillStatus_Minotour_ExhaustRage();		break;
		case DHSkillScriptDefine.Identifier.SpringDoll_Cyclone:			NewSkillStatus = new DHSkillStatus_SpringDoll_Cyclone();		break;
		case DHSkillScriptDefine.Identifier.SpringDoll_FireArrow:		NewSkillStatus = new DHSkillStatus_SpringDoll_FireArrow();		break;
		case DHSkillScriptDefine.Identifier.SpringDoll_EnegyPulse:		NewSkillStatus = new DHSkillStatus_SpringDoll_EnegyPulse();		break;
		case DHSkillScriptDefine.Identifier.SpringDoll_SpinPunch:		NewSkillStatus = new DHSkillStatus_SpringDoll_SpinPunch();		break;
		case DHSkillScriptDefine.Identifier.SpringDoll_EnhancedArrow:	NewSkillStatus = new DHSkillStatus_SpringDoll_EnhancedArrow();	break;
		case DHSkillScriptDefine.Identifier.Hunter_RifleWhip:			NewSkillStatus = new DHSkillStatus_Hunter_RifleWhip();			break;
		case DHSkillScriptDefine.Identifier.Hunter_RapidShoot:			NewSkillStatus = new DHSkillStatus_Hunter_RapidShoot();			break;
		case DHSkillScriptDefine.Identifier.Hunter_ThrowGrenade:		NewSkillStatus = new DHSkillStatus_Hunter_ThrowGrenade();		break;
		case DHSkillScriptDefine.Identifier.Hunter_AccurateShot:		NewSkillStatus = new DHSkillStatus_Hunter_AccurateShot();		break;
		case DHSkillScriptDefine.Identifier.BatGorilla_Roar:			NewSkillStatus = new DHSkillStatus_BatGorilla_Roar();			break;
		case DHSkillScriptDefine.Identifier.BatGorilla_Stomp:			NewSkillStatus = new DHSkillStatus_BatGorilla_Stomp();			break;
		case DHSkillScriptDefine.Identifier.BatGorilla_StealBase:		NewSkillStatus = new DHSkillStatus_BatGorilla_StealBase();	    break;
        case DHSkillScriptDefine.Identifier.BatGorilla_HomeRun:         NewSkillStatus = new DHSkillStatus_BatGorilla_HomeRun();        break;
        case DHSkillScriptDefine.Identifier.DevilSummoner_GushFlare:	NewSkillStatus = new DHSkillStatus_DevilSummoner_GushFlare();	break;
        case DHSkillScriptDefine.Identifier.DevilSummoner_LavaField:	NewSkillStatus = new DHSkillStatus_DevilSummoner_LavaField();	break;
        case DHSkillScriptDefine.Identifier.DevilSummoner_FlareCurtain:	NewSkillStatus = new DHSkillStatus_DevilSummoner_FlareCurtain();break;
        case DHSkillScriptDefine.Identifier.DevilSummoner_FlareSpout:	NewSkillStatus = new DHSkillStatus_DevilSummoner_FlareSpout();	break;
                
		// This group of cases follows the same one-line pattern as those above it. The blank line
		// only separates groups and has no effect on the switch.
		case DHSkillScriptDefine.Identifier.IllusionMagician_ThrowRose:			NewSkillStatus = new DHSkillStatus_IllusionMagician_ThrowRose();	break;
		case DHSkillScriptDefine.Identifier.IllusionMagician_SwapPlace:			NewSkillStatus = new DHSkillStatus_IllusionMagician_SwapPlace();	break;
		case DHSkillScriptDefine.Identifier.IllusionMagician_BlockSight:		NewSkillStatus = new DHSkillStatus_IllusionMagician_BlockSight();	break;
		case DHSkillScriptDefine.Identifier.IllusionMagician_SeparateMagic:		NewSkillStatus = new DHSkillStatus_IllusionMagician_SeparateMagic();break;
		case DHSkillScriptDefine.Identifier.Bella_Whip:							NewSkillStatus = new DHSkillStatus_Bella_Whip();					break;
        case DHSkillScriptDefine.Identifier.Bella_Pull:							NewSkillStatus = new DHSkillStatus_Bella_Pull();					break;
        case DHSkillScriptDefine.Identifier.Bella_Wheel:						NewSkillStatus = new DHSkillStatus_Bella_Wheel();					break;
        case DHSkillScriptDefine.Identifier.Bella_SwordBreak:					NewSkillStatus = new DHSkillStatus_Bella_SwordBreak();					break;
        case DHSkillScriptDefine.Identifier.Lucal_ThrowKnife:					NewSkillStatus = new DHSkillStatus_Lucal_ThrowKnife();					break;
        case DHSkillScriptDefine.Identifier.Lucal_Smoke:						NewSkillStatus = new DHSkillStatus_Lucal_Smoke();					break;
        case DHSkillScriptDefine.Identifier.Lucal_Hide:							NewSkillStatus = new DHSkillStatus_Lucal_Hide();					break;
        case DHSkillScriptDefine.Identifier.Lucal_FatalAttack:					NewSkillStatus = new DHSkillStatus_Lucal_FatalAttack();					break;
                
		// Scroll Series -----------------------------------------------
		case DHSkillScriptDefine.Identifier.Scroll_Regeneration:				NewSkillStatus = new DHSkillStatus_Scroll_Regeneration();			break;
		// Scroll skills come from the same factory and receive the same base fields as the unit
		// skills, including scrollPrice and eventScrollPrice.
		case DHSkillScriptDefine.Identifier.Scroll_RecoverCoolDown:				NewSkillStatus = new DHSkillStatus_Scroll_RecoverCoolDown();		break;
		case DHSkillScriptDefine.Identifier.Scroll_Heal:				        NewSkillStatus = new DHSkillStatus_Scroll_Heal();                   break;
		case DHSkillScriptDefine.Identifier.Scroll_MPcharge:				    NewSkillStatus = new DHSkillStatus_Scroll_MPcharge();				break;
		case DHSkillScriptDefine.Identifier.Scroll_Blink:				        NewSkillStatus = new DHSkillStatus_Scroll_Blink();                  break;
		case DHSkillScriptDefine.Identifier.Scroll_Dodge:				        NewSkillStatus = new DHSkillStatus_Scroll_Dodge();		            break;
		case DHSkillScriptDefine.Identifier.Scroll_RemoveBuff:				    NewSkillStatus = new DHSkillStatus_Scroll_RemoveBuff();		        break;
		case DHSkillScriptDefine.Identifier.Scroll_Paralyze:				    NewSkillStatus = new DHSkillStatus_Scroll_Paralyze();		        break;
		//---------------------------------------------------------------
		}

		// The result is either a new subclass instance or null. Nothing is cached, so repeated
		// lookups allocate again each time.
		return NewSkillStatus;
	}
}

// 기본 참조용 클래스 단순근접
public sealed class DHSkillStatus_NormalAttack_Melee : DHSkillStatusBase {

}
// 기본 참조용 클래스 단순원거리
public sealed class DHSkillStatus_NormalAttack_Ranged : DHSkillStatusBase {
    
}
