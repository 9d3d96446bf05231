using UnityEngine;

/// <summary>
/// Debug trap of the game's own code: marks a state that must not happen (an invalid turn event) in the log.
/// </summary>
public static class Trace
{
	public static void Break()
	{
		Debug.LogError("Trace.Break: a state that must not happen");
	}
}
