using System.Collections.Generic;

/// <summary>
/// The HeroItemRecommend design table, filled by DHResInfoLoader_HeroItemRecommend.
/// </summary>
public class DHResInfoTable_HeroItemRecommend
{
	public Dictionary<uint, DHResInfo_HeroItemRecommend> contResourceInfo = new Dictionary<uint, DHResInfo_HeroItemRecommend>();
}
