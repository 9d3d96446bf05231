/*
 * Loads popup-message XML from Resources or from the asset bundle entry "GUIPopupMessage". Each
 * Data element becomes a DHResInfo_GUIPopupMessage holding its DEFID, FormCode and message text,
 * which is added to the owner table. Unlike the other message loaders, the table key is the DEFID
 * value (entityCode), and the message text is kept as written.
 */
using UnityEngine;
using System.IO;
using System.Xml;

public sealed class DHResInfoLoader_GUIPopupMessage
{	
	//. 불러들인 XML파일로 Resource를 세팅
	public bool Load(string FilePath, DHResInfoTable_GUIPopupMessage OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_GUIPopupMessage OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// Load XML file
		TextAsset XMLAsset = AB.Load("GUIPopupMessage", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_GUIPopupMessage OwnerTable)
	{		
		// XmlTextReader로 TextAsset의 text를 빠르게 읽기위해
		byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream stream = new MemoryStream(byteArray);
		if (null == stream)
			return false;
		XmlTextReader reader = new XmlTextReader(stream);
		if (null == reader)
			return false;
		// Setting XmlResolver to null stops the reader from fetching external DTDs or entities
		// that the text refers to.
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
	private void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_GUIPopupMessage TargetTable)
	{
		DHResInfo_GUIPopupMessage newData = new DHResInfo_GUIPopupMessage();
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
					if (Reader.Name == "DEFID")
					{
						string strValue = Reader.ReadString();
						// DEFID becomes entityCode, which is also the key used at the Data end
						// tag; FormCode is stored alongside and takes no part in the key.
						newData.entityCode = XmlConvert.ToInt32(strValue);
					}
					// code
					if (Reader.Name == "FormCode")
					{
						string strValue = Reader.ReadString();
						newData.formCode = XmlConvert.ToInt32(strValue);
					}
					// PopupMessage
					if (Reader.Name == "PopupMessage")
					{
						// Stored as raw text, without the DHLocalization.getString lookup that the
						// other message loaders apply.
						newData.PopupMessage = Reader.ReadString();
					}
					break;

				case XmlNodeType.EndElement:
					// End note
					if (Reader.Name == "Data")
					{
						TargetTable.contResourceInfo.Add(newData.entityCode, newData);
						exitFlag = true;
					}
					break;
			}
		}
	}
};
