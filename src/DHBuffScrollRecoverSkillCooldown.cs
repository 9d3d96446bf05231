/// <summary>
/// A scroll's buff that ends the cooldown of every skill of its owner.
/// </summary>
public class DHBuffScrollRecoverSkillCooldown : DHBuffBase
{
	public override void OnApply()
	{
		owner.Skill.RecoverAllCooldown();
	}
}
