using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for plain classes and for objects that may be turned off, on the game manager that outlives
/// the scenes.
/// </summary>
public static class DHCoroutineManager
{
	public static Coroutine PlayCoroutine(IEnumerator Routine)
	{
		return DHGameManager.Singleton.StartCoroutine(Routine);
	}
}
