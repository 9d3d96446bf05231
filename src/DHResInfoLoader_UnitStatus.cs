/*
 * Reads the UnitStatus XML, from Resources or from an asset bundle, into the owner table as one
 * DHResInfo_UnitStatus per Data element, keyed by its unique code. Both public loads find the
 * TextAsset and hand it to LoadWithTextAsset, which scans for Data elements. ParseNode_Data,
 * ParseNode_Level and ParseNode_StatusInfo share one reader: each reads forward until its own end
 * element and returns there, so the caller's loop carries on from the next node. Status attributes
 * reach DHStatusData through SetStatus.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

/// <summary>
/// Loads the UnitStatus design table: per unit its costs, skin items, active skills and the status of each level.
/// </summary>
public sealed class DHResInfoLoader_UnitStatus
{
	public DHResInfoLoader_UnitStatus()
	{
	}

	public bool Load(string FilePath, DHResInfoTable_UnitStatus OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Resources.Load takes a path under a Resources folder without the file extension; a
		// missing asset, or one that is not text, gives null and the load fails.
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_UnitStatus OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Inside the bundle the table always has the fixed name "UnitStatus", whatever the bundle
		// is called.
		TextAsset XMLAsset = AB.Load("UnitStatus", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_UnitStatus OwnerTable)
	{
		XmlTextReader Reader = new XmlTextReader(new MemoryStream(Encoding.UTF8.GetBytes(XMLAsset.text)));
		// With no resolver, external DTDs and entities are not fetched.
		Reader.XmlResolver = null;

		while (Reader.Read())
		{
			if (XmlNodeType.Element != Reader.NodeType)
				continue;

			if (Reader.Name == "Data")
				ParseNode_Data(Reader, OwnerTable);
		}

		Reader.Close();
		// True whenever the asset was found, even if it held no Data element; malformed XML throws
		// out of Read instead of returning false.
		return true;
	}

	private void ParseNode_Data(XmlTextReader Reader, DHResInfoTable_UnitStatus TargetTable)
	{
		DHResInfo_UnitStatus Info = new DHResInfo_UnitStatus();
		List<DHResInfo_UnitStatus.PerLevel> contLevel = new List<DHResInfo_UnitStatus.PerLevel>();
		List<int> contSkill = new List<int>();

		bool bFinish = false;
		// If the document ends before the Data end element, this entry is never added to the
		// table.
		while (false == bFinish && Reader.Read())
		{
			switch (Reader.NodeType)
			{
			case XmlNodeType.Element:
				if (Reader.Name == "UniqueCode")
					DHResourceInfoLoader.ParseNode_UniqueCode(Reader, out Info.entityCode, "UniqueCode");
				if (Reader.Name == "TypeInfo")
					Info.typeInfo = DHGameDataDefine.ToEntityType(Reader.ReadString());
				if (Reader.Name == "Cost_GameMoney")
					Info.cost_GameMoney = DHTypeConverter.ToGameMoney(Reader.ReadString());
				if (Reader.Name == "Cost_GameCash")
					Info.cost_GUIGameCash = DHTypeConverter.ToGameCash(Reader.ReadString());
				if (Reader.Name == "Cost_EventGameMoney")
					Info.Cost_EventGameMoney = DHTypeConverter.ToGameMoney(Reader.ReadString());
				if (Reader.Name == "Cost_EventGameCash")
					Info.Cost_GUIEventGameCash = DHTypeConverter.ToGameCash(Reader.ReadString());
				if (Reader.Name == "SkinItemAmount")
					Info.SkinItemAmount = XmlConvert.ToInt32(Reader.ReadString());
				if (Reader.Name == "SkinItemCash")
					Info.SkinItemCash = DHTypeConverter.ToGameCash(Reader.ReadString());
				if (Reader.Name == "SkinItemMoney")
					Info.SkinItemMoney = DHTypeConverter.ToGameMoney(Reader.ReadString());
				if (Reader.Name == "SpriteName")
					Info.SpriteName = Reader.ReadString();
				if (Reader.Name == "RecordName")
					Info.RecordName = Reader.ReadString();
				// Skills are kept in document order and are only copied into the entry once the
				// Data end element is reached.
				if (Reader.Name == "ActiveSkill")
					contSkill.Add((int)DHTypeConverter.ToSkillIdentifier(Reader.ReadString()));
				// ParseNode_Level reads through its own end element, so levels are stored in
				// document order and index 0 is the first Level listed.
				if (Reader.Name == "Level")
					contLevel.Add(ParseNode_Level(Reader));
				break;

			case XmlNodeType.EndElement:
				if (Reader.Name == "Data")
				{
					Info.contStatusPerLevel = contLevel.ToArray();
					// Only as many skills as activeSkillList holds are copied. For example, five
					// ActiveSkill elements and four slots drop the fifth; fewer skills leave the
					// remaining slots unchanged.
					for (int i = 0; i < contSkill.Count && i < Info.skillData.activeSkillList.Length; ++i)
						Info.skillData.activeSkillList[i] = contSkill[i];

					// Dictionary.Add throws on a duplicate key, which stops the load. An empty
					// UniqueCode element gives code 0.
					TargetTable.contResourceInfo.Add(Info.entityCode, Info);
					bFinish = true;
				}
				break;
			}
		}
	}

	private DHResInfo_UnitStatus.PerLevel ParseNode_Level(XmlTextReader Reader)
	{
		DHResInfo_UnitStatus.PerLevel LevelInfo = new DHResInfo_UnitStatus.PerLevel();

		bool bFinish = false;
		// Nested StatusInfo is read to its own end by ParseNode_StatusInfo, so only Level's end
		// element can stop this loop.
		while (false == bFinish && Reader.Read())
		{
			switch (Reader.NodeType)
			{
			case XmlNodeType.Element:
				if (Reader.Name == "RequiredExperience")
					LevelInfo.requiredExperience = XmlConvert.ToInt32(Reader.ReadString());
				if (Reader.Name == "GetSkillPoint")
					LevelInfo.getSkillPoint = XmlConvert.ToInt32(Reader.ReadString());
				if (Reader.Name == "DefaultSkillProcessTime")
					LevelInfo.defaultSkillProcessTime = XmlConvert.ToSingle(Reader.ReadString());
				if (Reader.Name == "CompensationExperience")
					LevelInfo.compensationExperience = XmlConvert.ToInt32(Reader.ReadString());
				if (Reader.Name == "CompensationMoney")
					LevelInfo.compensationMoney = DHTypeConverter.ToInPlayMoney(Reader.ReadString());
				// The level's status object is filled in place.
				if (Reader.Name == "StatusInfo")
					ParseNode_StatusInfo(Reader, LevelInfo.status);
				break;

			case XmlNodeType.EndElement:
				if (Reader.Name == "Level")
					bFinish = true;
				break;
			}
		}
		return LevelInfo;
	}

	// <StatusInfo><Life Ability="0" Constant="450" Percent="0" /> ...</StatusInfo>
	private void ParseNode_StatusInfo(XmlTextReader Reader, DHStatusData Status)
	{
		bool bFinish = false;
		while (false == bFinish && Reader.Read())
		{
			switch (Reader.NodeType)
			{
			case XmlNodeType.Element:
				// <Life Ability="0" Constant="450" Percent="0" /> sets only Constant 450. Missing
				// attributes and the exact string "0" are skipped; "0.0" would still be set.
				foreach (string valueType in new string[] { "Ability", "Constant", "Percent" })
				{
					string value = Reader.GetAttribute(valueType);
					if (null != value && "0" != value)
						SetStatus(Status, Reader.Name, DHTypeConverter.ToStatusDataValue(valueType), value);
				}
				break;

			case XmlNodeType.EndElement:
				// Self-closing children give no EndElement, so only StatusInfo's end stops the
				// loop.
				if (Reader.Name == "StatusInfo")
					bFinish = true;
				break;
			}
		}
	}

	private void SetStatus(DHStatusData Status, string StatusName, int ValueType, string Value)
	{
		// A status name not listed here is ignored.
		switch (StatusName)
		{
		case "Life":				Status.SetLife(ValueType, Value);				break;
		case "RegenerateLife":		Status.SetRegenerateLife(ValueType, Value);		break;
		case "Magic":				Status.SetMagic(ValueType, Value);				break;
		case "RegenerateMagic":		Status.SetRegenerateMagic(ValueType, Value);	break;
		case "Strength":			Status.SetStrength(ValueType, Value);			break;
		case "Agility":				Status.SetAgility(ValueType, Value);			break;
		case "Intelligence":		Status.SetIntelligence(ValueType, Value);		break;
		case "Lucky":				Status.SetLucky(ValueType, Value);				break;
		case "Concentration":		Status.SetConcentration(ValueType, Value);		break;
		case "PhysicalDamage":		Status.SetPhysicalDamage(ValueType, Value);		break;
		case "PhysicalDefence":		Status.SetPhysicalDefence(ValueType, Value);	break;
		case "PhysicalPenetration":	Status.SetPhysicalPenetration(ValueType, Value);	break;
		case "MagicalDamage":		Status.SetMagicalDamage(ValueType, Value);		break;
		case "MagicalDefence":		Status.SetMagicalDefence(ValueType, Value);		break;
		case "MagicalPenetration":	Status.SetMagicalPenetration(ValueType, Value);	break;
		case "MoveSpeed":			Status.SetMoveSpeed(ValueType, Value);			break;
		case "CriticalStrike":		Status.SetCriticalStrike(ValueType, Value);		break;
		case "Evasion":				Status.SetEvasion(ValueType, Value);			break;
		}
	}
}
