using System.Collections.Generic;

/// <summary>
/// The GUIGameCash design table, filled by DHResInfoLoader_GUIGameCash.
/// </summary>
public class DHResInfoTable_GUIGameCash
{
	public Dictionary<uint, DHResInfo_GUIGameCash> contResourceInfo = new Dictionary<uint, DHResInfo_GUIGameCash>();
}
