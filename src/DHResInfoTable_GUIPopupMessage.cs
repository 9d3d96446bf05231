using System.Collections.Generic;

/// <summary>
/// The GUIPopupMessage design table, filled by DHResInfoLoader_GUIPopupMessage.
/// </summary>
public class DHResInfoTable_GUIPopupMessage
{
	public Dictionary<int, DHResInfo_GUIPopupMessage> contResourceInfo = new Dictionary<int, DHResInfo_GUIPopupMessage>();
}
