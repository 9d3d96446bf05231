/*
 * Popup text keyed by entity and form codes, both defaulting to -1.
 */
using UnityEngine;

public class DHResInfo_GUIPopupMessage
{
	public int    entityCode
		= -1;
	public int    formCode
		= -1;


	public string PopupMessage;
}
