/*
 * Holds a named list of recommended item codes with a maximum count.
 */
using UnityEngine;

public class DHResInfo_HeroItemRecommend
{
	public uint        code
		= 0;

	public string      name
        = string.Empty;
	
	public int         maxRecommendItemCount
		= 0;
	public uint[]      recommendList;
}
