/*
 * Loads cache-prefab entries from an XML text asset, taken from Resources by path or from the
 * bundle entry "CachePrefab", into a table keyed by resource code. Both public loaders reject a
 * null table or missing asset with false, then pass the asset to a shared scanner that finds each
 * Data element. ParseNode_Data reads that element's DEFCode and FilePath children into one info
 * object and adds it to the table's contResourceInfo dictionary. Both loops share one reader, so
 * parsing a Data element moves the outer scan past it.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using System.IO;
public sealed class DHResInfoLoader_CachePrefab{
	/// <summary>
	/// constructor
	/// </summary>
	public DHResInfoLoader_CachePrefab(){
	}
	/// <summary>
	/// Load
	/// </summary>
	public bool Load(String FilePath, DHResInfoTable_CachePrefab OwnerTable){
		if(OwnerTable == null){
			return (false);
		}
		
		TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
		if(null == XMLAsset){
			return (false);
		}
		
		return (LoadWithTextAsset(XMLAsset, OwnerTable));
	}
	
	/// <summary>
	/// 번들에서 읽어들입니다.
	/// </summary>
	public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_CachePrefab OwnerTable){
		if(OwnerTable == null){
			return (false);
		}
		
		TextAsset XMLAsset = AB.Load ("CachePrefab", typeof(TextAsset)) as TextAsset;
		if(null == XMLAsset){
			return (false);
		}
		
		return (LoadWithTextAsset(XMLAsset, OwnerTable));
	}
	
	/// <summary>
	/// LoadWithTextAsset
	/// </summary>
	/// <returns><c>true</c>, if with text asset was loaded, <c>false</c> otherwise.</returns>
	/// <param name="XMLAsset">XMLAsset.</param>
	/// <param name="OwnerTable">Owner table.</param>
	private bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_CachePrefab OwnerTable)
	{
		byte[] bytes;
		// The asset text is re-encoded as UTF-8 bytes so the XmlTextReader can read it from a
		// memory stream.
		bytes = System.Text.Encoding.UTF8.GetBytes(XMLAsset.text);
		
		System.IO.MemoryStream ms;
		ms = new System.IO.MemoryStream(bytes);
		System.Xml.XmlTextReader Reader;
		Reader = new System.Xml.XmlTextReader(ms);
		// With no resolver, external resources named in the XML are not fetched.
		Reader.XmlResolver = null;
		
		while(Reader.Read()){
			switch(Reader.NodeType){
			case XmlNodeType.Element:
				if("Data" == Reader.Name){
					// This call consumes nodes up to the matching Data end tag, so the next Read
					// here continues after that element.
					ParseNode_Data(Reader, ref OwnerTable);
				}
				
				break;
			}
		}
		
		Reader.Close();
		// Returns true even when no Data element was found.
		return (true);
	}
	
	/// <summary>
	/// <list type="number">
	/// <item>
	/// <term>ParseNode_Data</term>
	/// <description>해당 XML 파일에 데이터 정보만 있으므로, 넘어오는 Node는 Data 노드입니다.</description>
	/// </item>
	/// </list>
	/// </summary>
	/// <param name="Reader">Reader.</param>
	/// <param name="TargetTable">Target table.</param>
	public void ParseNode_Data(XmlReader Reader, ref DHResInfoTable_CachePrefab TargetTable)
	{
		DHResInfo_CachePrefab newData = new DHResInfo_CachePrefab();
		
		Boolean bExitLoop = false;
		while(false == bExitLoop && Reader.Read()){
			if(true == bExitLoop){ break; }
			switch(Reader.NodeType){
			case XmlNodeType.Element:
			{
				if("DEFCode" == Reader.Name){
					String XMLValue = Reader.ReadString();
					// A non-numeric or empty value makes Convert.ToInt32 throw.
					newData.resourceCode = Convert.ToInt32(XMLValue);
				}
				
				if("FilePath" == Reader.Name){
					newData.filePath = Reader.ReadString();
				}
			}
			break;
			case XmlNodeType.EndElement:
			{
				if("Data" == Reader.Name){
					// On a duplicate code the first entry is kept and later ones are dropped.
					if(false == TargetTable.contResourceInfo.ContainsKey(newData.resourceCode)){
						TargetTable.contResourceInfo.Add(newData.resourceCode, newData);
					}
					bExitLoop = true;
				}
			}
			break;
			}
		}
	}
};
