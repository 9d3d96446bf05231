using System;
using System.Globalization;
using System.Text;
using System.Xml;

/// <summary>
/// A block of status values (a hero level's stats, an item's or gem's bonus, a sum of them): for each status
/// (DHStatusType, plus the sense-enemy range) an ability value, a constant and a percent.
/// </summary>
public class DHStatusData : ICloneable
{
	#region Value types
	// The kind of a value (column of the design tables); DHTypeConverter.ToStatusDataValue gives it.
	public const int VALUETYPE_INVALID	= -1;
	public const int VALUETYPE_ABILITY	= 0;
	public const int VALUETYPE_CONSTANT	= 1;
	public const int VALUETYPE_PERCENT	= 2;
	const int VALUETYPE_COUNT			= 3;
	#endregion

	// Statuses without a DHStatusType name follow the named ones.
	const int STATUS_SENSE_ENEMY_RANGE	= (int)DHStatusType.AttackRange + 1;
	const int STATUS_COUNT				= STATUS_SENSE_ENEMY_RANGE + 1;

	static readonly string[] contStatusName =
	{
		"Life",					// MaxLife
		"Life Regeneration",	// LifeRegeneration
		"Magic",				// MaxMagic
		"Magic Regeneration",	// MagicRegeneration
		"Strength",
		"Intelligence",
		"Agility",
		"Luck",
		"Physical Damage",		// PhysicalAttack
		"Physical Defence",
		"Physical Penetration",	// IgnorePhysicalDefence
		"Magical Damage",		// MagicalAttack
		"Magical Defence",
		"Magical Penetration",	// IgnoreMagicalDefence
		"Critical Strike",		// CriticalStroke
		"Evasion",				// Dodge
		"Move Speed",
		"Battle Ability",
		"Concentration",		// Focus
		"T-Score",
		"Extra Experience",		// ExpPoint
		"Extra Gold",			// Gold
		"Attack Speed",			// AttackSpeedRate
		"Attack Range",
		"Sense Enemy Range",
	};

	// [value type, status]
	float[,] values = new float[VALUETYPE_COUNT, STATUS_COUNT];

	public DHStatusData() {}

	#region Names and display
	/// <summary>
	/// The display name of a status (index of DHStatusType); empty for an unknown index.
	/// </summary>
	public static string TempConvertStatusName(int StatusIndex)
	{
		if (StatusIndex < 0 || StatusIndex >= contStatusName.Length)
			return string.Empty;
		return contStatusName[StatusIndex];
	}

	/// <summary>
	/// Formats a unit's current value of a status for the HUD: rates (critical strike, evasion, attack speed,
	/// cooldown) as a percent, regenerations, move speed and attack range with one decimal, the rest as a whole number.
	/// </summary>
	public static string GetStringForGUI(int StatusIndex, float Value)
	{
		switch ((DHStatusType)StatusIndex)
		{
		case DHStatusType.CriticalStroke:
		case DHStatusType.Dodge:
		case DHStatusType.AttackSpeedRate:
		case DHStatusType.Focus:
			return (Value * 100f).ToString("0.#", CultureInfo.InvariantCulture) + "%";

		case DHStatusType.LifeRegeneration:
		case DHStatusType.MagicRegeneration:
		case DHStatusType.MoveSpeed:
		case DHStatusType.AttackRange:
			return Value.ToString("0.0", CultureInfo.InvariantCulture);
		}
		return Math.Round(Value).ToString("0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Formats this block's bonus to a status for an item or gem description: its non-zero parts (ability, constant,
	/// percent with "%"), the first without its sign (the caller writes it), the others with theirs.
	/// </summary>
	public string GetStringForGUI(int StatusIndex)
	{
		StringBuilder builder = new StringBuilder();
		for (int valueType = 0; valueType < VALUETYPE_COUNT; ++valueType)
		{
			float value = GetValue(valueType, StatusIndex);
			if (DHUtility.EqualEpsilon(value, 0f))
				continue;

			if (0 == builder.Length)
				builder.Append(Math.Abs(value).ToString("0.##", CultureInfo.InvariantCulture));
			else
				builder.Append(value < 0f ? " -" : " +").Append(Math.Abs(value).ToString("0.##", CultureInfo.InvariantCulture));

			if (VALUETYPE_PERCENT == valueType)
				builder.Append("%");
		}
		return builder.ToString();
	}

	/// <summary>
	/// The sum of a status's ability, constant and percent values: 0 when the block does not touch the status.
	/// </summary>
	public float GetStatusReal(int StatusIndex)
	{
		float sum = 0f;
		for (int valueType = 0; valueType < VALUETYPE_COUNT; ++valueType)
			sum += GetValue(valueType, StatusIndex);
		return sum;
	}
	#endregion

	#region Setters (design tables)
	public void SetLife(int ValueType, string Value)					{ SetValue(ValueType, (int)DHStatusType.MaxLife, Value); }
	public void SetRegenerateLife(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.LifeRegeneration, Value); }
	public void SetMagic(int ValueType, string Value)					{ SetValue(ValueType, (int)DHStatusType.MaxMagic, Value); }
	public void SetRegenerateMagic(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.MagicRegeneration, Value); }
	public void SetStrength(int ValueType, string Value)				{ SetValue(ValueType, (int)DHStatusType.Strength, Value); }
	public void SetIntelligence(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.Intelligence, Value); }
	public void SetAgility(int ValueType, string Value)					{ SetValue(ValueType, (int)DHStatusType.Agility, Value); }
	public void SetLucky(int ValueType, string Value)					{ SetValue(ValueType, (int)DHStatusType.Luck, Value); }
	public void SetPhysicalDamage(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.PhysicalAttack, Value); }
	public void SetPhysicalDefence(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.PhysicalDefence, Value); }
	public void SetPhysicalPenetration(int ValueType, string Value)		{ SetValue(ValueType, (int)DHStatusType.IgnorePhysicalDefence, Value); }
	public void SetMagicalDamage(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.MagicalAttack, Value); }
	public void SetMagicalDefence(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.MagicalDefence, Value); }
	public void SetMagicalPenetration(int ValueType, string Value)		{ SetValue(ValueType, (int)DHStatusType.IgnoreMagicalDefence, Value); }
	public void SetCriticalStrike(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.CriticalStroke, Value); }
	public void SetEvasion(int ValueType, string Value)					{ SetValue(ValueType, (int)DHStatusType.Dodge, Value); }
	public void SetMoveSpeed(int ValueType, string Value)				{ SetValue(ValueType, (int)DHStatusType.MoveSpeed, Value); }
	public void SetConcentration(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.Focus, Value); }
	public void SetExtraExperience(int ValueType, string Value)			{ SetValue(ValueType, (int)DHStatusType.ExpPoint, Value); }
	public void SetExtraInPlayMoney(int ValueType, string Value)		{ SetValue(ValueType, (int)DHStatusType.Gold, Value); }

	// Reads a design-table number into one value; an unknown value type or a missing number changes nothing.
	void SetValue(int ValueType, int StatusIndex, string Value)
	{
		if (ValueType < 0 || ValueType >= VALUETYPE_COUNT)
			return;
		if (null == Value || 0 == Value.Trim().Length)
			return;

		values[ValueType, StatusIndex] = XmlConvert.ToSingle(Value.Trim());
	}
	#endregion

	#region Getters (one value type: ability, constant or percent)
	public float StatusLifeReal(int ValueType)				{ return GetValue(ValueType, (int)DHStatusType.MaxLife); }
	public float StatusRegenerateLifeReal(int ValueType)	{ return GetValue(ValueType, (int)DHStatusType.LifeRegeneration); }
	public float StatusMagicReal(int ValueType)				{ return GetValue(ValueType, (int)DHStatusType.MaxMagic); }
	public float StatusRegenerateMagicReal(int ValueType)	{ return GetValue(ValueType, (int)DHStatusType.MagicRegeneration); }
	public float StatusStrengthReal(int ValueType)			{ return GetValue(ValueType, (int)DHStatusType.Strength); }
	public float StatusIntelligenceReal(int ValueType)		{ return GetValue(ValueType, (int)DHStatusType.Intelligence); }
	public float StatusAgilityReal(int ValueType)			{ return GetValue(ValueType, (int)DHStatusType.Agility); }
	public float StatusLuckyReal(int ValueType)				{ return GetValue(ValueType, (int)DHStatusType.Luck); }
	public float StatusPhysicalDamageReal(int ValueType)	{ return GetValue(ValueType, (int)DHStatusType.PhysicalAttack); }
	public float StatusPhysicalDefenceReal(int ValueType)	{ return GetValue(ValueType, (int)DHStatusType.PhysicalDefence); }
	public float StatusMagicalDamageReal(int ValueType)		{ return GetValue(ValueType, (int)DHStatusType.MagicalAttack); }
	public float StatusMagicalDefenceReal(int ValueType)	{ return GetValue(ValueType, (int)DHStatusType.MagicalDefence); }
	public float StatusCriticalStrikeReal(int ValueType)	{ return GetValue(ValueType, (int)DHStatusType.CriticalStroke); }
	public float StatusEvasionReal(int ValueType)			{ return GetValue(ValueType, (int)DHStatusType.Dodge); }
	public float StatusMoveSpeedReal(int ValueType)			{ return GetValue(ValueType, (int)DHStatusType.MoveSpeed); }
	public float StatusAttackRangeReal(int ValueType)		{ return GetValue(ValueType, (int)DHStatusType.AttackRange); }
	public float StatusConcentrationReal(int ValueType)		{ return GetValue(ValueType, (int)DHStatusType.Focus); }
	public float StatusSenseEnemyRangeReal(int ValueType)	{ return GetValue(ValueType, STATUS_SENSE_ENEMY_RANGE); }

	/// <summary>
	/// The attack speed change (a rate: 0 is the normal speed), all columns summed.
	/// </summary>
	public float AttackSpeedRate
	{
		get { return GetStatusReal((int)DHStatusType.AttackSpeedRate); }
	}

	// 0 for an unknown value type or status.
	float GetValue(int ValueType, int StatusIndex)
	{
		if (ValueType < 0 || ValueType >= VALUETYPE_COUNT)
			return 0f;
		if (StatusIndex < 0 || StatusIndex >= STATUS_COUNT)
			return 0f;
		return values[ValueType, StatusIndex];
	}
	#endregion

	#region Copy and arithmetic
	public object Clone()
	{
		DHStatusData clone = new DHStatusData();
		clone.values = (float[,])values.Clone();
		return clone;
	}

	/// <summary>
	/// Value by value sum; a null block counts as all zero.
	/// </summary>
	public static DHStatusData operator +(DHStatusData A, DHStatusData B)
	{
		return Combine(A, B, 1f);
	}

	/// <summary>
	/// Value by value difference; a null block counts as all zero.
	/// </summary>
	public static DHStatusData operator -(DHStatusData A, DHStatusData B)
	{
		return Combine(A, B, -1f);
	}

	static DHStatusData Combine(DHStatusData A, DHStatusData B, float SignOfB)
	{
		DHStatusData result = new DHStatusData();
		for (int valueType = 0; valueType < VALUETYPE_COUNT; ++valueType)
		{
			for (int status = 0; status < STATUS_COUNT; ++status)
			{
				float a = (null == A) ? 0f : A.values[valueType, status];
				float b = (null == B) ? 0f : B.values[valueType, status];
				result.values[valueType, status] = a + SignOfB * b;
			}
		}
		return result;
	}
	#endregion
}
