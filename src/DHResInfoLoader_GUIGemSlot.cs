/*
 * Reads gem-slot XML, from Resources by path or from the asset bundle entry "GUIGemSlot", into the
 * owner table's contResourceInfo. LoadWithTextAsset walks the document and hands each Data element
 * to ParseNode_Data. ParseNode_Data builds one record, passes a TradeInfo child to
 * ParseNode_TradeInfo and adds the record under its code at the Data end tag. All of them share
 * one reader, and each stops on its own end tag.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public sealed class DHResInfoLoader_GUIGemSlot
{
	//. 불러들인 XML파일로 Resource를 세팅
	public bool Load(string FilePath, DHResInfoTable_GUIGemSlot OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_GUIGemSlot OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = AB.Load("GUIGemSlot", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_GUIGemSlot OwnerTable)
	{
		// XmlTextReader로 TextAsset의 text를 빠르게 읽기위해
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream stream = new MemoryStream(byteArray);
		if (null == stream)
			return false;
		XmlTextReader reader = new XmlTextReader(stream);
		if (null == reader)
			return false;
		// With no resolver, the reader does not fetch external DTDs or entities that the text
		// refers to.
		reader.XmlResolver = null;

		while (reader.Read())
		{
			XmlNodeType type = reader.NodeType;
			switch (type)
			{
				case XmlNodeType.Element:
					if (reader.Name == "Data")
					{
						ParseNode_Data(reader, ref OwnerTable);
					}
					break;
			}
		}

		reader.Close();
		return true;
	}

	// Data
	private void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_GUIGemSlot TargetTable)
	{
		DHResInfo_GUIGemSlot newData = new DHResInfo_GUIGemSlot();
		if (null == newData)
			return;

		bool exitFlag = false;
		while (false == exitFlag && Reader.Read())
		{
			if (exitFlag)
				break;

			XmlNodeType type = Reader.NodeType;
			switch (type)
			{
				case XmlNodeType.Element:
					// Code
					if (Reader.Name == "UniqueCode")
						DHResourceInfoLoader.ParseNode_UniqueCode(Reader, out newData.code, "UniqueCode");
					// ItemName
					if (Reader.Name == "ItemName")
					{
						newData.ItemName = Reader.ReadString();
					}
					// Type
					if (Reader.Name == "Type")
					{
						// The DHGemBase is built from the code read so far, so UniqueCode must
						// come before Type inside Data. It also replaces any earlier data object,
						// so TradeInfo must come after Type.
						string strValue = Reader.ReadString();
						newData.type = XmlConvert.ToInt32(strValue);
						newData.data = new DHGemBase(newData.code);						
					}
					// TradeInfo
					if (Reader.Name == "TradeInfo")
						ParseNode_TradeInfo(Reader, newData.data);
					break;

				case XmlNodeType.EndElement:
					// End note
					if (Reader.Name == "Data")
					{
						TargetTable.contResourceInfo.Add(newData.code, newData);
						exitFlag = true;
					}
					break;
			}
		}
	}

	// TradeInfo
	private void ParseNode_TradeInfo(XmlTextReader Reader, DHGemBase Data)
	{
		bool exitFlag = false;
		while (false == exitFlag && Reader.Read())
		{
			// This is checked after Read, so when Type was missing one node is consumed here. The
			// remaining TradeInfo children are then left to ParseNode_Data, where none of their
			// names match.
			if (null == Data)
				return;
			
			if (exitFlag)
				break;

			XmlNodeType type = Reader.NodeType;
			switch (type)
			{
				case XmlNodeType.Element:
					// Price_Gold
					if (Reader.Name == "Price_Gold")
					{
						string strValue = Reader.ReadString();
						Data.trade.price_Gold = XmlConvert.ToInt32(strValue);
					}
					// Price_Gem
					if (Reader.Name == "Price_Gem")
					{
						string strValue = Reader.ReadString();
						Data.trade.price_Gem = XmlConvert.ToInt32(strValue);
					}
					// RequiredHeroLevel
					if (Reader.Name == "RequiredHeroLevel")
					{
						string strValue = Reader.ReadString();
						Data.trade.requiredClientLevel = XmlConvert.ToSByte(strValue);
					}
					break;

				case XmlNodeType.EndElement:
					// End TradeInfo
					if (Reader.Name == "TradeInfo")
						exitFlag = true;
					break;
			}
		}
	}
};
