/// <summary>
/// The skills of a unit: the skill of each active slot.
/// </summary>
public class DHUnitSkillData
{
	public int[]	activeSkillList;
}
