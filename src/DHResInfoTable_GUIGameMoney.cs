using System.Collections.Generic;

/// <summary>
/// The GUIGameMoney design table, filled by DHResInfoLoader_GUIGameMoney.
/// </summary>
public class DHResInfoTable_GUIGameMoney
{
	public Dictionary<uint, DHResInfo_GUIGameMoney> contResourceInfo = new Dictionary<uint, DHResInfo_GUIGameMoney>();
}
