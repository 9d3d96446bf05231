/// <summary>
/// One skill of a unit: which skill it is, the level learned (0: not yet), and its cooldown.
/// </summary>
public class DHSkillScriptBase
{
	public DHSkillScriptDefine.Identifier identifier = DHSkillScriptDefine.Identifier.Invalid;
	public sbyte CurrentSkillLevel = 0;

	/// <summary>
	/// Seconds until the skill may be used again.
	/// </summary>
	public float remainingCooldownTime = 0f;

	public DHSkillScriptBase(DHSkillScriptDefine.Identifier Identifier)
	{
		identifier = Identifier;
	}

	/// <summary>
	/// The skill's status at a level (SkillStatus table), or null when the table has none.
	/// </summary>
	public DHSkillStatusBase GetSkillStatus(int Level)
	{
		foreach (DHResInfo_SkillStatus info in DHResourceInfoManager.Singleton.infoTable_SkillStatus.contResourceInfo.Values)
		{
			if (info.type != identifier)
				continue;

			if (Level < 0 || Level >= info.contStatusPerLevel.Length)
				return null;
			return info.contStatusPerLevel[Level];
		}
		return null;
	}
}
