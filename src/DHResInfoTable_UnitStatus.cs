using System.Collections.Generic;

/// <summary>
/// The UnitStatus design table, filled by DHResInfoLoader_UnitStatus.
/// </summary>
public class DHResInfoTable_UnitStatus
{
	public Dictionary<uint, DHResInfo_UnitStatus> contResourceInfo = new Dictionary<uint, DHResInfo_UnitStatus>();
}
