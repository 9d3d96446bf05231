using UnityEngine;

/// <summary>
/// Debug output with a level ("error", "warning" or a plain log) and the object it is about.
/// </summary>
public static class DebugMessage
{
	public static void Print(string Message, string Level, Object Context)
	{
		string text = (null == Context ? string.Empty : Context.name + ": ") + Message;
		switch (Level)
		{
		case "error":	Debug.LogError(text);	break;
		case "warning":	Debug.LogWarning(text);	break;
		default:		Debug.Log(text);		break;
		}
	}
}
