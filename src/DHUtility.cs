/// <summary>
/// Small helpers used across the game.
/// </summary>
public static class DHUtility
{
	public const float EPSILON = 0.0001f;

	/// <summary>
	/// The scale of a widget at its own size.
	/// </summary>
	public static readonly UnityEngine.Vector3 SCALE_NORMAL = UnityEngine.Vector3.one;

	public static bool EqualEpsilon(float A, float B)
	{
		return System.Math.Abs(A - B) < EPSILON;
	}

	/// <summary>
	/// The MD5 of a text (UTF-8) as lower-case hex, as the web server keeps passwords.
	/// </summary>
	public static string GetMD5String(string Text)
	{
		byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(Text));
		return System.Convert.ToHexString(hash).ToLowerInvariant();
	}

	/// <summary>
	/// A number with thousands separators ("12,000"), as the shop shows prices.
	/// </summary>
	public static string BuildDemicalString(decimal Value)
	{
		return Value.ToString("#,##0");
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
