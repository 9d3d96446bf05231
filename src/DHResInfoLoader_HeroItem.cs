/*
 * Builds hero item records from an XML text asset, taken either from Resources by path or from an
 * AssetBundle entry, and adds them to the given table's contResourceInfo keyed by each record's
 * code. Both public entry points return false for a null table or a missing asset, then share
 * LoadWithTextAsset, which walks the document and hands each Data element to ParseNode_Item.
 * ParseNode_Item fills one DHResInfo_HeroItem from the child elements, passing TradeInfo to
 * ParseNode_TradeInfo and StatusInfo to ParseNode_StatusInfo; the latter calls SetStatus per stat
 * to write the value into the item's data object and build a display line. Each nested parser
 * reads forward on the shared reader until its own closing tag, so its caller resumes just after
 * that section.
 */
using UnityEngine;

using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

public sealed class DHResInfoLoader_HeroItem
{
	public DHResInfoLoader_HeroItem()
	{
	}

	/// <summary>
	/// Returns false when OwnerTable is null or no TextAsset is found at FilePath; otherwise
	/// returns the result of LoadWithTextAsset.
	/// </summary>
	public bool Load(string FilePath, DHResInfoTable_HeroItem OwnerTable)
	{
		if (OwnerTable == null) { return false; }

		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset) { return false; }

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_HeroItem OwnerTable)
	{
		if(OwnerTable == null) {
			return false;
		}
		
		// Unlike Load, the entry name is fixed here rather than passed in by the caller.
		TextAsset XMLAsset = AB.Load("HeroItem", typeof(TextAsset)) as TextAsset;
		if(null == XMLAsset) {
			return false;
		}
		
		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}
	
	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_HeroItem OwnerTable)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream stream = new MemoryStream(bytes);
		if (null == stream) { return false; }

		XmlTextReader reader = new XmlTextReader(stream);
		if (null == reader) { return false; }
		// With no resolver, external DTDs and entities referenced by the XML are not fetched while
		// reading.
		reader.XmlResolver = null;
		
		// Only Data start tags are acted on; ParseNode_Item consumes everything up to the matching
		// closing Data tag, so this loop next sees the node after it.
		while(reader.Read()) {
			if(reader.NodeType != XmlNodeType.Element) { continue; }
			
			if(reader.Name == "Data") {
				ParseNode_Item(reader, ref OwnerTable);
			}
		}
		
		reader.Close();

		// True is returned even when no Data element was found; a malformed number makes
		// XmlConvert throw rather than this method returning false.
		return true;
	}
	
	private void ParseNode_Item(XmlTextReader Reader, ref DHResInfoTable_HeroItem TargetTable)
	{
		DHResInfo_HeroItem resoureInfo = new DHResInfo_HeroItem(); //	※DHResInfo객체는 new를 통해서 생성해야 한다.
		
		// The record is added to the table only on reaching the closing Data tag, so a document
		// that ends before it adds nothing for this item.
		bool foundParseEnd = false;
		while(false == foundParseEnd && Reader.Read()) {
			if(resoureInfo == null) { return; }
			if(foundParseEnd) { break; }

			switch(Reader.NodeType) {
			case XmlNodeType.Element:
				// Besides the code, a new composition object carrying the same code is attached
				// here; the composition loader later finds it through the hero item table and
				// fills it, so this table must be loaded first.
				if(Reader.Name == "UniqueCode") {
					DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out resoureInfo.code, "UniqueCode");
					resoureInfo.composition = new DHResInfo_HeroItemComposition();
					resoureInfo.composition.code = resoureInfo.code;
				}
				
				// Type must follow UniqueCode, because DHHeroItemBase.Create receives the code
				// read so far; until Type is read, data is null and TradeInfo or StatusInfo
				// sections are not applied.
				if(Reader.Name == "Type") {
					string strValue = Reader.ReadString();
					resoureInfo.type = DHTypeConverter.ToHeroItemType(strValue);
					resoureInfo.data = DHHeroItemBase.Create(resoureInfo.type, resoureInfo.code);
				}
				
				if(Reader.Name == "UseType") {
					string strValue = Reader.ReadString();
					resoureInfo.useType = DHTypeConverter.ToHeroItemUseType(strValue);
				}
				
				if(Reader.Name == "CooldownTime") {
					string strValue = Reader.ReadString();
					resoureInfo.cooldownTime = XmlConvert.ToSingle(strValue);
				}
				
				// Name holds a key resolved through DHLocalization at load time, while Description
				// is stored exactly as written.
				if(Reader.Name == "Name") {
					resoureInfo.name = DHLocalization.getString(Reader.ReadString());
				}
				
				if(Reader.Name == "Description") {
					resoureInfo.description = Reader.ReadString();
				}

				if(Reader.Name == "TradeInfo") {
					ParseNode_TradeInfo( Reader, resoureInfo.data );
				}
				// The text built from the stats replaces description, so whichever of Description
				// and StatusInfo comes later in the Data element decides the final text.
				if(Reader.Name == "StatusInfo") {
					resoureInfo.description = ParseNode_StatusInfo( Reader, resoureInfo.data );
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
	
	/// <summary>
	/// Writes prices and trade limits onto Data until the closing TradeInfo tag. If Data is null it
	/// returns after one Read, leaving the rest of the section to the caller's loop, which matches
	/// none of these names.
	/// </summary>
	private void ParseNode_TradeInfo(XmlTextReader Reader, DHHeroItemBase Data)
	{
		bool foundParseEnd = false;
		while(false == foundParseEnd && Reader.Read()) {
			if(Data == null) { return; }
			if(foundParseEnd) { break; }
			
			switch(Reader.NodeType) {
			case XmlNodeType.Element:
				if(Reader.Name == "Price_Buy") {
					string strValue = Reader.ReadString();
					Data.setSoulToBuy( XmlConvert.ToInt32(strValue));
				}
				if(Reader.Name == "Price_Sell") {
					string strValue = Reader.ReadString();
					Data.setSoulToSell( XmlConvert.ToInt32(strValue));
				}
				if(Reader.Name == "RequiredHeroLevel") {
					string strValue = Reader.ReadString();
					// Stored as a signed byte, so XmlConvert.ToSByte throws OverflowException for
					// a level outside -128 to 127.
					Data.trade.requiredHeroLevel = XmlConvert.ToSByte(strValue);
				}
				if(Reader.Name == "InventorySlotCapacityMax") {
					string strValue = Reader.ReadString();
					// The literal "Infinity" is stored as -1; any other text must parse as a whole
					// number.
					if(strValue == "Infinity") {
						Data.trade.maxInventorySlotCapacity = -1;
					} else {
						Data.trade.maxInventorySlotCapacity = XmlConvert.ToInt32(strValue);
					}
				}
				if(Reader.Name == "EnablePossessionCountMax") {
					string strValue = Reader.ReadString();
					if(strValue == "Infinity") {
						Data.trade.maxEnablePossessionCount = -1;
					} else {
						Data.trade.maxEnablePossessionCount = XmlConvert.ToInt32(strValue);
					}
				}

				break;
			
			case XmlNodeType.EndElement:
				if(Reader.Name == "TradeInfo") {
					foundParseEnd = true;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Every element inside StatusInfo is treated as a stat named by its tag, with the attributes
	/// Ability, Constant and Percent. Each attribute whose text is not exactly "0" goes through
	/// SetStatus and adds one line; an absent attribute reads as null, which is not "0", so it is
	/// passed on too. Example: Strength with Ability "0", Constant "5" and Percent "10" skips
	/// Ability and yields two lines, the strength label with " +5" and with " +10%".
	/// </summary>
	private string ParseNode_StatusInfo(XmlTextReader Reader, DHHeroItemBase Data)
	{
		bool foundParseEnd = false;
		string description = string.Empty;
		while(false == foundParseEnd && Reader.Read()) {
			if(Data == null) { return string.Empty; }
			if(foundParseEnd) { break; }
			
			switch(Reader.NodeType) {
			case XmlNodeType.Element:

				string strAbility = Reader.GetAttribute("Ability");
				if( strAbility != "0"){
					description 
						+= SetStatus( Data, Reader.Name, "Ability", strAbility ) + "\n";
				}

				string strConstant = Reader.GetAttribute("Constant");
				if( strConstant != "0"){
					description 
						+= SetStatus( Data, Reader.Name, "Constant", strConstant ) + "\n";
				}

				string strPercent = Reader.GetAttribute("Percent");
				if( strPercent != "0"){
					description 
						+= SetStatus( Data, Reader.Name, "Percent", strPercent ) + "%\n";
				}


				break;
				
			case XmlNodeType.EndElement:
				if(Reader.Name == "StatusInfo") {
					foundParseEnd = true;
				}
				break;
			}
		}

		return description;
	}
	
	/// <summary>
	/// Maps the element name to the matching setter on Data.status, passing the attribute kind
	/// converted by DHTypeConverter.ToStatusDataValue and the raw text, and returns the label from
	/// DHStatusData.TempConvertStatusName followed by " +" and the value. An unlisted name calls no
	/// setter and returns an empty string, so the caller's line holds only the break.
	/// </summary>
	private string SetStatus( DHHeroItemBase Data, string ReaderName, string type, string strValue )
	{
		int statusType = DHTypeConverter.ToStatusDataValue( type );
		string description = string.Empty;
		switch(ReaderName) {
		case "Life":
			Data.status.SetLife( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.MaxLife) + " +" + strValue;
			break;
		case "RegenerateLife":
			Data.status.SetRegenerateLife( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.LifeRegeneration) + " +" + strValue;
			break;
		case "Magic":
			Data.status.SetMagic( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.MaxMagic) + " +" + strValue;
			break;
		case "RegenerateMagic":
			Data.status.SetRegenerateMagic( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.MagicRegeneration) + " +" + strValue;
			break;
		case "Strength":
			Data.status.SetStrength( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.Strength) + " +" + strValue;
			break;
		case "Agility":
			Data.status.SetAgility( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.Agility) + " +" + strValue;
			break;
		case "Intelligence":
			Data.status.SetIntelligence( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.Intelligence) + " +" + strValue;
			break;
		case "Lucky":
			Data.status.SetLucky( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.Luck) + " +" + strValue;
			break;
		case "Concentration":
			Data.status.SetConcentration( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.Focus) + " +" + strValue;
			break;
		case "PhysicalDamage":
			Data.status.SetPhysicalDamage( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.PhysicalAttack) + " +" + strValue;
			break;
		case "PhysicalDefence":
			Data.status.SetPhysicalDefence( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.PhysicalDefence) + " +" + strValue;
			break;
		case "PhysicalPenetration":
			Data.status.SetPhysicalPenetration( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.IgnorePhysicalDefence) + " +" + strValue;
			break;
		case "MagicalDamage":
			Data.status.SetMagicalDamage( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.MagicalAttack) + " +" + strValue;
			break;
		case "MagicalDefence":
			Data.status.SetMagicalDefence( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.MagicalDefence) + " +" + strValue;
			break;
		case "MagicalPenetration":
			Data.status.SetMagicalPenetration( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.IgnoreMagicalDefence) + " +" + strValue;
			break;
		case "MoveSpeed":
			Data.status.SetMoveSpeed( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.MoveSpeed) + " +" + strValue;
			break;
		case "CriticalStrike":
			Data.status.SetCriticalStrike( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.CriticalStroke) + " +" + strValue;
			break;
		case "Evasion":
			Data.status.SetEvasion( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.Dodge) + " +" + strValue;
			break;
		case "ExtraExperience":
			Data.status.SetExtraExperience( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.ExpPoint) + " +" + strValue;
			break;
		case "ExtraInPlayMoney":
			Data.status.SetExtraInPlayMoney( statusType, strValue );
			description 
				= DHStatusData.TempConvertStatusName ((int)DHStatusType.Gold) + " +" + strValue;
			break;
		}

		return description;
	}
}
