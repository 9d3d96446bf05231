/// <summary>
/// Base of the buffs that a unit's buff component (DHComponent_Buff) holds: what it adds to the unit's status while
/// it lasts, and what it does when applied and at each step, for totalDuration seconds.
/// </summary>
public class DHBuffBase
{
	public float totalDuration;
	public float elapsedTime;
	public int level;
	public DHUnitEntity owner;
	public DHUnitEntity caster;

	/// <summary>
	/// What the buff adds to its owner's status while it lasts.
	/// </summary>
	public DHStatusData affectStatus = new DHStatusData();

	public virtual void OnApply()
	{
	}

	public virtual void OnStep(float FixedTime)
	{
	}
}
