using System.Collections.Generic;

/// <summary>
/// The GUIBoostItem design table, filled by DHResInfoLoader_GUIBoostItem.
/// </summary>
public class DHResInfoTable_GUIBoostItem
{
	public Dictionary<uint, DHResInfo_GUIBoostItem> contResourceInfo = new Dictionary<uint, DHResInfo_GUIBoostItem>();
}
