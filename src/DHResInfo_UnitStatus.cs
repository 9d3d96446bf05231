/*
 * Holds a unit's status per level, together with its prices, skin prices, sprite and record names,
 * and skill data.
 */
using UnityEngine;

sealed
public class DHResInfo_UnitStatus
{
	public uint							entityCode	= 0;

	/// <summary>
	/// Counts levels as the array length minus one, so five entries give 4, a null array gives 0
	/// and an empty array gives -1.
	/// </summary>
	public sbyte						MaxLevel	{   get { return contStatusPerLevel == null ? (sbyte)0 : (sbyte)(contStatusPerLevel.Length - 1); }	}
	public PerLevel[]					contStatusPerLevel;

	public int							cost_GameMoney	= 0;
	public int							cost_GUIGameCash	= 0;

	public int							Cost_EventGameMoney	= 0;
	public int							Cost_GUIEventGameCash	= 0;

	public uint							typeInfo	= 0;

	public int							SkinItemAmount	= 0;
	public int							SkinItemCash	= 0;
	public int							SkinItemMoney	= 0;

	public string						SpriteName	= string.Empty;	//< Thumbnail Sprite.

	public string						RecordName	= string.Empty;	//< DB File Name
		 

    /// <summary>
    /// Starts with an active skill array sized to the active skill kind maximum.
    /// </summary>
    public DHUnitSkillData  skillData = new DHUnitSkillData { activeSkillList = new int[DHGameDataDefine.SKILL_ACTIVE_KIND_MAX] };




#region PerLevel sub-data

	public class PerLevel
	{
		public int				requiredExperience	= 0;
		public int				getSkillPoint		= 0;
		public float			defaultSkillProcessTime
			= 0F;
		public DHStatusData		status				= new DHStatusData();

		public int				compensationExperience	= 0;
		public int				compensationMoney	= 0;
	}

#endregion

}
