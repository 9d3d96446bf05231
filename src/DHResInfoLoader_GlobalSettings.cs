/*
 * Reads a global-settings XML text asset, from Resources or from an asset bundle, into a
 * DHGameDataDefine.Settings record and installs the result as DHGlobalData.Singleton.gameData.
 * Both public entry points only find the TextAsset and hand it to LoadWithTextAsset, which walks
 * the XML with one XmlTextReader and copies each recognised element's text into the matching
 * settings field. A GameStatus element is handed to ParseNode_GameStatus, which shares the same
 * reader and the settings record by ref, reads ability values until the closing GameStatus tag,
 * and then returns control to the outer loop. The global game data is replaced only once the whole
 * document has been read.
 */
using UnityEngine;

using System.IO;
using System.Xml;
using System.Text;

public sealed class DHResInfoLoader_GlobalSettings
{
    public DHResInfoLoader_GlobalSettings()
    {
    }

    /// <summary>
    /// FilePath is a Resources path, so it has no file extension and is relative to a Resources
    /// folder; a missing or non-text asset makes the cast yield null and the method returns false
    /// with the global data untouched.
    /// </summary>
    public bool Load(string FilePath)
    {
        TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
        if (null == XMLAsset)
        {
            return false;
        }
        return LoadWithTextAsset(XMLAsset);
    }

    public bool LoadFromAssetBundle(AssetBundle AB)
    {
        if (null == AB)
        {
            return false;
        }
        // The asset is looked up by the fixed name "GlobalSettings", so the bundle must contain a
        // text asset with exactly that name.
        TextAsset XMLAsset = AB.Load("GlobalSettings", typeof(TextAsset)) as TextAsset;
        if (null == XMLAsset)
        {
            return false;
        }
        return LoadWithTextAsset(XMLAsset);
    }

    /// <summary>
    /// Returns true after a full parse; malformed XML or a value that XmlConvert cannot parse
    /// throws out of this method instead, so the global game data is left unchanged in that case.
    /// </summary>
    bool LoadWithTextAsset(TextAsset XMLAsset)
    {
        // The asset's text is re-encoded as UTF-8 bytes so that XmlTextReader can read it from an
        // in-memory stream.
        byte[] textData = System.Text.Encoding.UTF8.GetBytes(XMLAsset.text);
        MemoryStream memoryStream = new MemoryStream(textData);
        if (null == memoryStream)
        {
            return false;
        }

        XmlTextReader Reader = new XmlTextReader(memoryStream);
        if (null == Reader)
        {
            return false;
        }
        // With no resolver, the reader does not fetch external resources such as DTDs that the XML
        // might reference.
        Reader.XmlResolver = null;

        // Any setting whose element is absent keeps the value given by the Settings constructor,
        // and when an element appears twice the last one read wins.
        DHGameDataDefine.Settings gameDataSettings = new DHGameDataDefine.Settings();
        // Element names are matched anywhere in the document, at any depth, with case-sensitive
        // string equality; elements with unknown names are skipped.
        while (Reader.Read())
        {
            XmlNodeType ReaderNodeType = Reader.NodeType;
            if (XmlNodeType.Element != ReaderNodeType)
            {
                continue;
            }

            // ReadString returns the element's text content and leaves the reader on that
            // element's end tag, so the name checks below see the same name again and do not match
            // a second field.
            if (Reader.Name == "ClientLevelMax")
            {
                string RecordStr = Reader.ReadString();
                // The value must fit a signed byte: "30" gives 30, but "200" is out of range and
                // throws.
                gameDataSettings.clientLevelMax = XmlConvert.ToSByte(RecordStr);
            }

            if (Reader.Name == "Time_EnableRejoinIntoPrevGameRoom")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.time_enableRejoinIntoPrevGameRoom = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "TapSenseRange_Land")
            {
                string RecordStr = Reader.ReadString();
                // The three tap sense ranges are parsed as 16-bit integers, so values must lie
                // within -32768..32767.
                gameDataSettings.tapSenseRangeLand = XmlConvert.ToInt16(RecordStr);
            }

            if (Reader.Name == "TapSenseRange_Object")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.tapSenseRangeObject = XmlConvert.ToInt16(RecordStr);
            }

            if (Reader.Name == "TapSenseRange_Screen")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.tapSenseRangeScreen = XmlConvert.ToInt16(RecordStr);
            }

            if (Reader.Name == "CheckTapJitterTime_Land")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.checkTapJitterTimeLand = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "CheckTapJitterTime_Object")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.checkTapJitterTimeObject = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "CheckTapJitterTime_Screen")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.checkTapJitterTimeScreen = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "CameraToTargetLengthMin")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.cameraToTargetLengthMin = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "CameraToTargetLengthMax")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.cameraToTargetLengthMax = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "CameraZoomSpeed")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.cameraZoomSpeed = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "GameMoneyMax")
            {
                string RecordStr = Reader.ReadString();
                // The parsed integer is passed through DHUtility.GetLimitedNumber with bounds 0
                // and int.MaxValue before it is stored.
                gameDataSettings.gameMoneyMax = DHUtility.GetLimitedNumber(0, int.MaxValue, XmlConvert.ToInt32(RecordStr));
            }

            if (Reader.Name == "GameCashMax")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.GAME_CASH_MAX = DHUtility.GetLimitedNumber(0, int.MaxValue, XmlConvert.ToInt32(RecordStr));
            }

            if (Reader.Name == "InPlayMoneyMax")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.inPlayMoneyMax = DHUtility.GetLimitedNumber(0, int.MaxValue, XmlConvert.ToInt32(RecordStr));
                // The real maximum starts out equal to the configured maximum each time the
                // settings are loaded.
                gameDataSettings.inPlayMoneyRealMax = gameDataSettings.inPlayMoneyMax;
            }

            if (Reader.Name == "EnableGetExperienceLength")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.enableGetExperienceLength = XmlConvert.ToSingle(RecordStr);
                // The squared length is kept as well, for example 3 gives 9, so it can be compared
                // against squared distances without taking a square root.
                gameDataSettings.enableGetExperienceLengthSQR2 = gameDataSettings.enableGetExperienceLength * gameDataSettings.enableGetExperienceLength;
            }

            if (Reader.Name == "SpawnMinionSequencyInterval")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.spawnMinionSequencyInterval = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "WaitTimeResurrectPerLevel")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.waitTime_ResurrectPerLevel = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "WaitTimeResurrectMax")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.waitTime_ResurrectMax = XmlConvert.ToSingle(RecordStr);
            }

                if (Reader.Name == "GainInPlayMoneyTimeInterval")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.gainInPlayMoneyTimeInterval = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "GainInPlayMoneyPerTick")
            {
                string RecordStr = Reader.ReadString();
                // Unlike the money caps above, this value is parsed as a float and bounded with a
                // float lower bound of 0f.
                gameDataSettings.gainInPlayMoneyPerTick = DHUtility.GetLimitedNumber(0f, int.MaxValue, XmlConvert.ToSingle(RecordStr));
            }

            if (Reader.Name == "PlayTimeForEnablePlayResult")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.playTimeForEnablePlayResult = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "WaitTimeForEnableSurrender")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.waitTimeForEnableSurrender = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "WaitTimeForRetrySurrender")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.waitTimeForRetrySurrender = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "WaitTimeForFinishedToVote")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.waitTimeForFinishedToVote = XmlConvert.ToSingle(RecordStr);
            }

            if (Reader.Name == "EnableTradeRadius")
            {
                string RecordStr = Reader.ReadString();
                gameDataSettings.enableTradeRadius = XmlConvert.ToSingle(RecordStr);
                // As with the experience length, the radius is also stored squared, for example
                // 2.5 gives 6.25.
                gameDataSettings.enableTradeRadiusSQR2 = gameDataSettings.enableTradeRadius * gameDataSettings.enableTradeRadius;
            }

            // No ReadString here: the reader stays on the GameStatus start tag so that
            // ParseNode_GameStatus can read its child elements from the next node.
            if (Reader.Name == "GameStatus")
            {
                ParseNode_GameStatus(Reader, ref gameDataSettings);
            }
        }
        // The reader is closed only on this success path; an exception thrown earlier leaves the
        // method before this point.
        Reader.Close();

        // A new DHGameDataDefine built from the finished settings replaces the previous global
        // game data in one assignment.
        DHGlobalData.Singleton.gameData = new DHGameDataDefine(gameDataSettings);
        
        return true;
    }

    /// <summary>
    /// Called with the reader on the GameStatus start tag; it reads forward until the matching end
    /// tag, so the outer loop resumes after it and never sees these child element names itself.
    /// </summary>
    void ParseNode_GameStatus(XmlTextReader Reader, ref DHGameDataDefine.Settings RecordData)
    {
        bool IsNodeEnd = false;
        // The loop ends either at the GameStatus end tag or at the end of the document, whichever
        // comes first.
        while (false == IsNodeEnd && Reader.Read())
        {
            if (IsNodeEnd)
            {
                break;
            }
            XmlNodeType ReaderNodeType = Reader.NodeType;
            switch (ReaderNodeType)
            {
                case XmlNodeType.Element:
                    // Each child's text is parsed as a float into its abilityDelta field; children
                    // that are missing keep their constructor defaults, and unknown names are
                    // ignored.
                    if (Reader.Name == "Life")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_Life = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "RegenerateLife")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_RegenerateLife = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "Magic")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_Magic = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "RegenerateMagic")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_RegenerateMagic = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "PhysicalDamage")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_PhysicalDamage = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "PhysicalDefence")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_PhysicalDefence = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "PhysicalPenetration")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_PhysicalPenetration = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "MagicalDamage")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_MagicalDamage = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "MagicalDefence")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_MagicalDefence = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "MagicalPenetration")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_MagicalPenetration = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "CriticalStrike")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_CriticalStrike = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "Evasion")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_Evasion = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "MoveSpeed")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_MoveSpeed = XmlConvert.ToSingle(RecordStr);
                    }

                    if (Reader.Name == "AttackSpeed")
                    {
                        string RecordStr = Reader.ReadString();
                        RecordData.abilityDelta_AttackSpeed = XmlConvert.ToSingle(RecordStr);
                    }
                    break;

                // End tags of the ability elements, such as the one ReadString leaves the reader
                // on, fall through here; only the GameStatus end tag stops the loop.
                case XmlNodeType.EndElement:
                    if (Reader.Name == "GameStatus")
                    {
                        IsNodeEnd = true;
                    }
                    break;
            }
        }
    }
}
