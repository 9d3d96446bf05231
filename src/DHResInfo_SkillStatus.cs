/*
 * Holds per-level status data for one skill, with four level slots allocated by default.
 */
using UnityEngine;

public class DHResInfo_SkillStatus
{
	public uint                     code
		= 0;

	public DHSkillScriptDefine.Identifier  type
		= DHSkillScriptDefine.Identifier.Invalid;

	public string                   name
		= "InvalidSkillIdentifier";

	public DHSkillStatusBase[]      contStatusPerLevel
		= new DHSkillStatusBase[4];
}
