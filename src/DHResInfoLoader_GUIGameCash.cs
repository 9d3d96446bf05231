/*
 * Reads GUI game-cash product definitions from an XML text asset, taken from Resources or from an
 * asset bundle, into a DHResInfoTable_GUIGameCash. Each Data element becomes one
 * DHResInfo_GUIGameCash keyed by its unique code. Its ItemInformation section holds
 * LocalInformation entries, each built into a Location that holds a MarketInfoList of Market
 * entries. All parsers share one XmlTextReader and read forward to their own closing tag. Each
 * Location or Market is appended to its parent only when its closing tag is reached.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Text;
using System.IO;


public sealed class DHResInfoLoader_GUIGameCash
{
    public DHResInfoLoader_GUIGameCash()
    {

    }





    /// <summary>
    /// Returns false for a null table or when FilePath under Resources holds no TextAsset.
    /// Otherwise it returns the result of LoadWithTextAsset.
    /// </summary>
    public bool Load(string FilePath, DHResInfoTable_GUIGameCash OwnerTable)
    {
        if(OwnerTable == null)
            return false;

        TextAsset XMLAsset = (Resources.Load(FilePath, typeof(TextAsset))) as TextAsset;
        if(null == XMLAsset)return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);        
    }

    /// <summary>
    /// Works like Load, but uses the fixed asset name "GUIGameCash2" inside the bundle.
    /// </summary>
    public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_GUIGameCash OwnerTable)
    {
        if (OwnerTable == null)
            return false;

        TextAsset XMLAsset = (AB.Load("GUIGameCash2", typeof(TextAsset))) as TextAsset;
		if(null == XMLAsset)return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);
    }



    // TextAsset Load
    bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_GUIGameCash OwnerTable)
    {
        // Buffer::
        byte[] byteArray = Encoding.UTF8.GetBytes(XMLAsset.text);
        // Re-encodes the text to UTF-8 bytes so it can be read from an in-memory stream.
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
        // With no resolver, external DTDs or entities referenced by the document are not fetched.
        Reader.XmlResolver = null;

        // Only Data start elements are parsed. Each parse stops on </Data>, so the scan resumes
        // with the next sibling.
        while (Reader.Read())
        {
            if (Reader.NodeType != XmlNodeType.Element) continue;
            if (Reader.Name == "Data")
            {
                ParseNode_Data(Reader, OwnerTable);
            }
        }

        Reader.Close();


        // Returns true once the whole document is read, even if it held no Data element. Malformed
        // XML throws from Read.
        return true;
    }


    /// <summary>
    /// Builds one item and adds it under Info.code at &lt;/Data&gt;. If the input ends before that,
    /// nothing is added.
    /// </summary>
    void ParseNode_Data(XmlTextReader Reader, DHResInfoTable_GUIGameCash TargetTable)
    {
        DHResInfo_GUIGameCash Info = new DHResInfo_GUIGameCash();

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
                            // The key is written directly into Info.code through the out argument.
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

                        if (Reader.Name == "ItemInformation")
                        {
                            // Each LocalInformation child becomes a separate Location appended to
                            // this item.
                            ParseNode_ItemInformation(Reader, Info);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "Data")
                        {
                            TargetTable.contResourceInfo.Add(Info.code, Info);

                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    void ParseNode_ItemInformation(XmlTextReader Reader, DHResInfo_GUIGameCash TargetInfo)
    {
        if (Reader == null) return;
        if (TargetInfo == null) return;

        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "LocalInformation")
                        {
                            ParseNode_LocalInformation(Reader, TargetInfo);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ItemInformation")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// A new Location is created for each LocalInformation element, so repeated entries never share
    /// state. It is appended at &lt;/LocalInformation&gt; with whatever children were present.
    /// </summary>
    private void ParseNode_LocalInformation(XmlTextReader Reader, DHResInfo_GUIGameCash TargetInfo)
    {
        if (Reader == null) return;
        if (TargetInfo == null) return;

        DHResInfo_GUIGameCash.Location LocationInfo = new DHResInfo_GUIGameCash.Location();

        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Location")
                        {
                            string str = Reader.ReadString();

                            LocationInfo.locationType = DHTypeConverter.ToLocationType(str);
                        }

                        if (Reader.Name == "Amount")
                        {
                            string str = Reader.ReadString();
                            // Amount is converted with DHTypeConverter.ToGameCash, the same
                            // conversion used for game-cash prices in the boost-item loader.
                            LocationInfo.amount = DHTypeConverter.ToGameCash(str);
                        }

                        if (Reader.Name == "MarketInfoList")
                        {
                            // Market entries are added to this Location before the Location itself
                            // is appended to the item.
                            ParseNode_MarketInfoList(Reader, LocationInfo);
                        }

						if (Reader.Name == "UIString_CheckBuy")
						{
							// The purchase prompts are passed through DHLocalization.getString,
							// while Location and Amount are converted by DHTypeConverter.
							LocationInfo.UIString_CheckBuy = DHLocalization.getString( Reader.ReadString() );
						}
						
						if (Reader.Name == "UIString_CompleteBuy")
						{
							LocationInfo.UIString_CompleteBuy = DHLocalization.getString( Reader.ReadString() );
						}
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "LocalInformation")
                        {
                            TargetInfo.locationInfoContainer.Add(LocationInfo);
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Hands each MarketInfo element to ParseNode_MarketInfo, which appends to the Location. Ends
    /// on &lt;/MarketInfoList&gt;.
    /// </summary>
    private void ParseNode_MarketInfoList(XmlTextReader Reader, DHResInfo_GUIGameCash.Location TargetInfo)
    {
        if (Reader == null) return;
        if (TargetInfo == null) return;

        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "MarketInfo")
                        {
                            ParseNode_MarketInfo(Reader, TargetInfo);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "MarketInfoList")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }            
    }

    /// <summary>
    /// Builds one Market from its children and appends it to the Location at &lt;/MarketInfo&gt;.
    /// Absent children keep the defaults of a new Market.
    /// </summary>
    private void ParseNode_MarketInfo(XmlTextReader Reader, DHResInfo_GUIGameCash.Location TargetInfo)
    {
        if (Reader == null) return;
        if (TargetInfo == null) return;

        DHResInfo_GUIGameCash.Market MarketInfo = new DHResInfo_GUIGameCash.Market();

        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Market")
                        {
                            string str = Reader.ReadString();
                            MarketInfo.marketType = DHTypeConverter.ToMarketType(str);
                        }

                        if (Reader.Name == "CurrencyMarkTextureName")
                        {
                            MarketInfo.textureName = Reader.ReadString();
                        }

                        if (Reader.Name == "Price")
                        {
                            string str = Reader.ReadString();
                            // XmlConvert reads the price without regard to culture, so "0.99"
                            // gives 0.99 whatever the device locale. The value is stored as a
                            // float.
                            MarketInfo.realMoney = System.Xml.XmlConvert.ToSingle(str);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "MarketInfo")
                        {
                            TargetInfo.marketInfoContainer.Add(MarketInfo);
                            Finish = true;
                        }
                    }
                    break;
            }
        }            
    }
}
