using UnityEngine;

/// <summary>
/// The game's debug output.
/// </summary>
public static class DHDebug
{
	public static void LogError(string Text)
	{
		Debug.LogError(Text);
	}
}
