using System.Globalization;

/// <summary>
/// A scroll's buff that raises the move speed while it lasts.
/// </summary>
public class DHBuffScrollIncStatus : DHBuffBase
{
	public float moveSpeedInc;

	public override void OnApply()
	{
		affectStatus.SetMoveSpeed(DHStatusData.VALUETYPE_CONSTANT, moveSpeedInc.ToString(CultureInfo.InvariantCulture));
	}
}
