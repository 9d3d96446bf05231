using System.Collections.Generic;

/// <summary>
/// The HeroItem design table, filled by DHResInfoLoader_HeroItem.
/// </summary>
public class DHResInfoTable_HeroItem
{
	public Dictionary<uint, DHResInfo_HeroItem> contResourceInfo = new Dictionary<uint, DHResInfo_HeroItem>();
}
