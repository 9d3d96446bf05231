using System.Text;

/// <summary>
/// One shared string builder for texts made every frame (HUD labels, debug lines), so that they do not allocate a
/// builder each time.
/// </summary>
public static class DHTempString
{
	static readonly StringBuilder builder = new StringBuilder();

	public static string FastMakeString(string Format, params object[] Args)
	{
		builder.Length = 0;
		builder.AppendFormat(Format, Args);
		return builder.ToString();
	}

	/// <summary>
	/// Clears the shared text.
	/// </summary>
	public static string GetEmptyString()
	{
		builder.Length = 0;
		return string.Empty;
	}

	public static void AppendString(string Text)
	{
		builder.Append(Text);
	}

	public static string GetString()
	{
		return builder.ToString();
	}
}
