using System.Collections.Generic;

/// <summary>
/// The GUIMainMessage design table, filled by DHResInfoLoader_GUIMainMessage.
/// </summary>
public class DHResInfoTable_GUIMainMessage
{
	public Dictionary<int, DHResInfo_GUIMainMessage> contResourceInfo = new Dictionary<int, DHResInfo_GUIMainMessage>();
}
