using UnityEngine;

/// <summary>
/// The cancel button of the new-account panel: clears what was typed into the panel's inputs.
/// </summary>
public class DHInitAccount : MonoBehaviour
{
	public void OnClick()
	{
		foreach (string input in new string[] { "EmailInput", "PassInput", "PassConfirmInput" })
			transform.parent.FindChild(input + "/label").GetComponent<NGUILabel>().text = string.Empty;
		transform.parent.FindChild("AlertView").gameObject.SetActive(false);
	}
}
