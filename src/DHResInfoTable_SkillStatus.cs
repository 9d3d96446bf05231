using System.Collections.Generic;

/// <summary>
/// The SkillStatus design table, filled by DHResInfoLoader_SkillStatus.
/// </summary>
public class DHResInfoTable_SkillStatus
{
	public Dictionary<uint, DHResInfo_SkillStatus> contResourceInfo = new Dictionary<uint, DHResInfo_SkillStatus>();
}
