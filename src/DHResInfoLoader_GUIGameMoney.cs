using UnityEngine;
using System;
using System.Xml;
using System.Text;
using System.IO;


/// <summary>
/// Builds a DHResInfoTable_GUIGameMoney from XML. Each &lt;Data&gt; becomes one
/// DHResInfo_GUIGameMoney keyed by its UniqueCode, and is added at &lt;/Data&gt;.
/// </summary>
public sealed class DHResInfoLoader_GUIGameMoney
{
    public DHResInfoLoader_GUIGameMoney()
    {

    }





    public bool Load(string FilePath, DHResInfoTable_GUIGameMoney OwnerTable)
    {
        if(OwnerTable == null)
            return false;

        TextAsset XMLAsset = (Resources.Load(FilePath, typeof(TextAsset))) as TextAsset;
        if(null == XMLAsset)return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);        
    }

    public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_GUIGameMoney OwnerTable)
    {
        if (OwnerTable == null)
            return false;

        // The bundle must hold this XML under the fixed asset name "GUIGameMoney".
        TextAsset XMLAsset = (AB.Load("GUIGameMoney", typeof(TextAsset))) as TextAsset;
		if(null == XMLAsset)return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);
    }



    // TextAsset Load
    bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_GUIGameMoney OwnerTable)
    {
        // Buffer::
        byte[] byteArray = Encoding.UTF8.GetBytes(XMLAsset.text);
        MemoryStream XMLStream = new MemoryStream(byteArray);
        if (XMLStream == null)
        {
            return false;
        }

        // Load XMl Stream.
        XmlTextReader Reader = new XmlTextReader(XMLStream);
        if (Reader == null)
        {
            return false;
        }
        // With no resolver, external DTDs and entities are not fetched.
        Reader.XmlResolver = null;

        while (Reader.Read())
        {
            if (Reader.NodeType != XmlNodeType.Element) continue;
            if (Reader.Name == "Data")
            {
                ParseNode_Data(Reader, OwnerTable);
            }
        }

        Reader.Close();


        return true;
    }


    void ParseNode_Data(XmlTextReader Reader, DHResInfoTable_GUIGameMoney TargetTable)
    {
        DHResInfo_GUIGameMoney Info = new DHResInfo_GUIGameMoney();

        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Info == null) return;
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "UniqueCode")
                        {
                            DHResourceInfoLoader.ParseNode_UniqueCode(Reader, out Info.code, "UniqueCode");
                        }

                        if (Reader.Name == "Name")
                        {
                            Info.name = Reader.ReadString();
                        }

                        if (Reader.Name == "Description")
                        {
                            Info.description = Reader.ReadString();
                        }

						// Amount is converted as game money, while Price below is converted as
						// game cash.
						if (Reader.Name == "Amount")
						{
							string str = Reader.ReadString();
							Info.amount = DHTypeConverter.ToGameMoney(str);
						}

						if (Reader.Name == "Price")
						{
							string str = Reader.ReadString();
							Info.price = DHTypeConverter.ToGameCash(str);
						}

						if (Reader.Name == "UIString_CheckBuy")
						{
							// The file holds localization keys. The stored strings are what
							// getString returns for them during loading.
							Info.UIString_CheckBuy = DHLocalization.getString( Reader.ReadString() );
						}

						if (Reader.Name == "UIString_CompleteBuy")
						{
							Info.UIString_CompleteBuy = DHLocalization.getString( Reader.ReadString() );
						}
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "Data")
                        {
                            // The record is added only once all of its children have been read.
                            TargetTable.contResourceInfo.Add(Info.code, Info);

                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }
	
}
