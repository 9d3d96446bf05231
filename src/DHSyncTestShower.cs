using UnityEngine;

/// <summary>
/// Debug display of the lockstep check: the game server found the clients apart at a turn (SyncCheck bits: 1 the
/// sum of life, 2 the sum of positions).
/// </summary>
public class DHSyncTestShower : MonoBehaviour
{
	public NGUILabel label;

	public void SetToWrong(int Turn, byte Sync)
	{
		string what = (1 == (Sync & 1) ? "life " : string.Empty) + (2 == (Sync & 2) ? "position" : string.Empty);
		label.text = "Out of sync at turn " + Turn + ": " + what.Trim();
		label.color = Color.red;
	}
}
