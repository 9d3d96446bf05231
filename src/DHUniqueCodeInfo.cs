/// <summary>
/// Unique code of a game resource: high (resource kind, 8 bits), middle (group, 8 bits) and low (index, 16 bits)
/// packed into one uint. Code 0 is no resource.
/// </summary>
public class DHUniqueCodeInfo
{
	public sbyte	High	= 0;
	public byte		Middle	= 0;
	public ushort	Low		= 0;

	public DHUniqueCodeInfo()
	{
	}

	public DHUniqueCodeInfo(sbyte HighCode, byte MiddleCode, ushort LowCode)
	{
		High = HighCode;
		Middle = MiddleCode;
		Low = LowCode;
	}

	public uint Code
	{
		get { return MakeUniqueCode((uint)(byte)High, Middle, Low); }
	}

	#region static methods
	public static uint MakeUniqueCode(uint HighCode, uint MiddleCode, uint LowCode)
	{
		return ((HighCode & 0xFF) << 24) | ((MiddleCode & 0xFF) << 16) | (LowCode & 0xFFFF);
	}

	public static uint MakeUniqueCode(int HighCode, int MiddleCode, int LowCode)
	{
		return MakeUniqueCode((uint)HighCode, (uint)MiddleCode, (uint)LowCode);
	}

	public static void SplitUniqueCode(uint Code, out sbyte HighCode, out byte MiddleCode, out ushort LowCode)
	{
		HighCode = (sbyte)GetHighCode(Code);
		MiddleCode = (byte)GetMiddleCode(Code);
		LowCode = (ushort)GetLowCode(Code);
	}

	public static uint GetHighCode(uint Code)
	{
		return (Code >> 24) & 0xFF;
	}

	public static uint GetMiddleCode(uint Code)
	{
		return (Code >> 16) & 0xFF;
	}

	public static uint GetLowCode(uint Code)
	{
		return Code & 0xFFFF;
	}

	public static bool IsValid(uint Code)
	{
		return 0 != Code;
	}
	#endregion
}
