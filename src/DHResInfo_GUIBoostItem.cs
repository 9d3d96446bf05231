/*
 * Describes a purchasable boost item and applies its experience and game money bonuses to a base
 * amount.
 */
using UnityEngine;

public class DHResInfo_GUIBoostItem
{
	public uint               code
		= 0;
	public int                price_GameMoney 
		= 0;
	public int                price_GUIGameCash 
		= 0;
	public string             name
		= string.Empty;
	public string             description
		= string.Empty;
	public sbyte              requiredLevel
		= 0;
	/// <summary>
	/// Each bonus array holds two flat amounts at indices 0 and 1 and a rate at index 2, so any
	/// replacement array needs at least three entries.
	/// </summary>
	public float[]            extraClientExperience
		= new float[3];
	public float[]            extraGameMoney
		= new float[3];
	public DHTimeDataDefine.TimeType  timeType
		= DHTimeDataDefine.TimeType.Invalid;
	public float              durationValue
		= 0f;
	public int                limitCount
		= 0;
	public string             spriteName_GoodsImage
		= string.Empty;
	public string             UIString_Duration
		= string.Empty;
	public string             UIString_CheckBuy
		= string.Empty;
	public string             UIString_CompleteBuy
		= string.Empty;
	


	/// <summary>
	/// For 100 with entries {5, 10, 0.2}, the result is 100 + 20 + 5 + 10 = 135. The float sum is
	/// truncated toward zero when cast.
	/// </summary>
	public int CalculateClientExperience(int OriginalValue)
	{
		float sumExtraBonus = OriginalValue;
		
		sumExtraBonus += OriginalValue * extraClientExperience[2];
		
		sumExtraBonus += extraClientExperience[0];
		sumExtraBonus += extraClientExperience[1];
		
		return (int)sumExtraBonus;
	}
	
	
	public int CalculateGameMoney(int OriginalValue)
	{
		float sumExtraBonus = OriginalValue;
		
		sumExtraBonus += OriginalValue * extraGameMoney[2];
		
		sumExtraBonus += extraGameMoney[0];
		sumExtraBonus += extraGameMoney[1];
		
		return (int)sumExtraBonus;
	}

}
