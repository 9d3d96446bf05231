using System.Collections.Generic;

/// <summary>
/// The GemStatus design table, filled by DHResInfoLoader_GemStatus.
/// </summary>
public class DHResInfoTable_GemStatus
{
	public Dictionary<uint, DHResInfo_GemStatus> contResourceInfo = new Dictionary<uint, DHResInfo_GemStatus>();
}
