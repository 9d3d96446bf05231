/// <summary>
/// Small helpers used across the game.
/// </summary>
public static class DHUtility
{
	public const float EPSILON = 0.0001f;

	public static bool EqualEpsilon(float A, float B)
	{
		return System.Math.Abs(A - B) < EPSILON;
	}

	/// <summary>
	/// The value kept within [Min, Max].
	/// </summary>
	public static int GetLimitedNumber(int Min, int Max, int Value)
	{
		return Value < Min ? Min : (Value > Max ? Max : Value);
	}

	public static float GetLimitedNumber(float Min, float Max, float Value)
	{
		return Value < Min ? Min : (Value > Max ? Max : Value);
	}
}
