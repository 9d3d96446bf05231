using System.Collections.Generic;

/// <summary>
/// The Mission design table, filled by DHResInfoLoader_Mission.
/// </summary>
public class DHResInfoTable_Mission
{
	public Dictionary<uint, DHResInfo_Mission> contResourceInfo = new Dictionary<uint, DHResInfo_Mission>();
}
