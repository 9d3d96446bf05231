/*
 * Defines a gem record and the mappings used to classify gems. DHGemBase holds a numeric code, a
 * Trade block with gold and gem prices and a client level requirement, and a DHStatusData. Create
 * builds a DHGemBase from a DHGemDefine.Type and a code. DHGemDefine converts between the Type
 * enum and its text names (ToType, ToString), and between Type and integer indices of DHStatusType
 * (StatusIndexToGemType, GemTypeToStatusIndex). Inputs that no case matches fall through to a
 * sentinel: Type.Invalid, an empty string or -1.
 */
using UnityEngine;

public class DHGemBase 
{
	public uint code = 0;
	
	/// <summary>
	/// Trade is a value type, so the trade field holds its own copy. Reading obj.trade into a local
	/// and editing it does not change obj; edit obj.trade's fields directly or assign the struct
	/// back.
	/// </summary>
	public struct Trade
	{
		public int price_Gold;
		public int price_Gem;
		
		/// <summary>
		/// Stored as an sbyte, so the required level can only range from -128 to 127.
		/// </summary>
		public sbyte requiredClientLevel;
	}	
	/// <summary>
	/// new Trade() starts both prices and the level at zero.
	/// </summary>
	public Trade trade = new Trade();
	
	public DHStatusData status = new DHStatusData();
	
	/// <summary>
	/// Leaves code at 0, and only derived classes can call it.
	/// </summary>
	protected DHGemBase() {}
	public DHGemBase(uint Code) { code = Code; }
	
	/// <summary>
	/// The Type argument does not change the result: the listed types and the default branch both
	/// build a plain DHGemBase with the given code, so Create never returns null. AttackSpeed,
	/// ExtraExperience, ExtraInPlayMoney, Invalid and Code all reach the default branch.
	/// </summary>
	public static DHGemBase Create( DHGemDefine.Type Type, uint Code )
	{
		DHGemBase Instance = null;
		switch ( Type )
		{
			case DHGemDefine.Type.Life:
			case DHGemDefine.Type.RegenerateLife:
			case DHGemDefine.Type.Magic:
			case DHGemDefine.Type.RegenerateMagic:
			case DHGemDefine.Type.Strength:
			case DHGemDefine.Type.Intelligence:
			case DHGemDefine.Type.Agility:
			case DHGemDefine.Type.Lucky:
			case DHGemDefine.Type.PhysicalDamage:
			case DHGemDefine.Type.PhysicalDefence:
			case DHGemDefine.Type.PhysicalPenetration:
			case DHGemDefine.Type.MagicalDamage:
			case DHGemDefine.Type.MagicalDefence:
			case DHGemDefine.Type.MagicalPenetration:
			case DHGemDefine.Type.MoveSpeed:
			case DHGemDefine.Type.CriticalStrike:
			case DHGemDefine.Type.Evasion:
			case DHGemDefine.Type.Concentration:
			case DHGemDefine.Type.Soul:
				Instance = new DHGemBase(Code);
				break;
			default:
				Instance = new DHGemBase(Code);
				break;
		}
		return Instance;
	}
}

public static class DHGemDefine
{
    /// <summary>
    /// TYPENAME_INVALID is matched by neither ToType nor ToString, so it has no effect on either
    /// conversion.
    /// </summary>
    public const string TYPENAME_INVALID = "InvalidGem";
    public const string TYPENAME_LIFE = "Life";
    public const string TYPENAME_REGENERATE_LIFE = "RegenerateLife";
    public const string TYPENAME_MAGIC = "Magic";
    public const string TYPENAME_REGENERATE_MAGIC = "RegenerateMagic";
    public const string TYPENAME_STRENGHTH = "Strength";
    public const string TYPENAME_INTELLIGENCE = "Intelligence";
    public const string TYPENAME_AGILITY = "Agility";
    public const string TYPENAME_LUCKY = "Lucky";
    public const string TYPENAME_PHYSICAL_DAMAGE = "PhysicalDamage";
    public const string TYPENAME_PHYSICAL_DEFENCE = "PhysicalDefence";
    public const string TYPENAME_PHYSICAL_PENETRATION = "PhysicalPenetration";
    public const string TYPENAME_MAGICAL_DAMAGE = "MagicalDamage";
    public const string TYPENAME_MAGICAL_DEFENCE = "MagicalDefence";
    public const string TYPENAME_MAGICAL_PENETRATION = "MagicalPenetration";
    public const string TYPENAME_ATTACK_SPEED = "AttackSpeed";
    public const string TYPENAME_MOVE_SPEED = "MoveSpeed";
    public const string TYPENAME_CRITICAL_STRIKE = "CriticalStrike";
    public const string TYPENAME_EVASION = "Evasion";
    public const string TYPENAME_CONCENTRATION = "Concentration";
	public const string TYPENAME_EXTRA_EXPERIENCE = "ExtraExperience";
    public const string TYPENAME_EXTRA_PLAYMONEY = "ExtraInPlayMoney";
	/// <summary>
	/// Soul's text name is "Extra", not "Soul". ToType("Extra") gives Type.Soul, and ToType("Soul")
	/// gives Type.Invalid.
	/// </summary>
	public const string TYPENAME_SOUL = "Extra";

    /// <summary>
    /// The values are Invalid = -1 and Code = 0, then Life = 1 through Soul = 22 in declaration
    /// order. Max aliases Soul, so a loop from Life to Max inclusive visits each named gem type.
    /// Inserting a member shifts the integer value of every member after it.
    /// </summary>
    public enum Type
    {
        Invalid = -1,
		/// <summary>
		/// Code has no text name and no status index: ToString returns an empty string for it, and
		/// GemTypeToStatusIndex returns -1.
		/// </summary>
		Code = 0,
        Life,
        RegenerateLife,
        Magic,
        RegenerateMagic,
        Strength,
        Intelligence,
        Agility,
        Lucky,
        PhysicalDamage,
        PhysicalDefence,
        PhysicalPenetration,
        MagicalDamage,
        MagicalDefence,
        MagicalPenetration,
		AttackSpeed,
        MoveSpeed,
        CriticalStrike,
        Evasion,
        Concentration,
		ExtraExperience,
        ExtraInPlayMoney,
		Soul,
        Max = Soul,
    };

    /// <summary>
    /// Trims surrounding whitespace, then matches the result case-sensitively against the TYPENAME
    /// constants. For example, "  Life " becomes "Life" and returns Type.Life, while "life" or an
    /// unknown name stays Type.Invalid. A null TypeName throws a NullReferenceException at the Trim
    /// call.
    /// </summary>
    public static DHGemDefine.Type ToType(string TypeName)
    {
        // Starts as Invalid, so any name without a case returns Invalid, including "InvalidGem".
        Type Value = Type.Invalid;
        
        switch( TypeName.Trim() )
        {
            case TYPENAME_LIFE                  :
                Value = Type.Life;
                break;
            case TYPENAME_REGENERATE_LIFE       :
                Value = Type.RegenerateLife;
                break;
            case TYPENAME_MAGIC              	:
                Value = Type.Magic;
                break;
            case TYPENAME_REGENERATE_MAGIC    	:
                Value = Type.RegenerateMagic;
                break;
            case TYPENAME_STRENGHTH                	:
                Value = Type.Strength;
                break;
            case TYPENAME_INTELLIGENCE        	:
                Value = Type.Intelligence;
                break;
            case TYPENAME_AGILITY                 	:
                Value = Type.Agility;
                break;
            case TYPENAME_LUCKY                   	:
                Value = Type.Lucky;
                break;
            case TYPENAME_PHYSICAL_DAMAGE      	:
                Value = Type.PhysicalDamage;
                break;
            case TYPENAME_PHYSICAL_DEFENCE     	:
                Value = Type.PhysicalDefence;
                break;
            case TYPENAME_PHYSICAL_PENETRATION 	:
                Value = Type.PhysicalPenetration;
                break;
            case TYPENAME_MAGICAL_DAMAGE			:
                Value = Type.MagicalDamage;
                break;
            case TYPENAME_MAGICAL_DEFENCE       :
                Value = Type.MagicalDefence;
                break;
            case TYPENAME_MAGICAL_PENETRATION   :
                Value = Type.MagicalPenetration;
                break;
            case TYPENAME_ATTACK_SPEED   		:
                Value = Type.AttackSpeed;
                break;
            case TYPENAME_MOVE_SPEED				:
                Value = Type.MoveSpeed;
                break;
            case TYPENAME_CRITICAL_STRIKE       :
                Value = Type.CriticalStrike;
                break;
            case TYPENAME_EVASION               	:
                Value = Type.Evasion;
                break;
            case TYPENAME_CONCENTRATION         :
                Value = Type.Concentration;
                break;
            case TYPENAME_EXTRA_EXPERIENCE		:
                Value = Type.ExtraExperience;
                break;
            case TYPENAME_EXTRA_PLAYMONEY		:
                Value = Type.ExtraInPlayMoney;
                break;
            case TYPENAME_SOUL					:
                Value = Type.Soul;
                break;
        }

        return Value;
    }

    /// <summary>
    /// The inverse of ToType for the named types, so Soul returns "Extra". Invalid, Code and any
    /// integer cast to Type outside the declared members return string.Empty.
    /// </summary>
    public static string ToString(Type TypeValue)
    {
        string Value = string.Empty;

        switch (TypeValue)
        {
            case Type.Life:
                Value = TYPENAME_LIFE;
                break;
            case Type.RegenerateLife:
                Value = TYPENAME_REGENERATE_LIFE;
                break;
            case Type.Magic:
                Value = TYPENAME_MAGIC;
                break;
            case Type.RegenerateMagic:
                Value = TYPENAME_REGENERATE_MAGIC;
                break;
            case Type.Strength:
                Value = TYPENAME_STRENGHTH;
                break;
            case Type.Intelligence:
                Value = TYPENAME_INTELLIGENCE;
                break;
            case Type.Agility:
                Value = TYPENAME_AGILITY;
                break;
            case Type.Lucky:
                Value = TYPENAME_LUCKY;
                break;
            case Type.PhysicalDamage:
                Value = TYPENAME_PHYSICAL_DAMAGE;
                break;
            case Type.PhysicalDefence:
                Value = TYPENAME_PHYSICAL_DEFENCE;
                break;
            case Type.PhysicalPenetration:
                Value = TYPENAME_PHYSICAL_PENETRATION;
                break;
            case Type.MagicalDamage:
                Value = TYPENAME_MAGICAL_DAMAGE;
                break;
            case Type.MagicalDefence:
                Value = TYPENAME_MAGICAL_DEFENCE;
                break;
            case Type.MagicalPenetration:
                Value = TYPENAME_MAGICAL_PENETRATION;
                break;
            case Type.AttackSpeed:
                Value = TYPENAME_ATTACK_SPEED;
                break;
            case Type.MoveSpeed:
                Value = TYPENAME_MOVE_SPEED;
                break;
            case Type.CriticalStrike:
                Value = TYPENAME_CRITICAL_STRIKE;
                break;
            case Type.Evasion:
                Value = TYPENAME_EVASION;
                break;
            case Type.Concentration:
                Value = TYPENAME_CONCENTRATION;
                break;
            case Type.ExtraExperience:
                Value = TYPENAME_EXTRA_EXPERIENCE;
                break;
            case Type.ExtraInPlayMoney:
                Value = TYPENAME_EXTRA_PLAYMONEY;
                break;
            case Type.Soul:
                Value = TYPENAME_SOUL;
                break;
        }
        return Value;
    }

    /// <summary>
    /// Takes an integer index into DHStatusType and returns the gem type paired with that status.
    /// BattleAbility and TScore have cases but leave the result at Type.Invalid, as does any
    /// unlisted index. AttackSpeed and Soul are never returned, because no status maps to them.
    /// </summary>
    public static Type StatusIndexToGemType(int StatusTypeIndex)
    {
        Type Value = Type.Invalid;

        switch (StatusTypeIndex)
        {
            // Each case label is a DHStatusType member cast to int, so the switch compares numeric
            // values; an int outside DHStatusType matches nothing.
            case (int)DHStatusType.MaxLife                 : 	Value = Type.Life; 						break;            
            case (int)DHStatusType.LifeRegeneration        :    Value = Type.RegenerateLife;			break;
			case (int)DHStatusType.MaxMagic                :  	Value = Type.Magic;						break;
			case (int)DHStatusType.MagicRegeneration       :    Value = Type.RegenerateMagic;			break;
			case (int)DHStatusType.Strength                :  	Value = Type.Strength;					break; 
			case (int)DHStatusType.Intelligence            :    Value = Type.Intelligence;				break;
			case (int)DHStatusType.Agility                 :    Value = Type.Agility;					break;
			case (int)DHStatusType.Luck                    :    Value = Type.Lucky;						break; 
			case (int)DHStatusType.PhysicalAttack          :    Value = Type.PhysicalDamage;			break;
			case (int)DHStatusType.PhysicalDefence         :    Value = Type.PhysicalDefence;			break;
			case (int)DHStatusType.IgnorePhysicalDefence   :    Value = Type.PhysicalPenetration;		break; 
			case (int)DHStatusType.MagicalAttack           :    Value = Type.MagicalDamage;				break;
			case (int)DHStatusType.MagicalDefence          :    Value = Type.MagicalDefence;			break;
			case (int)DHStatusType.IgnoreMagicalDefence    :    Value = Type.MagicalPenetration;		break; 
			case (int)DHStatusType.CriticalStroke          :    Value = Type.CriticalStrike;			break;
			case (int)DHStatusType.Dodge                   :    Value = Type.Evasion; 					break;
			case (int)DHStatusType.MoveSpeed               :    Value = Type.MoveSpeed; 				break; 
			case (int)DHStatusType.BattleAbility           :    										break; 
			case (int)DHStatusType.Focus                   :    Value = Type.Concentration; 			break;
			case (int)DHStatusType.TScore                  :    										break; 
			case (int)DHStatusType.ExpPoint                :    Value = Type.ExtraExperience; 			break; 
			case (int)DHStatusType.Gold                    :    Value = Type.ExtraInPlayMoney; 		break;
        }
        return Value;
    }

    /// <summary>
    /// The reverse of StatusIndexToGemType. Each of the 20 types listed here maps to a status index
    /// that StatusIndexToGemType maps back to the same type, e.g. Evasion -&gt; Dodge -&gt;
    /// Evasion. Invalid, Code, AttackSpeed and Soul return -1, so check for a negative result
    /// before using it as an index.
    /// </summary>
    public static int GemTypeToStatusIndex(Type GemType)
    {
        int Value = -1;

        switch (GemType)
        {
			case Type.Life						:		Value = (int)DHStatusType.MaxLife;				break;
		    case Type.RegenerateLife			:		Value = (int)DHStatusType.LifeRegeneration;		break;
			case Type.Magic						:		Value = (int)DHStatusType.MaxMagic;				break;
			case Type.RegenerateMagic			:		Value = (int)DHStatusType.MagicRegeneration;	break;
			case Type.Strength					:		Value = (int)DHStatusType.Strength;				break; 
			case Type.Intelligence				:		Value = (int)DHStatusType.Intelligence;			break;
			case Type.Agility					:		Value = (int)DHStatusType.Agility;				break;
			case Type.Lucky						:		Value = (int)DHStatusType.Luck;					break; 
			case Type.PhysicalDamage			:		Value = (int)DHStatusType.PhysicalAttack;		break;
			case Type.PhysicalDefence			:		Value = (int)DHStatusType.PhysicalDefence;		break;
			case Type.PhysicalPenetration		:		Value = (int)DHStatusType.IgnorePhysicalDefence;break; 
			case Type.MagicalDamage				:		Value = (int)DHStatusType.MagicalAttack;		break;
			case Type.MagicalDefence			:		Value = (int)DHStatusType.MagicalDefence;		break;
			case Type.MagicalPenetration		:		Value = (int)DHStatusType.IgnoreMagicalDefence;	break; 
			case Type.CriticalStrike			:		Value = (int)DHStatusType.CriticalStroke;		break;
			case Type.Evasion					:		Value = (int)DHStatusType.Dodge; 				break;
			case Type.MoveSpeed					:		Value = (int)DHStatusType.MoveSpeed; 			break; 
			case Type.Concentration				:		Value = (int)DHStatusType.Focus; 				break;
			case Type.ExtraExperience			:		Value = (int)DHStatusType.ExpPoint; 			break; 
			case Type.ExtraInPlayMoney			:		Value = (int)DHStatusType.Gold;					break;
        }

        return Value;
    }
}
