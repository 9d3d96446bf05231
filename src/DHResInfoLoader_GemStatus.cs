/*
 * Loads gem definitions from XML (a Resources path or the asset bundle entry "GemStatus") into the
 * owner table, one DHResInfo_GemStatus per Data element, keyed by its code. ParseNode_Data fills
 * the name, info, type and enable flag, and creates the gem object through DHGemBase.Create from
 * the type and the code already read. TradeInfo and StatusInfo children are then parsed into that
 * object by their own loops, which share the reader and return after their own end tag. StatusInfo
 * children carry Ability, Constant and Percent attributes, and SetStatus routes each non-"0" value
 * to the matching setter on the gem's status.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public sealed class DHResInfoLoader_GemStatus
{
	//. 불러들인 XML파일로 Resource를 세팅
	public bool Load(string FilePath, DHResInfoTable_GemStatus OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_GemStatus OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = AB.Load("GemStatus", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_GemStatus OwnerTable)
	{
		// XmlTextReader로 TextAsset의 text를 빠르게 읽기위해
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream stream = new MemoryStream(byteArray);
		if (null == stream)
			return false;
		XmlTextReader reader = new XmlTextReader(stream);
		if (null == reader)
			return false;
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
	private void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_GemStatus TargetTable)
	{
		DHResInfo_GemStatus newData = new DHResInfo_GemStatus();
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
					// Name
					if (Reader.Name == "Name")
					{
						string strValue = Reader.ReadString();
						// Unlike ItemInfo below, the Name text goes through
						// DHLocalization.getString and its result is stored.
						newData.ItemName = DHLocalization.getString(strValue);
					}
					// ItemInfo
					if (Reader.Name == "ItemInfo")
					{
						newData.ItemInfo = Reader.ReadString();
					}
					// Type
					if (Reader.Name == "Type")
					{
						string strValue = Reader.ReadString();
						newData.type = DHTypeConverter.ToGemType(strValue);
						// The gem object is built from the type and the code read so far, so
						// UniqueCode must precede Type, and TradeInfo and StatusInfo must follow
						// it. A later Type element replaces the object and drops values already
						// set on it.
						newData.data = DHGemBase.Create(newData.type, newData.code);						
					}
					// enable
					if (Reader.Name == "Enable")
					{
						newData.enable = Reader.ReadString();
					}
					// TradeInfo
					if (Reader.Name == "TradeInfo")
						ParseNode_TradeInfo(Reader, newData.data);
					// StatusInfo
					if (Reader.Name == "StatusInfo")
						ParseNode_StatusInfo(Reader, newData.data);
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
			// This is checked after Read, as in ParseNode_StatusInfo, so with no gem object one
			// node is consumed. The remaining children fall back to ParseNode_Data, where their
			// names don't match and they are ignored.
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
						// ToSByte only accepts -128 to 127, so a level such as "200" throws an
						// OverflowException out of Load.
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

	// StatusInfo
	private void ParseNode_StatusInfo(XmlTextReader Reader, DHGemBase Data)
	{
		bool exitFlag = false;
		while (false == exitFlag && Reader.Read())
		{
			if (null == Data)
				return;
			
			if (exitFlag)
				break;

			XmlNodeType type = Reader.NodeType;
			switch (type)
			{
				case XmlNodeType.Element:
					// Every child element is processed whatever its name, and names SetStatus
					// doesn't know are dropped there. The test is textual: a missing attribute
					// gives null, and "0.0" or "00" also differ from "0", so each of those still
					// reaches SetStatus.
					string strAbility = Reader.GetAttribute("Ability");
					if (strAbility != "0")
						SetStatus(Data,Reader.Name,"Ability",strAbility);
					string strConstant = Reader.GetAttribute("Constant");
					if (strConstant != "0")
						SetStatus(Data,Reader.Name,"Constant",strConstant);
					string strPercent = Reader.GetAttribute("Percent");
					if (strPercent != "0")
						SetStatus(Data,Reader.Name,"Percent",strPercent);
					break;
				
				case XmlNodeType.EndElement:
					// End StatusInfo
					if (Reader.Name == "StatusInfo")
						exitFlag = true;
					break;
			}
		}
	}
	
	private void SetStatus(DHGemBase Data, string ReaderName, string type, string strValue)
	{
		// The attribute name ("Ability", "Constant" or "Percent") is converted by
		// DHTypeConverter.ToStatusDataValue into the int that every setter receives. The value
		// itself stays an unparsed string here.
		int statusType = DHTypeConverter.ToStatusDataValue(type);
		switch (ReaderName)
		{
		case "Life":              Data.status.SetLife(statusType, strValue);               break;
		case "RegenerateLife":    Data.status.SetRegenerateLife(statusType, strValue);     break;
		case "Magic":             Data.status.SetMagic(statusType, strValue);              break;
		case "RegenerateMagic":   Data.status.SetRegenerateMagic(statusType, strValue);    break;
		case "Strength":          Data.status.SetStrength(statusType, strValue);           break;
		case "Agility":           Data.status.SetAgility(statusType, strValue);            break;
		case "Intelligence":      Data.status.SetIntelligence(statusType, strValue);       break;
		case "Lucky":             Data.status.SetLucky(statusType, strValue);              break;
		case "Concentration":     Data.status.SetConcentration(statusType, strValue);      break;
		case "PhysicalDamage":    Data.status.SetPhysicalDamage(statusType, strValue);     break;
		case "PhysicalDefence":   Data.status.SetPhysicalDefence(statusType, strValue);    break;
		case "PhysicalPenetration": Data.status.SetPhysicalPenetration(statusType, strValue); break;
		case "MagicalDamage":     Data.status.SetMagicalDamage(statusType, strValue);      break;
		case "MagicalDefence":    Data.status.SetMagicalDefence(statusType, strValue);     break;
		case "MagicalPenetration": Data.status.SetMagicalPenetration(statusType, strValue);break;
		case "MoveSpeed":         Data.status.SetMoveSpeed(statusType, strValue);          break;
		case "CriticalStrike":    Data.status.SetCriticalStrike(statusType, strValue);     break;
		case "Evasion":           Data.status.SetEvasion(statusType, strValue);            break;
		case "ExtraExperience":   Data.status.SetExtraExperience(statusType, strValue);    break;
		// The XML name ExtraGameMoney maps to SetExtraInPlayMoney, and any element name not listed
		// falls through the switch with no effect.
		case "ExtraGameMoney":    Data.status.SetExtraInPlayMoney(statusType, strValue);   break;
		}
	}
};
