using System.Collections.Generic;

/// <summary>
/// The GUIGemSlot design table, filled by DHResInfoLoader_GUIGemSlot.
/// </summary>
public class DHResInfoTable_GUIGemSlot
{
	public Dictionary<uint, DHResInfo_GUIGemSlot> contResourceInfo = new Dictionary<uint, DHResInfo_GUIGemSlot>();
}
