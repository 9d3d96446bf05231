/*
 * Reads an XML text asset into a table that maps each form code to its socket bones. The asset
 * comes either from Resources by path or from an asset bundle under the fixed name "SocketBone".
 * Parsing is a chain of readers sharing one XmlTextReader. Each ParseNode_ method reads forward
 * until its own closing tag, so when it returns, its caller continues right after that element.
 */
using System.IO;
using System.Text;
using System.Xml;

using UnityEngine;

public sealed class DHResInfoLoader_SocketBone
{
	public DHResInfoLoader_SocketBone()
	{
	}

	public bool Load(string FilePath, DHResInfoTable_SocketBone OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_SocketBone OwnerTable)
	{
		if (null == OwnerTable)
			return false;

		// The asset name is fixed, so the bundle must hold the text asset under "SocketBone".
		TextAsset XMLAsset = AB.Load("SocketBone", typeof(TextAsset)) as TextAsset;
		if (null == XMLAsset)
			return false;

		return LoadWithTextAsset(XMLAsset, OwnerTable);
	}

	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_SocketBone OwnerTable)
	{
		// The asset's text is re-encoded as UTF-8 bytes so that XmlTextReader can read it from a
		// stream.
		byte[] byteArray = Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream stream = new MemoryStream(byteArray);
		if (null == stream)
			return false;

		XmlTextReader Reader = new XmlTextReader(stream);
		if (null == Reader)
			return false;

		// With no resolver, external DTDs and entities are not fetched while reading.
		Reader.XmlResolver = null;

		// Only Data elements are acted on here; ParseNode_Data consumes everything through
		// </Data>, so its children are never seen by this loop.
		while (Reader.Read())
		{
			XmlNodeType NType = Reader.NodeType;
			if (XmlNodeType.Element != NType)
				continue;

			if (Reader.Name == "Data")
				ParseNode_Data(Reader, ref OwnerTable);
		}

		// Returns true once reading ends; a malformed document makes Read throw XmlException
		// instead.
		Reader.Close();
		return true;
	}

	private void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_SocketBone TargetTable)
	{
		DHResInfo_SocketBone Info = new DHResInfo_SocketBone();
		if (null == Info)
			return;

		bool bFinish = false;

		while (false == bFinish && Reader.Read())
		{
			if (bFinish)
				break;

			switch (Reader.NodeType)
			{
				case XmlNodeType.Element:
					if (Reader.Name == "FormCode")
					{
						// ReadString leaves the reader on the closing </FormCode>, so the
						// SocketBoneList check below does not match on the same pass.
						string Str = Reader.ReadString();
						Info.formCode = DHTypeConverter.ToEntityForm(Str);
					}

					if (Reader.Name == "SocketBoneList")
					{
						ParseNode_SocketBoneList(Reader, ref Info);
					}
					break;

				case XmlNodeType.EndElement:
					if (Reader.Name == "Data")
					{
						// The entry is added only when </Data> is reached, keyed by formCode; if
						// FormCode is absent, the key is whatever value the new info object was
						// constructed with.
						TargetTable.contResourceInfo.Add(Info.formCode, Info);
						bFinish = true;
					}
					break;
			}
		}
	}

	private void ParseNode_SocketBoneList(XmlTextReader Reader, ref DHResInfo_SocketBone TargetInfo)
	{
		if (null == TargetInfo)
			return;

		bool bFinish = false;
		while (false == bFinish && Reader.Read())
		{
			if (bFinish)
				break;

			switch (Reader.NodeType)
			{
				case XmlNodeType.Element:
					if (Reader.Name == "SocketBone")
					{
						ParseNode_SocketBone(Reader, ref TargetInfo);
					}
					break;

				case XmlNodeType.EndElement:
					if (Reader.Name == "SocketBoneList")
					{
						bFinish = true;
					}
					break;
			}
		}
	}

	private void ParseNode_SocketBone(XmlTextReader Reader, ref DHResInfo_SocketBone TargetInfo)
	{
		if (null == TargetInfo)
			return;

		// Type and name are reset for every SocketBone, so a missing Type child stores Invalid and
		// a missing TransformName stores null.
		DHGameDataDefine.SocketBoneType eSocketBoneType = DHGameDataDefine.SocketBoneType.Invalid;
		string SocketBoneName = null;
		bool bFinish = false;

		while (false == bFinish && Reader.Read())
		{
			if (bFinish)
				break;

			switch (Reader.NodeType)
			{
				case XmlNodeType.Element:
					if (Reader.Name == "Type")
					{
						string Str = Reader.ReadString();
						eSocketBoneType = DHTypeConverter.ToSocketBoneType(Str);
					}

					if (Reader.Name == "TransformName")
					{
                        SocketBoneName = Reader.ReadString();
					}
					
					break;

				case XmlNodeType.EndElement:
					if (Reader.Name == "SocketBone")
					{
						// Each SocketBone element adds exactly one type-to-name pair, at its
						// closing tag.
						TargetInfo.contSocketBone.Add(eSocketBoneType, SocketBoneName);
						bFinish = true;
					}
					break;
			}
		}
	}
}
