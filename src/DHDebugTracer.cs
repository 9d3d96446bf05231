using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's trace log: lines written to the console and to a log file under the persistent data path; the log of
/// the previous run is kept as a backup until the next reset.
/// </summary>
public static class DHDebugTracer
{
	public enum ConsoleWriteLevel
	{
		Log,
		Warning,
		Error,
	}

	public static string LogFilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "DebugTrace.log"); }
	}

	public static string BackupFilePath
	{
		get { return LogFilePath + ".bak"; }
	}

	public static void WriteLogFile(string Text)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.AppendAllText(LogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Text + Environment.NewLine);
	}

	/// <summary>
	/// Removes the old backup and keeps the current log as the backup.
	/// </summary>
	public static void ResetRegisterInfo()
	{
		if (File.Exists(BackupFilePath))
			File.Delete(BackupFilePath);
		if (File.Exists(LogFilePath))
			File.Move(LogFilePath, BackupFilePath);
	}

	public static void DebugLog(string Text)
	{
		DebugLog(ConsoleWriteLevel.Log, false, Text);
	}

	public static void DebugLog(ConsoleWriteLevel Level, bool WriteFile, string Text)
	{
		switch (Level)
		{
		case ConsoleWriteLevel.Error:	Debug.LogError(Text);	break;
		case ConsoleWriteLevel.Warning:	Debug.LogWarning(Text);	break;
		default:						Debug.Log(Text);		break;
		}
		if (WriteFile)
			WriteLogFile(Level + ": " + Text);
	}
}
