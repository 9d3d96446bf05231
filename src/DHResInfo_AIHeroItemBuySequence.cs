/*
 * Holds an item buy sequence by code and name, as a list of item code arrays, each tagged with a
 * level.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHResInfo_AIHeroItemBuySequence
{
    public uint code
		= 0;

    public string name
		= string.Empty;

    public List<ItemListPerLevel> list
		= new List<ItemListPerLevel>();


    public class ItemListPerLevel
    {
        public int   level;
        public uint[] recommendList;
    }
}
