/*
 * Holds a gem's code, type and data, along with its stat value and its display name and info.
 */
using UnityEngine;

public class DHResInfo_GemStatus
{
	public uint        code
		= 0;
	public DHGemBase   data
		= null;
	public DHGemDefine.Type type
		= DHGemDefine.Type.Invalid;
	
	public string      enable
		= string.Empty;
	public int         ItemStat
		= 0;

	public string      ItemName
		= string.Empty;
	public string      ItemInfo
		= string.Empty;
}
