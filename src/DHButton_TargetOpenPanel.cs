using UnityEngine;

/// <summary>
/// Opens its target panel (a popup) on a click; DHButton_TargetClosePanel closes it.
/// </summary>
public class DHButton_TargetOpenPanel : MonoBehaviour
{
	public Transform TargetPanel;

	void OnClick()
	{
		TargetPanel.gameObject.SetActive(true);
	}
}
