/*
 * Loads play-message XML from Resources or from the asset bundle entry "GUIPlayMessage" and adds
 * one DHResInfo_GUIPlayMessage per Data element to the owner table, keyed by the DEFCode value.
 * The fields inside Data may appear in any order, and the record is stored only when its Data end
 * tag is met.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public sealed class DHResInfoLoader_GUIPlayMessage
{
	//. 불러들인 XML파일로 Resource를 세팅
	public bool Load(string FilePath, DHResInfoTable_GUIPlayMessage OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_GUIPlayMessage OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = AB.Load("GUIPlayMessage", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_GUIPlayMessage OwnerTable)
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
	private void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_GUIPlayMessage TargetTable)
	{
		DHResInfo_GUIPlayMessage newData = new DHResInfo_GUIPlayMessage();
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
					// code
					if (Reader.Name == "DEFCode")
					{
						string strValue = Reader.ReadString();
						// The code is parsed directly here, not through
						// DHResourceInfoLoader.ParseNode_UniqueCode as the gem and main-message
						// loaders do, so DEFCode must be plain integer text. A missing DEFCode
						// leaves code at whatever a new DHResInfo_GUIPlayMessage starts with.
						newData.code = XmlConvert.ToInt32(strValue);
					}
					// Text
					if (Reader.Name == "Text")
					{
						string strValue = Reader.ReadString();
						// content stores what DHLocalization.getString returns for the Text value,
						// not the value itself.
						newData.content = DHLocalization.getString(strValue);
					}
					if (Reader.Name == "DisplayTime")
					{
						string strValue = Reader.ReadString();
						// XmlConvert is culture-invariant, so "1.5" gives 1.5f even on a device
						// whose locale uses a decimal comma.
						newData.displayTime = XmlConvert.ToSingle(strValue);
					}
					// SoundType
					if (Reader.Name == "SoundType")
					{
						string strValue = Reader.ReadString();
						newData.soundType = DHTypeConverter.ToSoundType(strValue);
					}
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
};
