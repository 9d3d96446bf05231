using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh player, with its own PlayerPrefs folder, for each test.
/// </summary>
public abstract class Frames : IDisposable
{
	protected Frames()
	{
		// Tests share Player and Debug.lines, so they run one at a time. A new GUID folder gives
		// each test its own PlayerPrefs.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "GameTests", Guid.NewGuid().ToString("N"));
		Application.platform = RuntimePlatform.LinuxPlayer;
		Debug.echo = false;
		Debug.lines.Clear();
		Player.Reset();
	}

	public virtual void Dispose()
	{
		Player.Reset();
		if (Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
	}
}
