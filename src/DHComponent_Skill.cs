using System.Collections.Generic;

/// <summary>
/// A hero's skills, by slot: the active skills of its UnitStatus row.
/// </summary>
public class DHComponent_Skill : DHComponentBase
{
	readonly List<DHSkillScriptBase> contSkill = new List<DHSkillScriptBase>();

	public override bool Initialize()
	{
		DHResInfo_UnitStatus info;
		if (false == DHResourceInfoManager.Singleton.infoTable_UnitStatus.contResourceInfo.TryGetValue(unitEntity.entityCode, out info))
			return false;

		contSkill.Clear();
		foreach (int identifier in info.skillData.activeSkillList)
			contSkill.Add(new DHSkillScriptBase((DHSkillScriptDefine.Identifier)identifier));
		return true;
	}

	/// <summary>
	/// The skill of a slot, or null.
	/// </summary>
	public DHSkillScriptBase GetSkillBySlotType(int Slot)
	{
		if (Slot < 0 || Slot >= contSkill.Count)
			return null;
		return contSkill[Slot];
	}

	public void RecoverAllCooldown()
	{
		foreach (DHSkillScriptBase skill in contSkill)
			skill.remainingCooldownTime = 0f;
	}

	public override void UpdateStep(float FixedTime)
	{
		foreach (DHSkillScriptBase skill in contSkill)
			skill.remainingCooldownTime = System.Math.Max(0f, skill.remainingCooldownTime - FixedTime);
	}
}
