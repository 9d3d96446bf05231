// The host's part: does what the Unity player does. It loads the first scene and runs frames in real time, until the
// game quits or the given seconds have passed:  dotnet run --project run [-- --seconds N]
using System;
using System.Threading;
using UnityEngine;

static class Program
{
	const string FirstScene = "Scene_Intro";

	static int Main(string[] args)
	{
		float seconds = 20f;
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--seconds") seconds = float.Parse(args[i + 1]);

		Player.Start(FirstScene);
		Console.WriteLine("Started " + FirstScene);
		while (Time.time < seconds && false == Application.quitRequested)
		{
			Player.RunFrame();
			Thread.Sleep((int)(Player.frameTime * 1000));
		}
		Console.WriteLine("Ran " + Player.frameCount + " frames, " + Time.time.ToString("F1") + " s; last scene " + Application.loadedLevelName);
		return 0;
	}
}
