using UnityEngine;

/// <summary>
/// A gem of the reinforce screen's gem list: its code, and its type (the middle code) for the list's filter.
/// </summary>
public class DHUIButton_SelectReinforcePopupItem : MonoBehaviour
{
	public byte gemType;
	public uint ItemCode;
}
