/*
 * Loads main-message XML from Resources or from the asset bundle entry "GUIMainMessage" and stores
 * one record per Data element in the owner table's contResourceInfo, keyed by the code cast to
 * int. Besides Data, the top-level loop also reads a Language element into the langType field, the
 * only state the loader keeps between calls.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public sealed class DHResInfoLoader_GUIMainMessage
{
	//. 불러들인 XML파일로 Resource를 세팅
	public bool Load(string FilePath, DHResInfoTable_GUIMainMessage OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_GUIMainMessage OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = AB.Load("GUIMainMessage", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_GUIMainMessage OwnerTable)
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
				// Matching is exact: "Kor" or "Eng" set langType, and any other text leaves it as
				// it was, which on a fresh loader is kor, the enum's zero value.
				if (reader.Name == "Language")
				{
					string strLanguage = reader.ReadString();
					if(strLanguage == "Kor")
						langType = Language.kor;
					else if(strLanguage == "Eng")
						langType = Language.eng;
				}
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
	private void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_GUIMainMessage TargetTable)
	{
		DHResInfo_GUIMainMessage newData = new DHResInfo_GUIMainMessage();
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
					// Message
					if (Reader.Name == "Message")
					{
						string strValue = Reader.ReadString();
						// The record keeps what DHLocalization.getString returns for the element
						// text, not the raw text.
						newData.Message = DHLocalization.getString(strValue);
					}
					break;

				case XmlNodeType.EndElement:
					// End note
					if (Reader.Name == "Data")
					{
						// A record is added only at its closing Data tag, so a Data block cut off
						// before its end tag never reaches the table.
						TargetTable.contResourceInfo.Add((int)newData.code, newData);
						exitFlag = true;
					}
					break;
			}
		}
	}


	private enum Language
	{
		kor,
		eng,
	}

	private Language langType;
};
