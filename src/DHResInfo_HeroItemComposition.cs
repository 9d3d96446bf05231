/*
 * Lists the item codes an item is composed of and the codes it can be made into.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHResInfo_HeroItemComposition
{
	public uint        code
		= 0;

	public string      name
		= string.Empty;
	
	public int         maxCompositionItemCount
		= 0;
	public uint[]      compositionList;

	public LinkedList<uint>  fabricableItemList;
}
