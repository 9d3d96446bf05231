/// <summary>
/// Bit flag helpers: a value holds a set of flags, each a bit mask.
/// </summary>
public static class DHBitField
{
	/// <summary>
	/// True when every bit of Mask is set in Value.
	/// </summary>
	public static bool BitCheck(uint Value, uint Mask)
	{
		return (Value & Mask) == Mask;
	}

	public static bool BitCheck(int Value, int Mask)
	{
		return (Value & Mask) == Mask;
	}
}
