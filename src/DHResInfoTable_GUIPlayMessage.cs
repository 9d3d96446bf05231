using System.Collections.Generic;

/// <summary>
/// The GUIPlayMessage design table, filled by DHResInfoLoader_GUIPlayMessage.
/// </summary>
public class DHResInfoTable_GUIPlayMessage
{
	public Dictionary<int, DHResInfo_GUIPlayMessage> contResourceInfo = new Dictionary<int, DHResInfo_GUIPlayMessage>();
}
