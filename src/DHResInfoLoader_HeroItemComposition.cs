/*
 * Fills recipe data for hero items from an XML text asset, loaded from Resources or an AssetBundle
 * entry. Each Data element is matched by its UniqueCode to an item already in
 * DHResourceInfoManager's hero item table, and that item's composition object is filled and added
 * to this table, so the hero item table must be loaded first. Component codes go into the recipe's
 * compositionList, and the recipe's own code is registered in each component's fabricableItemList.
 * After parsing, recipes with three or more components may have their second and third entries
 * swapped.
 */
using UnityEngine;
using System.Collections.Generic;

using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

public sealed class DHResInfoLoader_HeroItemComposition
{
	public DHResInfoLoader_HeroItemComposition()
	{
	}

	public bool Load(string FilePath, DHResInfoTable_HeroItemComposition OwnerTable)
	{
		if(OwnerTable == null) {
			return false;
		}
		
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if(null == XMLAsset) {
			return false;
		}
		
		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_HeroItemComposition OwnerTable)
	{
		if(OwnerTable == null) {
			return false;
		}
		
		TextAsset XMLAsset = AB.Load("HeroItemComposition", typeof(TextAsset)) as TextAsset;
		if(null == XMLAsset) {
			return false;
		}

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_HeroItemComposition OwnerTable)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream stream = new MemoryStream(bytes);
		if (null == stream) { return false; }
		
		XmlTextReader reader = new XmlTextReader(stream);
		if (null == reader) { return false; }
		reader.XmlResolver = null;
		
		while(reader.Read()) {
			if(reader.NodeType != XmlNodeType.Element) { continue; }
			
			if(reader.Name == "Data") {
				ParseNode_Item(reader, ref OwnerTable);
			}
		}
		
		reader.Close();

		#region Swap, to refabricate last.
		// Only the first three entries are examined and only indexes 1 and 2 may swap, moving the
		// component with the larger maxCompositionItemCount to index 2. Example: components A, B,
		// C with counts 2, 3, 0 give 3 > 0, so the list becomes A, C, B; equal counts leave the
		// order unchanged.
		int[] componentItemSizeList = new int[3];
		DHResInfo_HeroItemComposition[] componentItemList = new DHResInfo_HeroItemComposition[3];
		foreach(KeyValuePair<uint, DHResInfo_HeroItemComposition> keyAndValue in OwnerTable.contResourceInfo) {
			DHResInfo_HeroItemComposition curReource = keyAndValue.Value;
			if(curReource.maxCompositionItemCount < 3) {
				continue;
			}
			
			#region Setting componentItemSizeList
			for(int i = 0; i < 3; ++i) {
				componentItemList[i] = OwnerTable.contResourceInfo[curReource.compositionList[i]];
				componentItemSizeList[i] = componentItemList[i].maxCompositionItemCount;
			}
			#endregion

			#region Swap by size
			uint tempCode = 0;
			if(componentItemSizeList[1] > componentItemSizeList[2]) {
				tempCode = curReource.compositionList[1];
				curReource.compositionList[1] = curReource.compositionList[2];
				curReource.compositionList[2] = tempCode;
			}
			#endregion
		}
		#endregion
		
		return true;
	}
	
	private void ParseNode_Item(XmlTextReader Reader, ref DHResInfoTable_HeroItemComposition TargetTable)
	{
		// Stays null until UniqueCode is read, so UniqueCode must come before ComponsitionItemList
		// in each Data element.
		DHResInfo_HeroItemComposition resoureInfo = null;
		bool foundParseEnd = false;
		while(false == foundParseEnd && Reader.Read()) {
			if(foundParseEnd) { break; }

			switch(Reader.NodeType) {
			case XmlNodeType.Element:
				if(Reader.Name == "UniqueCode") {
					uint outCode = 0;
					DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out outCode, "UniqueCode");
					DHResInfo_HeroItem resource = DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo[outCode];
					// An early return here leaves the item out of this table; the rest of its Data
					// element is then read by LoadWithTextAsset, which reacts only to the next
					// Data tag.
					if(resource == null) { return; }
					if(resource.composition == null) { return; }
					resoureInfo = resource.composition;
					if(resoureInfo == null) { return; }
				}
				
				if(Reader.Name == "ComponsitionItemList") {
					string sizeText = Reader.GetAttribute("Size");
					resoureInfo.maxCompositionItemCount = XmlConvert.ToInt32(sizeText);
					
					// The array is sized from Size only when none exists yet; more component
					// elements than Size would index past its end and throw
					// IndexOutOfRangeException.
					if(resoureInfo.compositionList == null) {
						resoureInfo.compositionList = new uint[ resoureInfo.maxCompositionItemCount ];
					}
					if(resoureInfo.fabricableItemList == null) {
						resoureInfo.fabricableItemList = new LinkedList<uint>();
					}
					ParseNode_ComponsitionItemList(Reader, resoureInfo);
				}
				break;
			
			case XmlNodeType.EndElement:
				if(Reader.Name == "Data") {
					TargetTable.contResourceInfo.Add( resoureInfo.code, resoureInfo );
					foundParseEnd = true;
				}
				break;
			}
		}
	}
	
	private void ParseNode_ComponsitionItemList(XmlTextReader Reader, DHResInfo_HeroItemComposition ResourceInfo)
	{
		bool foundParseEnd = false;
		int compositionIndex = 0;
		while(false == foundParseEnd && Reader.Read()) {
			if(ResourceInfo == null) { return; }
			if(foundParseEnd) { break; }

			switch(Reader.NodeType) {
			case XmlNodeType.Element:
				if(Reader.Name == "UniqueCode_CompositionItem") {
					uint outCode = 0;
					DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out outCode, "UniqueCode_CompositionItem");
					// The code is stored before it is checked, so an unknown component stays in
					// the list; this list's parsing then stops after logging the code's high,
					// middle and low parts, and later component elements are ignored by
					// ParseNode_Item.
					ResourceInfo.compositionList[ compositionIndex ] = outCode;
					
					if(DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo.ContainsKey(outCode) == false) {
						Debug.Log("H=" + DHUniqueCodeInfo.GetHighCode(outCode) + " M=" + DHUniqueCodeInfo.GetMiddleCode(outCode) + " L=" + DHUniqueCodeInfo.GetLowCode(outCode));
						return;
					}
					
					DHResInfo_HeroItem resource = DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo[outCode];
					if(resource == null) {
						return;
					}
					if(resource.composition == null) {
						return;
					}
					if(resource.composition.fabricableItemList == null) {
						resource.composition.fabricableItemList = new LinkedList<uint>();
					}
					// Removing before appending keeps a single entry per recipe, moved to the end,
					// even when the same component is listed twice or the data is loaded again.
					resource.composition.fabricableItemList.Remove(ResourceInfo.code);
					resource.composition.fabricableItemList.AddLast(ResourceInfo.code);
					
					++compositionIndex;
				}
				break;
				
			case XmlNodeType.EndElement:
				if(Reader.Name == "ComponsitionItemList") {
					foundParseEnd = true;
				}
				break;
			}
		}
	}
}
