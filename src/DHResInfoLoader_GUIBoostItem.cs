/*
 * Reads GUI boost-item definitions from an XML text asset, taken from Resources or from an asset
 * bundle, into a DHResInfoTable_GUIBoostItem. LoadWithTextAsset finds each Data element, and
 * ParseNode_Data fills one DHResInfo_GUIBoostItem from it. The TradeInfo, StatusInfo and
 * CertificationInfo sections are handed to their own parsers. All parsers share one XmlTextReader
 * and each reads forward to its own closing tag, so the caller resumes right after the section. A
 * finished item is added to the table under its unique code.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Text;
using System.IO;


public class DHResInfoLoader_GUIBoostItem
{
    public DHResInfoLoader_GUIBoostItem()
    {

    }





    /// <summary>
    /// Returns false for a null table or when no TextAsset is found at FilePath under Resources.
    /// Otherwise it returns the result of LoadWithTextAsset.
    /// </summary>
    public bool Load(string FilePath, DHResInfoTable_GUIBoostItem OwnerTable)
    {
        if(OwnerTable == null)
            return false;

        TextAsset XMLAsset = (Resources.Load(FilePath, typeof(TextAsset))) as TextAsset;
        if(null == XMLAsset)return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);
    }

    /// <summary>
    /// Works like Load, but looks up the asset in the bundle by the fixed name "GUIBoostItem".
    /// </summary>
    public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_GUIBoostItem OwnerTable)
    {
        if (OwnerTable == null)
            return false;

        TextAsset XMLAsset = (AB.Load("GUIBoostItem", typeof(TextAsset))) as TextAsset;
		if(null == XMLAsset)return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);
    }



    // TextAsset Load
    bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_GUIBoostItem OwnerTable)
    {
        // Buffer::
        byte[] byteArray = Encoding.UTF8.GetBytes(XMLAsset.text);
        // The text is re-encoded to UTF-8 bytes so the reader can consume it as an in-memory
        // stream.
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
        // With no resolver, the reader does not fetch external DTDs or entities.
        Reader.XmlResolver = null;

        // Only Data start elements are parsed. ParseNode_Data leaves the reader on </Data>, so
        // scanning continues with the next sibling.
        while (Reader.Read())
        {
            if (Reader.NodeType != XmlNodeType.Element) continue;
            if (Reader.Name == "Data")
            {
                ParseNode_Data(Reader, ref OwnerTable);
            }
        }

        Reader.Close();


        // Returns true after the document has been read through, even if it held no Data element.
        // XML syntax errors surface as exceptions from Read.
        return true;
    }



    /// <summary>
    /// Unlike the section parsers, this method is public, so it can be called with any reader
    /// already positioned on a Data start tag. The item is added only when &lt;/Data&gt; is
    /// reached, and nothing is added if the input ends first.
    /// </summary>
    public void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_GUIBoostItem TargetTable)
    {
        DHResInfo_GUIBoostItem Info = new DHResInfo_GUIBoostItem();

        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "UniqueCode")
                        {
                            // DHResourceInfoLoader.ParseNode_UniqueCode writes the key directly
                            // into Info.code through the out argument.
                            DHResourceInfoLoader.ParseNode_UniqueCode(Reader, out Info.code, "UniqueCode");
                        }

                        if (Reader.Name == "Name")
                        {
                            // Name and Description are stored exactly as read. ReadString leaves
                            // the reader on the element's end tag, so the later name checks in
                            // this pass do not match.
                            Info.name = Reader.ReadString();
                        }

                        if (Reader.Name == "Description")
                        {
                            Info.description = Reader.ReadString();
                        }

                        if (Reader.Name == "TradeInfo")
                        {
                            ParseNode_TradeInfo(Reader, ref Info);
                        }

                        if (Reader.Name == "StatusInfo")
                        {
                            ParseNode_StatusInfo(Reader, ref Info);
                        }

                        if (Reader.Name == "CertificationInfo")
                        {
                            ParseNode_CertificationInfo(Reader, ref Info);
                        }

                        if (Reader.Name == "SpriteName_GoodsImage")
                        {
                            Info.spriteName_GoodsImage = String.Format(Reader.ReadString());
                        }

                        if (Reader.Name == "UIString_Duration")
                        {
                            Info.UIString_Duration = Reader.ReadString();
                        }

						if (Reader.Name == "UIString_CheckBuy")
						{
							// Unlike Name and Description, the purchase prompts are passed through
							// DHLocalization.getString, and its result is stored.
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
                            // The key is Info.code, as set from UniqueCode. If UniqueCode was
                            // absent, the key is whatever default DHResInfo_GUIBoostItem gives it.
                            TargetTable.contResourceInfo.Add(Info.code, Info);
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the prices and the required level, turning each text value into its type with the
    /// matching DHTypeConverter method. Other children are ignored, and the method returns on
    /// &lt;/TradeInfo&gt;.
    /// </summary>
    void ParseNode_TradeInfo(XmlTextReader Reader, ref DHResInfo_GUIBoostItem TargetInfo)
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
                        if (Reader.Name == "Price_GameMoney")
                        {
                            string str = Reader.ReadString();
                            TargetInfo.price_GameMoney = DHTypeConverter.ToGameMoney(str);
                        }

                        if(Reader.Name == "Price_GameCash")
                        {
                            string str = Reader.ReadString();
                            // The file's Price_GameCash element fills price_GUIGameCash.
                            TargetInfo.price_GUIGameCash = DHTypeConverter.ToGameCash(str);
                        }

                        if (Reader.Name == "RequiredClientLevel")
                        {
                            string str = Reader.ReadString();
                            TargetInfo.requiredLevel = DHTypeConverter.ToClientLevel(str);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "TradeInfo")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads two bonus triples, each from three attributes of one element. Only attributes are
    /// read, so the reader stays on the element and the loop moves on normally.
    /// </summary>
    void ParseNode_StatusInfo(XmlTextReader Reader, ref DHResInfo_GUIBoostItem TargetInfo)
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
                        //  Client Exp
                        if (Reader.Name == "ExtraClientExperience")
                        {
                            // Slots 0, 1 and 2 take the Ability, Constant and Percent attributes
                            // in that order. For example, Ability="0" Constant="10" Percent="5"
                            // stores 0, 10 and 5. A missing attribute gives null, and
                            // XmlConvert.ToSingle throws on it. The array must already hold at
                            // least three elements.
                            string str;
                            str = Reader.GetAttribute("Ability");
                            TargetInfo.extraClientExperience[0] = System.Xml.XmlConvert.ToSingle(str);
                            str = Reader.GetAttribute("Constant");
                            TargetInfo.extraClientExperience[1] = System.Xml.XmlConvert.ToSingle(str);
                            str = Reader.GetAttribute("Percent");
                            TargetInfo.extraClientExperience[2] = System.Xml.XmlConvert.ToSingle(str);
                        }

                        //  Game Money
                        if (Reader.Name == "ExtraGameMoney")
                        {
                            // Same layout as ExtraClientExperience, written into extraGameMoney.
                            string str;
                            str = Reader.GetAttribute("Ability");
                            TargetInfo.extraGameMoney[0] = System.Xml.XmlConvert.ToSingle(str);
                            str = Reader.GetAttribute("Constant");
                            TargetInfo.extraGameMoney[1] = System.Xml.XmlConvert.ToSingle(str);
                            str = Reader.GetAttribute("Percent");
                            TargetInfo.extraGameMoney[2] = System.Xml.XmlConvert.ToSingle(str);
                        }

                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "StatusInfo")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the duration and the purchase limit, and returns on &lt;/CertificationInfo&gt;.
    /// </summary>
    void ParseNode_CertificationInfo(XmlTextReader Reader, ref DHResInfo_GUIBoostItem TargetInfo)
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
                        if (Reader.Name == "Duration")
                        {
                            string str;
                            // The duration comes from attributes: Type becomes timeType, and Value
                            // is stored as the raw number without going through GetTimeFromType.
                            str = Reader.GetAttribute("Type");
                            TargetInfo.timeType = DHTypeConverter.ToTimeType(str);
                            str = Reader.GetAttribute("Value");
                            TargetInfo.durationValue = System.Xml.XmlConvert.ToSingle(str);
                        }

                        if (Reader.Name == "LimitCount")
                        {
                            string str = Reader.ReadString();
                            // The literal "Infinity" is stored as -1, so -1 stands for no limit.
                            // Any other text must be an integer, so "3" gives 3.
                            if (str == "Infinity")
                            {
                                TargetInfo.limitCount = -1;
                            }
                            else
                            {
                                TargetInfo.limitCount = System.Xml.XmlConvert.ToInt32(str);
                            }
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "CertificationInfo")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }
}
