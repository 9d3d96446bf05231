using UnityEngine;

/// <summary>
/// Starts a PvP quick match of its type: the game server's matching puts the player into a room.
/// </summary>
public class DHButton_MainMenu_QuickMatch : MonoBehaviour
{
	public BattleFieldCommon.Operations.ROOM_WARINFO MatchType = BattleFieldCommon.Operations.ROOM_WARINFO.Type_Normal;

	public void OnClick()
	{
		DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null != scene)
			scene.StartGame(true, MatchType);
	}
}
