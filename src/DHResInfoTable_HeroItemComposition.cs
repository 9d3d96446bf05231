using System.Collections.Generic;

/// <summary>
/// The HeroItemComposition design table, filled by DHResInfoLoader_HeroItemComposition.
/// </summary>
public class DHResInfoTable_HeroItemComposition
{
	public Dictionary<uint, DHResInfo_HeroItemComposition> contResourceInfo = new Dictionary<uint, DHResInfo_HeroItemComposition>();
}
