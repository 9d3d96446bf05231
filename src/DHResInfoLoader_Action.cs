/*
 * Reads action definitions from an XML text asset, taken from Resources or from an asset bundle,
 * into a DHResInfoTable_Action. Both public entry points hand the asset to LoadWithTextAsset,
 * which finds each Data element and passes it down a chain of nested parsers: Data, ActionList,
 * Action, TrackList, Track and Parameters. The parsers share one XmlTextReader, and each reads
 * forward to its own closing tag, so its caller resumes right after the delegated element.
 * Parameters fill a Track, tracks fill an Action, actions fill a DHResInfo_Action, and each
 * finished Data entry is added to the table under its form code.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Text;
using System.IO;


public sealed class DHResInfoLoader_Action
{
    public DHResInfoLoader_Action()
    {

    }





    /// <summary>
    /// Returns false when the table is null or when no TextAsset exists at FilePath. Unity resolves
    /// that path relative to a Resources folder and without a file extension. Otherwise it returns
    /// the result of LoadWithTextAsset.
    /// </summary>
    public bool Load(string FilePath, DHResInfoTable_Action OwnerTable)
    {
        if(OwnerTable == null)
            return false;

        TextAsset XMLAsset = (Resources.Load(FilePath, typeof(TextAsset))) as TextAsset;
        if(null == XMLAsset)return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);
    }

    /// <summary>
    /// Works like Load, but takes the asset named "Action" from a bundle that is already loaded.
    /// </summary>
    public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_Action OwnerTable)
    {
        if (OwnerTable == null)
            return false;

        TextAsset XMLAsset = (AB.Load("Action", typeof(TextAsset))) as TextAsset;
        if(null == XMLAsset)return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);
    }



    // TextAsset Load
    bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_Action OwnerTable)
    {
        // Buffer::
        byte[] byteArray = Encoding.UTF8.GetBytes(XMLAsset.text);
        // The asset text is re-encoded as UTF-8 bytes so that XmlTextReader can read it from an
        // in-memory stream.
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
        // With no resolver, the reader does not fetch any external DTD or entity that the XML
        // refers to.
        Reader.XmlResolver = null;

        // Only Data start elements are acted on, and the root and all other elements are skipped.
        // When ParseNode_Data returns, the reader sits on the matching </Data>, so the next Read
        // moves on to the following sibling.
        while (Reader.Read())
        {
            if (Reader.NodeType != XmlNodeType.Element) continue;
            if (Reader.Name == "Data")
            {
                ParseNode_Data(Reader, ref OwnerTable);
            }
        }

        // Closing the reader also closes the memory stream it was created over.
        Reader.Close();


        // Returns true once the whole document has been read, even if it held no Data element.
        // Malformed XML makes Read throw instead of returning false.
        return true;
    }



    /// <summary>
    /// Builds one DHResInfo_Action from the children of a Data element and adds it to the table
    /// only when &lt;/Data&gt; is reached. If the input ends first, Read returns false, the loop
    /// stops and nothing is added. Elements other than FormCode and ActionList are ignored.
    /// </summary>
    void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_Action TargetTable)
    {
        DHResInfo_Action Info = new DHResInfo_Action();
        if (Info == null)
        {
            return;
        }

        bool Finish = false;

        // Every parser in this class loops this way: it stops on its own closing tag or at the end
        // of the input.
        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "FormCode")
                        {
                            // ReadString returns the element's text and leaves the reader on its
                            // end tag, so the later name check in this pass sees "FormCode" and
                            // does not match.
                            string str = Reader.ReadString();
                            Info.formCode = DHTypeConverter.ToEntityForm(str);
                        }

                        if (Reader.Name == "ActionList")
                        {
                            ParseNode_ActionList(Reader, ref Info);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "Data")
                        {
                            // The form code read earlier is the key. If FormCode was missing,
                            // Info.formCode keeps the default that DHResInfo_Action gives it.
                            TargetTable.contResourceInfo.Add(Info.formCode, Info);
                            Finish = true;
                        }
                    }
                    break;
            }
        }

    }

    /// <summary>
    /// Appends each Action child to TargetInfo.contActionList in document order, with a fresh
    /// Action object per element. Returns on &lt;/ActionList&gt;.
    /// </summary>
    void ParseNode_ActionList(XmlTextReader Reader, ref DHResInfo_Action TargetInfo)
    {
        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if(Reader.Name == "Action")
                        {
                            DHResInfo_Action.Action ActionInfo = new DHResInfo_Action.Action();
                            // ParseNode_Action consumes the element through </Action>, so the
                            // object is complete before it is appended.
                            ParseNode_Action(Reader, ref ActionInfo);
                            TargetInfo.contActionList.Add(ActionInfo);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ActionList")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Fills one Action from its child elements. TimeType is local state that a later child depends
    /// on, so the order of elements in the file matters.
    /// </summary>
    void ParseNode_Action(XmlTextReader Reader, ref DHResInfo_Action.Action TargetActionInfo)
    {
        if (TargetActionInfo == null) return;

        DHTimeDataDefine.TimeType TimeType = DHTimeDataDefine.TimeType.Invalid;
        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "DEFID")
                        {
                            string str = Reader.ReadString();
                            // XmlConvert parses without regard to culture, so "12" gives 12.
                            // Non-numeric text throws.
                            TargetActionInfo.ID = System.Xml.XmlConvert.ToInt32(str);
                        }

                        if (Reader.Name == "Type")
                        {
                            string str = Reader.ReadString();
                            TargetActionInfo.type = DHAction.ToType(str);
                        }

                        if (Reader.Name == "TimeType")
                        {
                            string str = Reader.ReadString();
                            TimeType = DHTypeConverter.ToTimeType(str);
                        }

                        // PlayTime is converted only if a valid TimeType came before it in the
                        // file. If TimeType is missing or comes after it, playTime is left unset.
                        // The raw number and the time type go to DHTimeDataDefine.GetTimeFromType,
                        // which produces the stored value.
                        if (Reader.Name == "PlayTime" && TimeType != DHTimeDataDefine.TimeType.Invalid)
                        {
                            string str = Reader.ReadString();
                            // The invariant culture keeps "1.5" meaning one and a half, even on
                            // devices whose locale uses a comma as the decimal separator.
                            float ValueFromFile = Convert.ToSingle(str, System.Globalization.CultureInfo.InvariantCulture);

                            TargetActionInfo.playTime = DHTimeDataDefine.GetTimeFromType(TimeType, ValueFromFile);
                        }

                        if (Reader.Name == "TrackList")
                        {
                            // Tracks are appended directly to this action's contActionTrack.
                            ParseNode_TrackList(Reader, ref TargetActionInfo);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "Action")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Walks a TrackList and hands each Track element to ParseNode_Track, which appends to the
    /// action itself. This method keeps no state of its own.
    /// </summary>
    void ParseNode_TrackList(XmlTextReader Reader, ref DHResInfo_Action.Action TargetActionInfo)
    {
        if (TargetActionInfo == null) return;

        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Track")
                        {
                            ParseNode_Track(Reader, ref TargetActionInfo);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "TrackList")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Gathers the start time, method code and parameter strings in locals and builds the Track
    /// only at &lt;/Track&gt;. If a child is absent, its default applies: StartTime 0, MethodCode
    /// Invalid, parameters null.
    /// </summary>
    void ParseNode_Track(XmlTextReader Reader, ref DHResInfo_Action.Action TargetActionInfo)
    {
        if (TargetActionInfo == null) return;

        DHTimeDataDefine.TimeType TimeType = DHTimeDataDefine.TimeType.Invalid;
        float StartTime = 0;
        DHTriggerDefine.Type MethodCode = DHTriggerDefine.Type.Invalid;
 
        string[] contParameterString = null;

        bool Finish = false;

        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "TimeType")
                        {
                            string str = Reader.ReadString();
                            TimeType = DHTypeConverter.ToTimeType(str);
                        }

                        // As with PlayTime, StartTime needs a valid TimeType earlier in the same
                        // Track, or it stays 0. It is converted with the track's own TimeType,
                        // separate from the action's.
                        if (TimeType != DHTimeDataDefine.TimeType.Invalid && Reader.Name == "StartTime")
                        {
                            string str = Reader.ReadString();
                            float ValueFromFile = Convert.ToSingle(str, System.Globalization.CultureInfo.InvariantCulture);

                            StartTime = DHTimeDataDefine.GetTimeFromType(TimeType, ValueFromFile);
                        }
                        
                        if (Reader.Name == "MethodCode")
                        {
                            string strTemp = Reader.ReadString();
                            MethodCode = DHTypeConverter.ToTriggerType(strTemp);
                        }

                        if (Reader.Name == "Parameters")
                        {
                            // The Size attribute sets the array length before any parameter is
                            // read. For example, Size="3" gives three slots, and any slot not
                            // filled stays null. A missing Size attribute makes XmlConvert.ToInt32
                            // throw.
                            int ParameterCount = System.Xml.XmlConvert.ToInt32(Reader.GetAttribute("Size"));
                            contParameterString = new string[ParameterCount];

                            ParseNode_Parameters(Reader, ref contParameterString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if(Reader.Name == "Track")
                        {
                            // The Track constructor receives the array itself, which is null if no
                            // Parameters element appeared.
                            DHResInfo_Action.Track NewTrack = new DHResInfo_Action.Track(StartTime, MethodCode, contParameterString);

                            TargetActionInfo.contActionTrack.Add(NewTrack);

                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Fills contParameterString by position. An element is accepted only if its name is Parameter
    /// followed by the number of parameters matched so far. For Parameter0, Parameter2, Parameter1,
    /// slot 0 gets Parameter0 and slot 1 gets Parameter1, while Parameter2 is skipped because Count
    /// was 1 when it appeared.
    /// </summary>
    void ParseNode_Parameters(XmlTextReader Reader, ref string[] contParameterString)
    {
        int Count = 0;

        bool Finish = false;
        while (false == Finish && Reader.Read())
        {
            if (Finish == true) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        // The expected name is rebuilt for each element from Count: "Parameter0"
                        // at first, then "Parameter1" after one match.
                        string NodeName = "Parameter" + System.Convert.ToString(Count);

                        if (Reader.Name == NodeName)
                        {
                            contParameterString[Count] = Reader.ReadString();
                            Count++;
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "Parameters")
                        {
                            Finish = true;
                        }
                    }
                    break;
            }
        }
    }
}
