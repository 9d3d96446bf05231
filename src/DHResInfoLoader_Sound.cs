/*
 * Loads sound definitions from an XML text asset into a table keyed by sound type. The asset is
 * found either in Resources by path or in an asset bundle under "Sound". The outer loop hands each
 * Data element to ParseNode_Data. That method reads forward through the shared reader until
 * </Data>, filling one DHResInfo_Sound from its Type, FilePath and DefaultVolumn children.
 */
using System.IO;
using System.Text;
using System.Xml;

using Object = System.Object;
using UnityEngine;

public class DHResInfoLoader_Sound
{
	public DHResInfoLoader_Sound()
	{
	}

	public bool Load(string FilePath, DHResInfoTable_Sound OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_Sound OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		TextAsset XMLAsset = AB.Load("Sound", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_Sound OwnerTable)
	{
		byte[] byteArray = Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream stream = new MemoryStream(byteArray);
		if (null == stream)
			return false;

		XmlTextReader Reader = new XmlTextReader(stream);
		if (null == Reader)
			return false;

		// With no resolver, external DTDs and entities are not fetched.
		Reader.XmlResolver = null;

		while (Reader.Read())
		{
			XmlNodeType NType = Reader.NodeType;
			if (XmlNodeType.Element != NType)
				continue;

			if (Reader.Name == "Data")
				ParseNode_Data(Reader, ref OwnerTable);
		}

		Reader.Close();
		return true;
	}

	private void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_Sound TargetTable)
	{
		DHResInfo_Sound Info = new DHResInfo_Sound();
		bool bFinish = false;

		while (false == bFinish && Reader.Read())
		{
			if (bFinish)
				break;

			switch (Reader.NodeType)
			{
				case XmlNodeType.Element:
					// Each ReadString moves the reader onto that child's closing tag, so only one
					// of these checks can match per element.
					if (Reader.Name == "Type")
					{
						string Str = Reader.ReadString();
						Info.type = DHTypeConverter.ToSoundType(Str);
					}

					if (Reader.Name == "FilePath")
					{
						Info.filePath = Reader.ReadString();
					}

					if (Reader.Name == "DefaultVolumn")
					{
						string Str = Reader.ReadString();
						// XmlConvert parses the invariant XML number format, so "0.75" gives 0.75f
						// under any locale; malformed text throws FormatException.
						Info.defaultVolumn = XmlConvert.ToSingle(Str);
					}
					break;

				case XmlNodeType.EndElement:
					if (Reader.Name == "Data")
					{
						// When a Data element repeats a sound type already in the table, the
						// earlier entry is kept and this one is logged and dropped.
						if (true == TargetTable.contResourceInfo.ContainsKey(Info.type))
						{
							Debug.Log("There is a key =" + Info.code);
							bFinish = true;
							break;
						}

						TargetTable.contResourceInfo.Add(Info.type, Info);
						bFinish = true;
					}
					break;
			}
		}
	}
}
