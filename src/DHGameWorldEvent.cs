using System.Collections;
using UnityEngine;

/// <summary>
/// Happenings of the world that come from outside its turns: the cheat console's level-ups and the end of the
/// match by a team's surrender.
/// </summary>
public static class DHGameWorldEvent
{
	/// <summary>
	/// Seconds between the surrender vote's result and the end of the match, so that the result is not hidden by
	/// the messages of that moment.
	/// </summary>
	public const float DELAY_SURRENDERED_RESULT = 2f;

	/// <summary>
	/// The player's hero gains the experience of one level.
	/// </summary>
	public static void ConsoleLevelUp()
	{
		LevelUp(DHScene_GamePlay.Singleton.myCharacter);
	}

	/// <summary>
	/// Each hero of the other team gains the experience of one level.
	/// </summary>
	public static void ConsoleEnemyLevelUp()
	{
		foreach (DHUnitEntity hero in DHScene_GamePlay.Singleton.EnemyTeamInfo.contHero)
			LevelUp(hero);
	}

	static void LevelUp(DHUnitEntity Hero)
	{
		if (null == Hero || null == Hero.Combat)
			return;

		Hero.Combat.GainExperience(Hero.Combat.RequiredExperienceToNextLevel - Hero.Combat.AccumulatedCurrentLevelExperience);
	}

	/// <summary>
	/// A team surrendered: after a moment the match ends, lost for that team and won for the other.
	/// </summary>
	public static IEnumerator OnGameCompletedResult_Surrendered(DHGameDataDefine.Force SurrenderedTeam)
	{
		yield return new WaitForSeconds(DELAY_SURRENDERED_RESULT);

		DHScene_GamePlay scene = DHScene_GamePlay.Singleton;
		if (null == scene)
			yield break;

		scene.EndMatch(scene.MyTeamInfo.ForceCode != SurrenderedTeam);
	}
}
