using UnityEngine;

/// <summary>
/// The button that closes the reinforce screen's acquired-gem window (its parent, ItemAcquired).
/// </summary>
public class DHButton_MainMenu_Reinforce_ClosePanel : MonoBehaviour
{
	public void OnClick()
	{
		transform.parent.gameObject.SetActive(false);
	}
}
