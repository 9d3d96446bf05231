/*
 * Turns the text cells of the design tables into the game's enums and numbers. Most methods trim
 * the cell first. A few enums go through their own define classes' lookups, Force and the status
 * value kind are matched against fixed names, and the other enums go through the generic ToEnum.
 * Numbers are read with XmlConvert, which throws on text that is not a number or does not fit the
 * target type.
 */
using System;
using System.Xml;

/// <summary>
/// Converts the values of the design tables (strings) into the game's types. A name that no value has converts to
/// the type's Invalid value.
/// </summary>
public static class DHTypeConverter
{
	#region names to enums
	public static DHGameDataDefine.EntityForm ToEntityForm(string Name)
	{
		return DHGameDataDefine.ToEntityForm(Name.Trim());
	}

	public static DHGameDataDefine.GameMode ToGameMode(string Name)
	{
		return DHGameDataDefine.ToGameModeType(Name.Trim());
	}

	public static DHGameDataDefine.Force ToForce(string Name)
	{
		switch (Name.Trim())
		{
		case DHGameDataDefine.FORCENAME_NUETRAL:	return DHGameDataDefine.Force.Neutral;
		case DHGameDataDefine.FORCENAME_ATARACIA:	return DHGameDataDefine.Force.Ataracia;
		case DHGameDataDefine.FORCENAME_DEMONICIA:	return DHGameDataDefine.Force.Demonicia;
		}
		return DHGameDataDefine.Force.Invalid;
	}

	public static DHGameDataDefine.SocketBoneType ToSocketBoneType(string Name)
	{
		return ToEnum(Name, DHGameDataDefine.SocketBoneType.Invalid);
	}

	public static DHSoundDefine.Type ToSoundType(string Name)
	{
		return DHSoundDefine.ToType(Name.Trim());
	}

	public static DHSkillScriptDefine.Identifier ToSkillIdentifier(string Name)
	{
		return DHSkillScriptDefine.ToIdentifier(Name.Trim());
	}

	public static DHGemDefine.Type ToGemType(string Name)
	{
		return DHGemDefine.ToType(Name);
	}

	public static DHHeroItemDefine.Type ToHeroItemType(string Name)
	{
		return ToEnum(Name, DHHeroItemDefine.Type.Invalid);
	}

	public static DHHeroItemDefine.UseType ToHeroItemUseType(string Name)
	{
		return ToEnum(Name, DHHeroItemDefine.UseType.Invalid);
	}

	public static DHTimeDataDefine.TimeType ToTimeType(string Name)
	{
		return ToEnum(Name, DHTimeDataDefine.TimeType.Invalid);
	}

	public static DHTriggerDefine.Type ToTriggerType(string Name)
	{
		return ToEnum(Name, DHTriggerDefine.Type.Invalid);
	}

	public static DHLocalization.Location ToLocationType(string Name)
	{
		return ToEnum(Name, DHLocalization.Location.Invalid);
	}

	public static DHInAppPurchaseEvent.Market ToMarketType(string Name)
	{
		return ToEnum(Name, DHInAppPurchaseEvent.Market.Invalid);
	}

	public static DHBuffDefine.RouletteType ToRouletteType(string Name)
	{
		return ToEnum(Name, DHBuffDefine.RouletteType.Invalid);
	}

	static T ToEnum<T>(string Name, T Invalid) where T : struct, Enum
	{
		string name = Name.Trim();
		// Enum.TryParse also accepts numeric text such as "2" or "-1" and returns that value even
		// when no member has it. Text starting with a digit or '-' is therefore sent straight to
		// Invalid, so a cell can only pick a member by its name. An empty or all-blank cell also
		// gives Invalid.
		if (0 == name.Length || char.IsDigit(name[0]) || '-' == name[0])
			return Invalid;
		T value;
		// This overload of Enum.TryParse compares names case-sensitively, so "invalid" does not
		// match a member named Invalid and gives the Invalid argument instead.
		return Enum.TryParse(name, out value) ? value : Invalid;
	}
	#endregion

	#region numbers
	/// <summary>
	/// The kind of a status value: an ability point, a constant or a percent.
	/// </summary>
	public static int ToStatusDataValue(string Name)
	{
		switch (Name.Trim())
		{
		case "Ability":		return DHStatusData.VALUETYPE_ABILITY;
		case "Constant":	return DHStatusData.VALUETYPE_CONSTANT;
		case "Percent":		return DHStatusData.VALUETYPE_PERCENT;
		}
		return DHStatusData.VALUETYPE_INVALID;
	}

	public static sbyte ToClientLevel(string Value)
	{
		// XmlConvert.ToSByte only accepts -128..127; "200" throws an OverflowException and
		// non-numeric text throws a FormatException.
		return XmlConvert.ToSByte(Value.Trim());
	}

	public static int ToGameMoney(string Value)
	{
		return XmlConvert.ToInt32(Value.Trim());
	}

	public static int ToGameCash(string Value)
	{
		return XmlConvert.ToInt32(Value.Trim());
	}

	public static int ToInPlayMoney(string Value)
	{
		return XmlConvert.ToInt32(Value.Trim());
	}
	#endregion
}
