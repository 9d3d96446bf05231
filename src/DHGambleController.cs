using UnityEngine;

/// <summary>
/// The gem crafting (gamble) of the crafting panel: whether a gamble is under way, and the acquired-item window.
/// </summary>
public class DHGambleController : MonoBehaviour
{
	public enum CurrentGambleState
	{
		Ready,
		Gamble,
	}

	public CurrentGambleState GambleState = CurrentGambleState.Ready;

	/// <summary>
	/// Accepting the acquired item closes its window and ends the gamble.
	/// </summary>
	public void ItemAcquiredModalView_Accept_ButtonPressed(GameObject ItemAcquired)
	{
		ItemAcquired.SetActive(false);
		GambleState = CurrentGambleState.Ready;
	}
}
