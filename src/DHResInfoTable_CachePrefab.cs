using System.Collections.Generic;

/// <summary>
/// The CachePrefab design table, filled by DHResInfoLoader_CachePrefab.
/// </summary>
public class DHResInfoTable_CachePrefab
{
	public Dictionary<int, DHResInfo_CachePrefab> contResourceInfo = new Dictionary<int, DHResInfo_CachePrefab>();
}
