/// <summary>
/// A scroll's buff that gives back life and magic, spread evenly over its duration.
/// </summary>
public class DHBuffScrollRecoverHPMP : DHBuffBase
{
	public float recoveringHP;
	public float recoveringMP;

	public override void OnStep(float FixedTime)
	{
		float share = totalDuration > 0f ? System.Math.Min(FixedTime, totalDuration - elapsedTime) / totalDuration : 1f;
		owner.Combat.Recover(recoveringHP * share, recoveringMP * share);
	}
}
