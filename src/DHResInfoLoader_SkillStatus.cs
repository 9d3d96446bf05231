/*
 * Reads the skill-status XML, either from a Resources path or from an asset bundle, and adds one
 * skill record per Data element to the owner table. Parsing is a chain of forward-only loops that
 * all share one XmlTextReader. LoadWithTextAsset finds each Data element and ParseNode_Data reads
 * its code, type and name. ParseNode_LevelInfoList and ParseNode_LevelInfo then build one status
 * object per level, and ParseNode_ProperInfo hands the per-skill block to the parser for that
 * skill identifier. Each nested loop reads until its own closing tag and returns with the reader
 * on that tag, so the caller's loop carries on from there.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

//===========================================================================================
//===========================================================================================
//===========================================================================================
// 스킬 설정 정보의 로드를 담당하는 클래스
//===========================================================================================
//===========================================================================================
//===========================================================================================
public sealed class DHResInfoLoader_SkillStatus
{
    //!< Normal_Attack_Melee
    static Dictionary<string, int> _vanguard_nm_critRate;
	/// <summary>
	/// Like the other dictionaries in this group, this is a static string-to-int map with no
	/// initializer. It holds null until some code assigns it, and because it is static, one
	/// instance is shared by every loader object and outlives any single Load call.
	/// </summary>
	static Dictionary<string, int> _vanguard_nm_critRate2;
	static Dictionary<string, int> _support_weaken_nm_critRate;
	
	static Dictionary<string, int> _striker_nm_critRate;
	//!< Normal_Attack_Ranged
	static Dictionary<string, int> _skirmisher_nm_critRate;
	/// <summary>
	/// The fields under this marker follow the same rule: they are static and stay null until
	/// assigned.
	/// </summary>
	static Dictionary<string, int> _skirmisher_nm_critRate2;
	static Dictionary<string, int> _support_barrage_nm_critRate;
	
	static Dictionary<string, int> _hunter_nm_critRate;
	//!< Worrior_HowlOfRage
	static Dictionary<string, int> _vanguard_howlOfRage1_critRate;
	static Dictionary<string, int> _vanguard_howlOfRage2_critRate;
	static Dictionary<string, int> _support_holyroar1_critRate;
	static Dictionary<string, int> _support_holyroar2_critRate;
	static Dictionary<string, int> _hunter_dronefire_critRate;
	//!< Worrior_Ensnare
	static Dictionary<string, int> _vanguard_ensnare1_critRate;
	static Dictionary<string, int> _vanguard_ensnare2_critRate;
	static Dictionary<string, int> _support_weaken_ensnare1_critRate;
	static Dictionary<string, int> _support_weaken_ensnare2_critRate;
	//!< Worrior_Charge
	static Dictionary<string, int> _vanguard_charge_critRate;

    //!< public methods
    public bool Load(string FilePath, DHResInfoTable_SkillStatus OwnerTable)
    {
        // Without an owner table there is nowhere to put records, so the method returns false
        // before touching the asset. FilePath is a path relative to a Resources folder, given
        // without the file extension, as Resources.Load expects.
        if(null == OwnerTable) return false;

        // Resources.Load returns null when nothing exists at the path. The as-cast also yields
        // null when the asset there is not a TextAsset, and either case ends in false.
        TextAsset XMLAsset = Resources.Load(FilePath, typeof(TextAsset)) as TextAsset;
        if(null == XMLAsset) return false;

        // After this point the result is true once the whole document has been scanned. A
        // malformed number anywhere in the XML throws out of this call instead of turning into
        // false.
        return LoadWithTextAsset(XMLAsset, OwnerTable);
    }

    /// <summary>
    /// Does the same work as Load, but takes the XML from an already loaded asset bundle under the
    /// fixed asset name SkillStatus. AB is dereferenced without a check, so callers must pass a
    /// non-null bundle.
    /// </summary>
    public bool LoadFromAssetBundle(AssetBundle AB, DHResInfoTable_SkillStatus OwnerTable)
    {
        if(null == OwnerTable) return false;

        // The asset name is fixed. A bundle that stores the data under another name, or has a
        // non-TextAsset under this one, yields null and a false result.
        TextAsset XMLAsset = AB.Load("SkillStatus", typeof(TextAsset)) as TextAsset;
        if(null == XMLAsset) return false;

        return LoadWithTextAsset(XMLAsset, OwnerTable);
    }
    //!< end of public methods

    //!< private methods
    bool LoadWithTextAsset(TextAsset XMLAsset, DHResInfoTable_SkillStatus OwnerTable)
    {
		// The text has already been decoded by Unity. It is turned back into UTF-8 bytes so that
		// XmlTextReader can read it through a stream, and the whole document sits in memory for
		// the duration of the load.
		byte[] bytes = UTF8Encoding.UTF8.GetBytes(XMLAsset.text);
		MemoryStream stream = new MemoryStream(bytes);
        if (null == stream) return false;

		XmlTextReader Reader = new XmlTextReader(stream);
        if (null == Reader) return false;
        // With no resolver, the reader does not fetch any external DTD or entity that the document
        // refers to. Only the text inside the asset is read.
        Reader.XmlResolver = null;

        // Each Read moves to the next node. When ParseNode_Data returns, the reader rests on the
        // </Data> tag it consumed, so the next Read continues after that record. Data elements are
        // picked up at any depth, and everything outside them is passed over.
        while (Reader.Read())
        {
            if (XmlNodeType.Element != Reader.NodeType) continue;

            // Element names are compared case-sensitively, so an element written as <data> or
            // <DATA> is skipped and produces no record.
            if (Reader.Name == "Data")
            {
                ParseNode_Data(Reader, ref OwnerTable);
            }
        }

        // The reader is closed only on the normal path. If a conversion throws inside a nested
        // parser, control leaves before this point. Records already added to the owner table stay
        // there, because nothing is rolled back.
        Reader.Close();

        // The method also returns true for a document with no Data elements at all, in which case
        // the owner table is left exactly as it was.
        return true;
    }

    /// <summary>
    /// Builds one DHResInfo_SkillStatus from the children of a Data element and adds it to the
    /// table when &lt;/Data&gt; is reached. One ordering rule applies: SkillType must come before
    /// LevelInfoList, because the type is read and passed down when LevelInfoList starts. If
    /// SkillType comes later, the levels are built using whatever type value a fresh record holds.
    /// If input ends before &lt;/Data&gt;, the loop stops because Read returns false, and the
    /// half-built record is never added.
    /// </summary>
    void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_SkillStatus TargetTable)
    {
        DHResInfo_SkillStatus TargetInfo = new DHResInfo_SkillStatus();
        if(null == TargetInfo) return;

        // Every nested parser uses this pattern: loop until its own closing tag sets ExitFlag,
        // then return. A container written as self-closing, like <Data/>, produces no EndElement
        // node, so the loop would keep consuming the following elements. Every container therefore
        // needs an explicit end tag.
        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "UniqueCode")
                        {
                            // The reader and the tag name are handed to the shared UniqueCode
                            // helper, which decides how the text becomes the code stored on the
                            // record.
                            DHResourceInfoLoader.ParseNode_UniqueCode(Reader, out TargetInfo.code, "UniqueCode");
                        }

                        // The child tests are separate if statements, not else-if chains. This
                        // works because ReadString leaves the reader on the end tag of the element
                        // it just read. That tag carries the same name, so it cannot satisfy any
                        // later test in this block.
                        if (Reader.Name == "SkillType")
                        {
                            string typeString = Reader.ReadString();
                            // DHTypeConverter maps the text to a skill identifier. That identifier
                            // later chooses both the status class created for each level and the
                            // parser used for ProperInfo.
                            TargetInfo.type = DHTypeConverter.ToSkillIdentifier(typeString);
                        }

                        if(Reader.Name == "Name")
                        {
                            // For <Name/> or <Name></Name>, ReadString returns an empty string, so
                            // name becomes empty rather than staying unset once the tag appears.
                            TargetInfo.name = Reader.ReadString();
                        }

                        //!< 레벨별 스킬 정보
                        if (Reader.Name == "LevelInfoList")
                        {
                            // The third argument is read at this moment, not at </Data>. This is
                            // why SkillType must appear earlier in the same Data element.
                            ParseNode_LevelInfoList(Reader, ref TargetInfo, TargetInfo.type);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    if (Reader.Name == "Data")
                    {
                        // The record is added under its parsed code only when the closing tag
                        // arrives. A Data element whose end tag is never reached adds nothing.
                        TargetTable.contResourceInfo.Add(TargetInfo.code, TargetInfo);
                        ExitFlag = true;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Walks the children of LevelInfoList and hands each LevelInfo element to ParseNode_LevelInfo,
    /// passing the same skill identifier to every level. Other child elements are passed over
    /// without being read. The method returns on &lt;/LevelInfoList&gt; and leaves the reader there
    /// for ParseNode_Data. TargetInfo is passed by ref but never reassigned, so every level lands
    /// on the caller's record.
    /// </summary>
    void ParseNode_LevelInfoList(XmlTextReader Reader, ref DHResInfo_SkillStatus TargetInfo, DHSkillScriptDefine.Identifier SkillIdentifier)
    {
        if(null == TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        //!< LevelInfo
                        if (Reader.Name == "LevelInfo")
                        {
                            // Control returns here with the reader on </LevelInfo>, so the next
                            // Read in this loop reaches the following sibling or the closing
                            // LevelInfoList tag.
                            ParseNode_LevelInfo(Reader, ref TargetInfo, SkillIdentifier);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    // Only the closing tag of this list ends the loop. End tags from the levels
                    // inside it have already been consumed by ParseNode_LevelInfo.
                    if (Reader.Name == "LevelInfoList")
                    {
                        ExitFlag = true;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Creates a fresh status object for one level through DHSkillStatusBase.Create, fills it from
    /// Level, CommonInfo and ProperInfo, and stores it in the record's per-level container at
    /// &lt;/LevelInfo&gt;. Because each level starts from a new object, values do not carry over.
    /// For example, if level 1 sets Range to 5 and level 2 omits Range, level 2 keeps the value
    /// Create gave it, not 5. The three children may appear in any order, since storing waits for
    /// the closing tag.
    /// </summary>
    void ParseNode_LevelInfo(XmlTextReader Reader, ref DHResInfo_SkillStatus TargetInfo, DHSkillScriptDefine.Identifier SkillIdentifier)
    {
        if(null == TargetInfo) return;
        // The identifier decides which concrete status class is built. ParseNode_ProperInfo later
        // casts this object to the class it expects for the same identifier.
        DHSkillStatusBase newInfo = DHSkillStatusBase.Create(SkillIdentifier);

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Level")
                        {
                            string levelString = Reader.ReadString();
                            // XmlConvert.ToSByte accepts only whole numbers from -128 to 127, with
                            // a leading sign and surrounding whitespace allowed. For example, "3"
                            // gives 3, "3.0" throws FormatException and "200" throws
                            // OverflowException.
                            newInfo.level = XmlConvert.ToSByte(levelString);
                        }
                        //!< 공통 스킬 정보
                        if (Reader.Name == "CommonInfo")
                        {
                            // newInfo is passed by ref but not replaced, so the common fields are
                            // written onto the object created above.
                            ParseNode_CommonInfo(Reader, ref newInfo);
                        }
                        //!< 개별 스킬 정보
                        if (Reader.Name == "ProperInfo")
                        {
                            // Dispatch uses the identifier from the enclosing Data element, not
                            // anything inside this LevelInfo. Every level of one skill is
                            // therefore parsed by the same ProperInfo parser.
                            ParseNode_ProperInfo(Reader, ref newInfo, SkillIdentifier);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    if (Reader.Name == "LevelInfo")
                    {
                        // The object is stored by its parsed level through indexer assignment, so
                        // two LevelInfo elements with the same Level leave only the later one. A
                        // LevelInfo with no Level element is stored under whatever level Create
                        // set.
                        TargetInfo.contStatusPerLevel[newInfo.level] = newInfo;
                        ExitFlag = true;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the fields shared by every skill into the status object until &lt;/CommonInfo&gt;.
    /// Unlisted tags are skipped, and missing ones leave the field as Create set it. Numbers go
    /// through XmlConvert, which uses invariant formatting: "." is the decimal point, so "1,5"
    /// throws FormatException instead of becoming 1.5.
    /// </summary>
    void ParseNode_CommonInfo(XmlTextReader Reader, ref DHSkillStatusBase TargetInfo)
    {
        if(null==TargetInfo) return;


        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "RequiredUnitLevel")
                        {
                            string valueString = Reader.ReadString();
                            // The required unit level is stored as sbyte, so it must fit between
                            // -128 and 127. A value such as "150" throws.
                            TargetInfo.requiredUnitLevel = XmlConvert.ToSByte(valueString);
                        }

                        if (Reader.Name == "Duration")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.duration = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Cost_MagicPoint")
                        {
                            string valueString = Reader.ReadString();
                            // The cost is Int16. "40000" is above 32767 and throws
                            // OverflowException, and "12.5" throws FormatException because the
                            // integer conversion allows no fraction.
                            TargetInfo.cost_MagicPoint = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Range")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.range = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "CoolDownTime")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.cooldownTime = XmlConvert.ToSingle(valueString);
                        }

                        // Tags are matched exactly. This one is the lower-camel scrollPrice and
                        // the next is Event_scrollPrice, so an XML entry written as ScrollPrice is
                        // silently skipped.
                        if (Reader.Name == "scrollPrice")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.scrollPrice = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Event_scrollPrice")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.eventScrollPrice = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    // Only this closing tag ends the loop. The end tags of the leaf values are
                    // never seen here, because ReadString has already moved onto them inside the
                    // Element branch.
                    if (Reader.Name == "CommonInfo")
                    {
                        ExitFlag = true;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Picks the per-skill parser from the identifier and casts the status object to that skill's
    /// class with as. If Create produced some other class, the cast yields null and the parser
    /// returns at once. Identifiers with no case here read nothing at all. In both situations the
    /// ProperInfo children are left for ParseNode_LevelInfo's loop, which steps over them because
    /// it acts only on the names Level, CommonInfo and ProperInfo.
    /// </summary>
    void ParseNode_ProperInfo(XmlTextReader Reader, ref DHSkillStatusBase TargetInfo, DHSkillScriptDefine.Identifier SkillIdentifier)
    {
        //!< 스킬의 종류에 따라 다른 함수를 호출한다.
        switch (SkillIdentifier)
        {
            // Both normal-attack parsers read nothing, so a ProperInfo under these skills is
            // walked past by the level loop, just as for an unhandled identifier.
            case DHSkillScriptDefine.Identifier.Normal_Attack_Melee:
                ParseNode_ProperInfo_NormalAttack_Melee(Reader, TargetInfo as DHSkillStatus_NormalAttack_Melee);
                break;
            case DHSkillScriptDefine.Identifier.Normal_Attack_Ranged:
                ParseNode_ProperInfo_NormalAttack_Ranged(Reader, TargetInfo as DHSkillStatus_NormalAttack_Ranged);
                break;
            case DHSkillScriptDefine.Identifier.Worrior_HowlOfRage:
                ParseNode_ProperInfo_Worrior_HowlOfRage(Reader, TargetInfo as DHSkillStatus_Worrior_HowlOfRage);
                break;
            case DHSkillScriptDefine.Identifier.Worrior_Ensnare:
                ParseNode_ProperInfo_Worrior_Ensnare(Reader, TargetInfo as DHSkillStatus_Worrior_Ensnare);
                break;
            case DHSkillScriptDefine.Identifier.Worrior_Charge:
                ParseNode_ProperInfo_Worrior_Charge(Reader, TargetInfo as DHSkillStatus_Worrior_Charge);
                break;
            case DHSkillScriptDefine.Identifier.Worrior_SunRay:
                ParseNode_ProperInfo_Worrior_SunRay(Reader, TargetInfo as DHSkillStatus_Worrior_SunRay);
                break;
            case DHSkillScriptDefine.Identifier.Archer_Snipe:
                ParseNode_ProperInfo_Archer_Snipe(Reader, TargetInfo as DHSkillStatus_Archer_Snipe);
                break;
            case DHSkillScriptDefine.Identifier.Archer_IceArrow:
                ParseNode_ProperInfo_Archer_IceArrow(Reader, TargetInfo as DHSkillStatus_Archer_IceArrow);
                break;
            case DHSkillScriptDefine.Identifier.Archer_Hide:
                ParseNode_ProperInfo_Archer_Hide(Reader, TargetInfo as DHSkillStatus_Archer_Hide);
                break;
            case DHSkillScriptDefine.Identifier.Archer_MultipleShot:
                ParseNode_ProperInfo_Archer_MultipleShot(Reader, TargetInfo as DHSkillStatus_Archer_MultipleShot);
                break;
            case DHSkillScriptDefine.Identifier.Magician_ThunderBolt:
                ParseNode_ProperInfo_Magician_ThunderBolt(Reader, TargetInfo as DHSkillStatus_Magician_ThunderBolt);
                break;
            case DHSkillScriptDefine.Identifier.Magician_FireBolt:
                ParseNode_ProperInfo_Magician_FireBolt(Reader, TargetInfo as DHSkillStatus_Magician_FireBolt);
                break;
            case DHSkillScriptDefine.Identifier.Magician_Blink:
                ParseNode_ProperInfo_Magician_Blink(Reader, TargetInfo as DHSkillStatus_Magician_Blink);
                break;
            case DHSkillScriptDefine.Identifier.Magician_Meteo:
                ParseNode_ProperInfo_Magician_Meteo(Reader, TargetInfo as DHSkillStatus_Magician_Meteo);
                break;

            case DHSkillScriptDefine.Identifier.Berserker_ChopsOfNoMercy:
                ParseNode_ProperInfo_Berserker_ChopsOfNoMercy(Reader, TargetInfo as DHSkillStatus_Berserker_ChopsOfNoMercy);
                break;
            case DHSkillScriptDefine.Identifier.Berserker_Stomp:
                ParseNode_ProperInfo_Berserker_Stomp(Reader, TargetInfo as DHSkillStatus_Berserker_Stomp);
                break;
            case DHSkillScriptDefine.Identifier.Berserker_StoneSkin:
                ParseNode_ProperInfo_Berserker_StoneSkin(Reader, TargetInfo as DHSkillStatus_Berserker_StoneSkin);
                break;
            case DHSkillScriptDefine.Identifier.Berserker_Desolate:
                ParseNode_ProperInfo_Berserker_Desolate(Reader, TargetInfo as DHSkillStatus_Berserker_Desolate);
                break;

            case DHSkillScriptDefine.Identifier.Minotour_KickOfRage:
                ParseNode_ProperInfo_Minotour_KickOfRage(Reader, TargetInfo as DHSkillStatus_Minotour_KickOfRage);
                break;
            case DHSkillScriptDefine.Identifier.Minotour_Headbutt:
                ParseNode_ProperInfo_Minotour_Headbutt(Reader, TargetInfo as DHSkillStatus_Minotour_Headbutt);
                break;
            case DHSkillScriptDefine.Identifier.Minotour_StrengthMental:
                ParseNode_ProperInfo_Minotour_StrengthMental(Reader, TargetInfo as DHSkillStatus_Minotour_StrengthMental);
                break;
            case DHSkillScriptDefine.Identifier.Minotour_ExhaustRage:
                ParseNode_ProperInfo_Minotour_ExhaustRage(Reader, TargetInfo as DHSkillStatus_Minotour_ExhaustRage);
                break;
				
            case DHSkillScriptDefine.Identifier.SpringDoll_Cyclone:
                ParseNode_ProperInfo_SpringDoll_Cyclone(Reader, TargetInfo as DHSkillStatus_SpringDoll_Cyclone);
                break;
            case DHSkillScriptDefine.Identifier.SpringDoll_FireArrow:
                ParseNode_ProperInfo_SpringDoll_FireArrow(Reader, TargetInfo as DHSkillStatus_SpringDoll_FireArrow);
                break;
            case DHSkillScriptDefine.Identifier.SpringDoll_EnegyPulse:
                ParseNode_ProperInfo_SpringDoll_EnegyPulse(Reader, TargetInfo as DHSkillStatus_SpringDoll_EnegyPulse);
                break;
            case DHSkillScriptDefine.Identifier.SpringDoll_SpinPunch:
                ParseNode_ProperInfo_SpringDoll_SpinPunch(Reader, TargetInfo as DHSkillStatus_SpringDoll_SpinPunch);
                break;
            case DHSkillScriptDefine.Identifier.SpringDoll_EnhancedArrow:
                ParseNode_ProperInfo_SpringDoll_EnhancedArrow(Reader, TargetInfo as DHSkillStatus_SpringDoll_EnhancedArrow);
                break;

            case DHSkillScriptDefine.Identifier.Hunter_RifleWhip:
                ParseNode_ProperInfo_Hunter_RifleWhip(Reader, TargetInfo as DHSkillStatus_Hunter_RifleWhip);
                break;
            case DHSkillScriptDefine.Identifier.Hunter_RapidShoot:
                ParseNode_ProperInfo_Hunter_RapidShoot(Reader, TargetInfo as DHSkillStatus_Hunter_RapidShoot);
                break;
            case DHSkillScriptDefine.Identifier.Hunter_ThrowGrenade:
                ParseNode_ProperInfo_Hunter_ThrowGrenade(Reader, TargetInfo as DHSkillStatus_Hunter_ThrowGrenade);
                break;
            case DHSkillScriptDefine.Identifier.Hunter_AccurateShot:
                ParseNode_ProperInfo_Hunter_AccurateShot(Reader, TargetInfo as DHSkillStatus_Hunter_AccurateShot);
                break;
            case DHSkillScriptDefine.Identifier.BatGorilla_Roar:
                ParseNode_ProperInfo_BatGorilla_Roar(Reader, TargetInfo as DHSkillStatus_BatGorilla_Roar);
                break;
            case DHSkillScriptDefine.Identifier.BatGorilla_Stomp:
                ParseNode_ProperInfo_BatGorilla_Stomp(Reader, TargetInfo as DHSkillStatus_BatGorilla_Stomp);
                break;
            case DHSkillScriptDefine.Identifier.BatGorilla_StealBase:
                ParseNode_ProperInfo_BatGorilla_StealBase(Reader, TargetInfo as DHSkillStatus_BatGorilla_StealBase);
                break;
            case DHSkillScriptDefine.Identifier.BatGorilla_HomeRun:
                ParseNode_ProperInfo_BatGorilla_HomeRun(Reader, TargetInfo as DHSkillStatus_BatGorilla_HomeRun);
                break;

			case DHSkillScriptDefine.Identifier.DevilSummoner_GushFlare:
				ParseNode_ProperInfo_DevilSummoner_GushFlare(Reader, TargetInfo as DHSkillStatus_DevilSummoner_GushFlare);
				break;
			case DHSkillScriptDefine.Identifier.DevilSummoner_LavaField:
				ParseNode_ProperInfo_DevilSummoner_LavaField(Reader, TargetInfo as DHSkillStatus_DevilSummoner_LavaField);
				break;
			case DHSkillScriptDefine.Identifier.DevilSummoner_FlareCurtain:
				ParseNode_ProperInfo_DevilSummoner_FlareCurtain(Reader, TargetInfo as DHSkillStatus_DevilSummoner_FlareCurtain);
				break;
			case DHSkillScriptDefine.Identifier.DevilSummoner_FlareSpout:
				ParseNode_ProperInfo_DevilSummoner_FlareSpout(Reader, TargetInfo as DHSkillStatus_DevilSummoner_FlareSpout);
				break;

			case DHSkillScriptDefine.Identifier.IllusionMagician_ThrowRose:
				ParseNode_ProperInfo_IllusionMagician_ThrowRose(Reader, TargetInfo as DHSkillStatus_IllusionMagician_ThrowRose);
				break;
			case DHSkillScriptDefine.Identifier.IllusionMagician_BlockSight:
				ParseNode_ProperInfo_IllusionMagician_BlockSight(Reader, TargetInfo as DHSkillStatus_IllusionMagician_BlockSight);
				break;
			case DHSkillScriptDefine.Identifier.IllusionMagician_SwapPlace:
				ParseNode_ProperInfo_IllusionMagician_SwapPlace(Reader, TargetInfo as DHSkillStatus_IllusionMagician_SwapPlace);
				break;
			case DHSkillScriptDefine.Identifier.IllusionMagician_SeparateMagic:
				ParseNode_ProperInfo_IllusionMagician_SeparateMagic(Reader, TargetInfo as DHSkillStatus_IllusionMagician_SeparateMagic);
				break;
				
			case DHSkillScriptDefine.Identifier.Bella_Whip:
				ParseNode_ProperInfo_Bella_Whip(Reader, TargetInfo as DHSkillStatus_Bella_Whip);
				break;
			case DHSkillScriptDefine.Identifier.Bella_Pull:
				ParseNode_ProperInfo_Bella_Pull(Reader, TargetInfo as DHSkillStatus_Bella_Pull);
				break;
			case DHSkillScriptDefine.Identifier.Bella_Wheel:
				ParseNode_ProperInfo_Bella_Wheel(Reader, TargetInfo as DHSkillStatus_Bella_Wheel);
				break;
			case DHSkillScriptDefine.Identifier.Bella_SwordBreak:
				ParseNode_ProperInfo_Bella_SwordBreak(Reader, TargetInfo as DHSkillStatus_Bella_SwordBreak);
				break;

			case DHSkillScriptDefine.Identifier.Lucal_ThrowKnife:
				ParseNode_ProperInfo_Lucal_ThrowKnife(Reader, TargetInfo as DHSkillStatus_Lucal_ThrowKnife);
				break;
			case DHSkillScriptDefine.Identifier.Lucal_Smoke:
				ParseNode_ProperInfo_Lucal_Smoke(Reader, TargetInfo as DHSkillStatus_Lucal_Smoke);
				break;
			case DHSkillScriptDefine.Identifier.Lucal_Hide:
				ParseNode_ProperInfo_Lucal_Hide(Reader, TargetInfo as DHSkillStatus_Lucal_Hide);
				break;
			case DHSkillScriptDefine.Identifier.Lucal_FatalAttack:
				ParseNode_ProperInfo_Lucal_FatalAttack(Reader, TargetInfo as DHSkillStatus_Lucal_FatalAttack);
				break;
				
			// For scroll skills, most parsers only skip ahead to </ProperInfo>. Heal and MPcharge
			// each read a single rate value.
			case DHSkillScriptDefine.Identifier.Scroll_Regeneration:
				ParseNode_ProperInfo_Scroll_Regeneration(Reader, TargetInfo as DHSkillStatus_Scroll_Regeneration);
				break;
			case DHSkillScriptDefine.Identifier.Scroll_RecoverCoolDown:
				ParseNode_ProperInfo_Scroll_RecoverCoolDown(Reader, TargetInfo as DHSkillStatus_Scroll_RecoverCoolDown);
				break;
			case DHSkillScriptDefine.Identifier.Scroll_Heal:
				ParseNode_ProperInfo_Scroll_Heal(Reader, TargetInfo as DHSkillStatus_Scroll_Heal);
				break;
			case DHSkillScriptDefine.Identifier.Scroll_MPcharge:
				ParseNode_ProperInfo_Scroll_MPcharge(Reader, TargetInfo as DHSkillStatus_Scroll_MPcharge);
				break;
			case DHSkillScriptDefine.Identifier.Scroll_Blink:
				ParseNode_ProperInfo_Scroll_Blink(Reader, TargetInfo as DHSkillStatus_Scroll_Blink);
				break;
			case DHSkillScriptDefine.Identifier.Scroll_Dodge:
				ParseNode_ProperInfo_Scroll_Dodge(Reader, TargetInfo as DHSkillStatus_Scroll_Dodge);
				break;
			case DHSkillScriptDefine.Identifier.Scroll_RemoveBuff:
				ParseNode_ProperInfo_Scroll_RemoveBuff(Reader, TargetInfo as DHSkillStatus_Scroll_RemoveBuff);
				break;
			case DHSkillScriptDefine.Identifier.Scroll_Paralyze:
				ParseNode_ProperInfo_Scroll_Paralyze(Reader, TargetInfo as DHSkillStatus_Scroll_Paralyze);
				break;
        }
    }

    /// <summary>
    /// Leaves the reader on the &lt;ProperInfo&gt; start tag. The children and the closing tag are
    /// then stepped through by ParseNode_LevelInfo's loop, which ignores them unless one is named
    /// Level, CommonInfo or ProperInfo.
    /// </summary>
    void ParseNode_ProperInfo_NormalAttack_Melee(XmlTextReader Reader, DHSkillStatus_NormalAttack_Melee TargetInfo)
    {
        //!< 일반 공격 근접은 별도의 설정 값을 사용하지 않음.
    }

    /// <summary>
    /// Like the melee parser, this reads nothing and does not move the reader. Any value written
    /// under a ranged normal attack's ProperInfo has no effect on the status object.
    /// </summary>
    void ParseNode_ProperInfo_NormalAttack_Ranged(XmlTextReader Reader, DHSkillStatus_NormalAttack_Ranged TargetInfo)
    {

    }

    /// <summary>
    /// Fills the unnumbered physical and magical damage constants as Int16 and the duration
    /// constant as float, stopping at &lt;/ProperInfo&gt;. Like every loop of this kind, it needs
    /// ProperInfo written with a separate end tag. &lt;ProperInfo/&gt; produces no EndElement node,
    /// so the loop would go on reading the rest of the level and beyond. Tags are compared exactly,
    /// so Constant_PhysicalDamage1 is not accepted for this skill.
    /// </summary>
    void ParseNode_ProperInfo_Worrior_HowlOfRage(XmlTextReader Reader, DHSkillStatus_Worrior_HowlOfRage TargetInfo)
    {
        // A null value means the status object is not a HowlOfRage status. Returning here leaves
        // the reader on <ProperInfo>, and the level loop skips the children.
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage")
                        {
                            string pdString = Reader.ReadString();
                            // A leading sign is allowed, so "-20" becomes -20. Text outside -32768
                            // to 32767 throws OverflowException and aborts the whole load.
                            TargetInfo.constant_PhysicalDamage = XmlConvert.ToInt16(pdString);
                        }
                        if (Reader.Name == "Constant_MagicalDamage")
                        {
                            string mdString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage = XmlConvert.ToInt16(mdString);
                        }
                        if (Reader.Name == "Constant_CalculateDuration")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads only the projectile speed and the duration constant, both as floats. Damage tags
    /// placed under an Ensnare ProperInfo are skipped, because no test here names them.
    /// </summary>
    void ParseNode_ProperInfo_Worrior_Ensnare(XmlTextReader Reader, DHSkillStatus_Worrior_Ensnare TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }
                        if (Reader.Name == "Constant_CalculateDuration")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads a float charge speed and two numbered pairs of Int16 damage constants, stored into the
    /// _1 and _2 fields. The tags carry the number without an underscore, as in
    /// Constant_PhysicalDamage1, while the fields have one. Order among the tags does not matter,
    /// and any tag left out keeps the value the status object was created with.
    /// </summary>
    void ParseNode_ProperInfo_Worrior_Charge(XmlTextReader Reader, DHSkillStatus_Worrior_Charge TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ChargeSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.chargeSpeed = XmlConvert.ToSingle(valueString);
                        }

                        // Tag 1 fills the _1 field and tag 2 fills the _2 field. Swapping the
                        // numbers in the XML swaps the stored values; nothing checks or sorts
                        // them.
                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the same four numbered damage constants as the charge parser. The float read here is
    /// the projectile speed, from ProjectileMoveSpeed, rather than a charge speed. The constants
    /// are Int16, so "300" is accepted but "300.5" throws FormatException, and then neither this
    /// level nor its Data record is stored.
    /// </summary>
    void ParseNode_ProperInfo_Worrior_SunRay(XmlTextReader Reader, DHSkillStatus_Worrior_SunRay TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the projectile speed and the four numbered Int16 damage constants until
    /// &lt;/ProperInfo&gt;. A failing conversion leaves the loader by exception. Levels already
    /// placed on the record are lost with it, because the record is added to the table only at
    /// &lt;/Data&gt;.
    /// </summary>
    void ParseNode_ProperInfo_Archer_Snipe(XmlTextReader Reader, DHSkillStatus_Archer_Snipe TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads three floats: projectile speed, the duration constant and ReduceTargetMoveSpeedRatio.
    /// The ratio is stored exactly as written, with none of the 0.01 scaling that RapidShoot
    /// applies.
    /// </summary>
    void ParseNode_ProperInfo_Archer_IceArrow(XmlTextReader Reader, DHSkillStatus_Archer_IceArrow TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }
                        if (Reader.Name == "Constant_CalculateDuration")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration = XmlConvert.ToSingle(valueString);
                        }
                        if (Reader.Name == "ReduceTargetMoveSpeedRatio")
                        {
                            string valueString = Reader.ReadString();
                            // For example, "0.3" is stored as 0.3f and "30" as 30f. Whatever reads
                            // this field must agree with the XML on which scale is used.
                            TargetInfo.reduceTargetMoveSpeedRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads MoveSpeedOnAffect and the duration constant, both as floats. No other tag is read for
    /// this skill, and any damage values under its ProperInfo are ignored.
    /// </summary>
    void ParseNode_ProperInfo_Archer_Hide(XmlTextReader Reader, DHSkillStatus_Archer_Hide TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "MoveSpeedOnAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.moveSpeedOnAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the same five values as the snipe parser: projectile speed plus two numbered pairs of
    /// Int16 damage constants. It writes into the MultipleShot status class, so the two skills can
    /// be tuned independently in the XML.
    /// </summary>
    void ParseNode_ProperInfo_Archer_MultipleShot(XmlTextReader Reader, DHSkillStatus_Archer_MultipleShot TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Extends the snipe-style set with two floats: IntToDamageRatio and RadiusOfAffect.
    /// XmlConvert.ToSingle parses with invariant formatting, so "0.75" gives 0.75f whatever the
    /// device's locale.
    /// </summary>
    void ParseNode_ProperInfo_Magician_ThunderBolt(XmlTextReader Reader, DHSkillStatus_Magician_ThunderBolt TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }
                        
                        if (Reader.Name == "IntToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            // The ratio is stored as written. For example, "1.2" stays 1.2f, with
                            // no percent conversion.
                            TargetInfo.intToDamageRatio = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Accepts the same tag set as ThunderBolt but writes into the FireBolt status class. The two
    /// parsers are separate copies, so a tag added to one is not read by the other.
    /// </summary>
    void ParseNode_ProperInfo_Magician_FireBolt(XmlTextReader Reader, DHSkillStatus_Magician_FireBolt TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }
                        
                        if (Reader.Name == "IntToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.intToDamageRatio = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads three floats: MoveSpeedOnAffect, the duration constant and BlinkDist. No damage values
    /// are read for this skill.
    /// </summary>
    void ParseNode_ProperInfo_Magician_Blink(XmlTextReader Reader, DHSkillStatus_Magician_Blink TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "MoveSpeedOnAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.moveSpeedOnAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "BlinkDist")
                        {
                            string valueString = Reader.ReadString();
                            // The distance is taken as written. A negative text such as "-3" is
                            // accepted by the conversion and stored unchanged.
                            TargetInfo.blinkDist = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the projectile speed, the four numbered Int16 damage constants and IntToDamageRatio.
    /// Unlike ThunderBolt and FireBolt, it has no RadiusOfAffect test, so that tag is skipped for
    /// Meteo.
    /// </summary>
    void ParseNode_ProperInfo_Magician_Meteo(XmlTextReader Reader, DHSkillStatus_Magician_Meteo TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "IntToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.intToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads the four numbered Int16 damage constants and a float StrToDamageRatio. There is no
    /// projectile speed or radius for this skill, so such tags pass unread.
    /// </summary>
    void ParseNode_ProperInfo_Berserker_ChopsOfNoMercy(XmlTextReader Reader, DHSkillStatus_Berserker_ChopsOfNoMercy TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads eight values: the four numbered Int16 damage constants, two numbered duration
    /// constants, RadiusOfAffect and StrToDamageRatio. The durations are floats and go into the _1
    /// and _2 fields matching the digit in the tag.
    /// </summary>
    void ParseNode_ProperInfo_Berserker_Stomp(XmlTextReader Reader, DHSkillStatus_Berserker_Stomp TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        // The duration tags carry a trailing digit, so the unnumbered
                        // Constant_CalculateDuration used by some other skills is not accepted
                        // here.
                        if (Reader.Name == "Constant_CalculateDuration1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration_1 = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration_2 = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads MoveSpeedOnAffect and Constant_ReduceDuration, both as floats. This is the only parser
    /// that reads a reduce-duration constant.
    /// </summary>
    void ParseNode_ProperInfo_Berserker_StoneSkin(XmlTextReader Reader, DHSkillStatus_Berserker_StoneSkin TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "MoveSpeedOnAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.moveSpeedOnAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_ReduceDuration")
                        {
                            string valueString = Reader.ReadString();
                            // The value is stored as written, with no scaling or range check, so
                            // "0" and negative values pass through unchanged.
                            TargetInfo.constant_ReduceDuration = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the four numbered Int16 damage constants plus RadiusOfAffect and StrToDamageRatio as
    /// floats. There are no duration constants for this skill.
    /// </summary>
    void ParseNode_ProperInfo_Berserker_Desolate(XmlTextReader Reader, DHSkillStatus_Berserker_Desolate TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the same six tags as Desolate: four numbered Int16 damage constants, RadiusOfAffect
    /// and StrToDamageRatio. It fills the KickOfRage status class.
    /// </summary>
    void ParseNode_ProperInfo_Minotour_KickOfRage(XmlTextReader Reader, DHSkillStatus_Minotour_KickOfRage TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the four numbered Int16 damage constants, the two numbered duration constants and
    /// StrToDamageRatio. There is no RadiusOfAffect test, so a radius written for this skill is
    /// ignored.
    /// </summary>
    void ParseNode_ProperInfo_Minotour_Headbutt(XmlTextReader Reader, DHSkillStatus_Minotour_Headbutt TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration_1 = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration_2 = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads two floats, RestoreLifeRatio and RadiusOfAffect. No damage constants are read for this
    /// skill.
    /// </summary>
    void ParseNode_ProperInfo_Minotour_StrengthMental(XmlTextReader Reader, DHSkillStatus_Minotour_StrengthMental TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "RestoreLifeRatio")
                        {
                            string valueString = Reader.ReadString();
                            // The ratio is stored exactly as written. For example, "0.2" gives
                            // 0.2f, with no percent conversion.
                            TargetInfo.restoreLifeRatio = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the unnumbered Int16 damage constants together with the duration constant,
    /// RadiusOfAffect and StrToDamageRatio as floats. Numbered damage tags such as
    /// Constant_PhysicalDamage1 are not accepted here.
    /// </summary>
    void ParseNode_ProperInfo_Minotour_ExhaustRage(XmlTextReader Reader, DHSkillStatus_Minotour_ExhaustRage TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
    /// <summary>
    /// Reads nine values: projectile speed, four numbered Int16 damage constants, two numbered
    /// duration constants, RadiusOfAffect and StrToDamageRatio. Every float uses invariant parsing,
    /// and each Int16 must fit -32768 to 32767.
    /// </summary>
    void ParseNode_ProperInfo_SpringDoll_Cyclone(XmlTextReader Reader, DHSkillStatus_SpringDoll_Cyclone TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }
                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration_1 = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration_2 = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads projectile speed, the four numbered Int16 damage constants and StrToDamageRatio. No
    /// radius or duration constants are read for this skill.
    /// </summary>
    void ParseNode_ProperInfo_SpringDoll_FireArrow(XmlTextReader Reader, DHSkillStatus_SpringDoll_FireArrow TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "ProjectileMoveSpeed")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Has the same nine-value layout as Cyclone, except that the first float comes from
    /// MoveSpeedOnAffect rather than ProjectileMoveSpeed. A ProjectileMoveSpeed tag under this
    /// skill is skipped.
    /// </summary>
    void ParseNode_ProperInfo_SpringDoll_EnegyPulse(XmlTextReader Reader, DHSkillStatus_SpringDoll_EnegyPulse TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "MoveSpeedOnAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.moveSpeedOnAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_PhysicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration1")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration_1 = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "Constant_CalculateDuration2")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_CalculateDuration_2 = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }

                        if (Reader.Name == "StrToDamageRatio")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the unnumbered Int16 damage constants and RadiusOfAffect. There is no strength ratio
    /// for this skill, so a StrToDamageRatio tag passes unread.
    /// </summary>
    void ParseNode_ProperInfo_SpringDoll_SpinPunch(XmlTextReader Reader, DHSkillStatus_SpringDoll_SpinPunch TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "RadiusOfAffect")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                        }
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
    /// <summary>
    /// Reads the unnumbered Int16 damage constants, BuffDuration and StrToDamageRatio. BuffDuration
    /// alone goes through a double conversion before being stored as float.
    /// </summary>
    void ParseNode_ProperInfo_SpringDoll_EnhancedArrow(XmlTextReader Reader, DHSkillStatus_SpringDoll_EnhancedArrow TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
                        if (Reader.Name == "Constant_PhysicalDamage")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_PhysicalDamage = XmlConvert.ToInt16(valueString);
                        }

                        if (Reader.Name == "Constant_MagicalDamage")
                        {
                            string valueString = Reader.ReadString();
                            TargetInfo.constant_MagicalDamage = XmlConvert.ToInt16(valueString);
                        }
						if (Reader.Name == "BuffDuration")
						{						
							string valueString = Reader.ReadString();
							// The text is parsed as a double and then narrowed to float. "2.5"
							// becomes exactly 2.5f, while a text with more digits than float
							// holds, such as "0.1234567891", keeps only about seven significant
							// digits.
							TargetInfo.buffDuration = (float)XmlConvert.ToDouble(valueString);
						}
						if (Reader.Name == "StrToDamageRatio")
						{
							string valueString = Reader.ReadString();
							TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
						}
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Matches tags with a switch on Reader.Name instead of a chain of ifs, so each element takes
    /// at most one branch. Reads StunDuration as float, the four numbered Int16 damage constants
    /// and StrToDamageRatio. A tag with no case falls through the switch and is skipped.
    /// </summary>
    void ParseNode_ProperInfo_Hunter_RifleWhip(XmlTextReader Reader, DHSkillStatus_Hunter_RifleWhip TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					// String cases compare ordinally, so spelling and case must match the XML
					// exactly, just as with the if chains elsewhere.
					switch (Reader.Name)
					{
						case "StunDuration":
						{
							string valueString = Reader.ReadString();
							TargetInfo.stunDuration = XmlConvert.ToSingle(valueString);
						}
						break;
						case "Constant_PhysicalDamage1":
						{
							string valueString = Reader.ReadString();
							TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
						}
						break;
						case "Constant_PhysicalDamage2":
						{
							string valueString = Reader.ReadString();
							TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
						}
						break;
						case "Constant_MagicalDamage1":
						{
							string valueString = Reader.ReadString();
							TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
						}
						break;
						case "Constant_MagicalDamage2":
						{
							string valueString = Reader.ReadString();
							TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
						}
						break;
						case "StrToDamageRatio":
						{
							string valueString = Reader.ReadString();
							TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				case XmlNodeType.EndElement:
				{
					if (Reader.Name == "ProperInfo")
					{
						ExitFlag = true;
					}
				}
				break;
            }
        }
    }

    /// <summary>
    /// Reads a single tag, IncreaseAttackSpeedRate, and converts it from a percentage to a fraction
    /// before storing it.
    /// </summary>
    void ParseNode_ProperInfo_Hunter_RapidShoot(XmlTextReader Reader, DHSkillStatus_Hunter_RapidShoot TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {				
						if (Reader.Name == "IncreaseAttackSpeedRate")
						{
							string valueString = Reader.ReadString();
							// The XML holds a percentage, and the field receives a fraction. For
							// example, "25" becomes 0.25f and "150" becomes 1.5f, while writing
							// "0.25" in the XML would store 0.0025f.
							TargetInfo.increaseAttackSpeedRate =  XmlConvert.ToSingle(valueString) * 0.01f;
						}
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads seven floats through a name switch. Unlike most skills, the grenade damage values here
    /// are floats, so "12.5" is accepted where the Int16 constants of other skills would throw.
    /// </summary>
    void ParseNode_ProperInfo_Hunter_ThrowGrenade(XmlTextReader Reader, DHSkillStatus_Hunter_ThrowGrenade TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
					{
						switch(Reader.Name)
						{
							// The tag is GrenadeFireSpeed but the field filled is grenadeSpeed.
							// Renaming either side needs this case updated to match.
							case "GrenadeFireSpeed":
							{
								string valueString = Reader.ReadString();
								TargetInfo.grenadeSpeed = XmlConvert.ToSingle(valueString);
							}
							break;
							case "GrenadePhysicalDamage":
							{
								string valueString = Reader.ReadString();
								// A float conversion is used here, so both "40" and "40.5" are
								// valid damage texts for the grenade.
								TargetInfo.grenadePhysicalDamage = XmlConvert.ToSingle(valueString);
							}
							break;
							case "GrenadeMagicalDamage":
							{
								string valueString = Reader.ReadString();
								TargetInfo.grenadeMagicalDamage = XmlConvert.ToSingle(valueString);
							}
							break;
							case "GrenadeExplosionRad":
							{
								string valueString = Reader.ReadString();
								TargetInfo.grenadeExplosionRad = XmlConvert.ToSingle(valueString);
							}
							break;
							case "StrToDamageRatio":
							{
								string valueString = Reader.ReadString();
								TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
							}
							break;
							case "SlowDuration":
							{
								 string valueString = Reader.ReadString();
								 TargetInfo.slowDuration = XmlConvert.ToSingle(valueString);
							}
							break;
							case "SlowRate":
							{
								string valueString = Reader.ReadString();
								// The rate is stored as written, with none of the 0.01 factor used
								// for RapidShoot. For example, "30" stays 30f.
								TargetInfo.slowRate = XmlConvert.ToSingle(valueString) ;
							}
							break;
						}
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads the four numbered Int16 damage constants, projectile speed, StrToDamageRatio and
    /// LimitRangeFire through a name switch. The projectile speed tag for this skill is spelled
    /// differently from the other skills.
    /// </summary>
    void ParseNode_ProperInfo_Hunter_AccurateShot(XmlTextReader Reader, DHSkillStatus_Hunter_AccurateShot TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    {
						switch(Reader.Name)
						{
							case "Constant_PhysicalDamage1":
							{
								string valueString = Reader.ReadString();
								TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
							}	
							break;
							case "Constant_PhysicalDamage2":
							{
								string valueString = Reader.ReadString();
								TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
							}
							break;
							case "Constant_MagicalDamage1":
							{
								string valueString = Reader.ReadString();
								TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
							}
							break;
							case "Constant_MagicalDamage2":
							{
								string valueString = Reader.ReadString();
								TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
							}
							break;
							// The speed for this skill is taken from ProjectileMoveSpd. An entry
							// named ProjectileMoveSpeed under this skill matches no case and
							// leaves the field as Create set it.
							case "ProjectileMoveSpd":
							{
								string valueString = Reader.ReadString();
								TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
							}
							break;
							case "StrToDamageRatio":
							{
								string valueString = Reader.ReadString();
								TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
							}
							break;
							case "LimitRangeFire":
							{
								string valueString = Reader.ReadString();
								TargetInfo.limitRangeFire = XmlConvert.ToSingle(valueString);
							}	
                            break;
						}
                    }
                    break;
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads four floats through a name switch: BuffEffectRange, BuffDuration, DefIncRate and
	/// StrToDefIncRate. No damage tags are read for this skill.
	/// </summary>
	void ParseNode_ProperInfo_BatGorilla_Roar(XmlTextReader Reader, DHSkillStatus_BatGorilla_Roar TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "BuffEffectRange":
						{
							string valueString = Reader.ReadString();
							TargetInfo.buffEffectRange = XmlConvert.ToSingle(valueString);
						}
						break;
						case "BuffDuration":
						{
							string valueString = Reader.ReadString();
							TargetInfo.buffDuration = XmlConvert.ToSingle(valueString);
						}
						break;
						case "DefIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.defIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "StrToDefIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.strToDefIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads five floats: DamageEffectRange, Damage, StrToDmgIncRate, KnockBackRange and
	/// KnockBackSpeed. Unlike Berserker_Stomp, the damage here is a single float and not a set of
	/// Int16 constants.
	/// </summary>
	void ParseNode_ProperInfo_BatGorilla_Stomp(XmlTextReader Reader, DHSkillStatus_BatGorilla_Stomp TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "DamageEffectRange":
						{
							string valueString = Reader.ReadString();
							TargetInfo.damageEffectRange = XmlConvert.ToSingle(valueString);
						}
						break;
						case "Damage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.damage = XmlConvert.ToSingle(valueString);
						}
						break;
						// The strength factor for this skill uses the tag StrToDmgIncRate. A
						// StrToDamageRatio tag, as used by many other skills, is skipped here.
						case "StrToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.strToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "KnockBackRange":
						{
							string valueString = Reader.ReadString();
							TargetInfo.knockBackRange = XmlConvert.ToSingle(valueString);
						}
						break;
						case "KnockBackSpeed":
						{
							string valueString = Reader.ReadString();
							TargetInfo.knockBackSpeed = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads five floats: GoingDist, GoingSpeed, GoingDamageRadius, GoingDamage and
	/// StrToDamageRatio. Every value is stored exactly as written.
	/// </summary>
	void ParseNode_ProperInfo_BatGorilla_StealBase(XmlTextReader Reader, DHSkillStatus_BatGorilla_StealBase TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch(Reader.Name)
					{						
						case "GoingDist":
						{
							string valueString = Reader.ReadString();
							TargetInfo.goingDist = XmlConvert.ToSingle(valueString);
						}
						break;
						case "GoingSpeed":
						{
							string valueString = Reader.ReadString();
							TargetInfo.goingSpeed = XmlConvert.ToSingle(valueString);
						}
						break;
						case "GoingDamageRadius":
						{
							string valueString = Reader.ReadString();
							TargetInfo.goingDamageRadius = XmlConvert.ToSingle(valueString);
						}
						break;
						case "GoingDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.goingDamage = XmlConvert.ToSingle(valueString);
						}
						break;
						case "StrToDamageRatio":
						{
							string valueString = Reader.ReadString();
							TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads seven floats: HitDelay, FlyDist, FlySpeed, the hit damage with its strength rate, and
	/// the wall damage with its own strength rate. The two damage pairs are filled independently,
	/// so either one can be left out of the XML.
	/// </summary>
	void ParseNode_ProperInfo_BatGorilla_HomeRun(XmlTextReader Reader, DHSkillStatus_BatGorilla_HomeRun TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch(Reader.Name)
					{
						case "HitDelay":
						{
							string valueString = Reader.ReadString();
							TargetInfo.hitDelay= XmlConvert.ToSingle(valueString);
						}
						break;
						case "FlyDist":
						{
							string valueString = Reader.ReadString();
							TargetInfo.flyDist = XmlConvert.ToSingle(valueString);
						}
						break;
						case "FlySpeed":
						{
							string valueString = Reader.ReadString();
							TargetInfo.flySpeed = XmlConvert.ToSingle(valueString);
						}
						break;
						case "HitDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.hitDamage = XmlConvert.ToSingle(valueString);
						}
						break;
						case "HitStrToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.hitStrToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "WallDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.wallDamage= XmlConvert.ToSingle(valueString);
						}
						break;
						case "WallStrToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.wallStrToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
		
	/// <summary>
	/// Reads eleven floats through a name switch: MagicalDamage, three tiers each with Timing,
	/// Range and Radius, and MagToDamageRatio. These tier tags are plain fields inside one
	/// ProperInfo and are unrelated to the LevelInfo/Level structure. Each LevelInfo of this skill
	/// carries its own complete set of three tiers.
	/// </summary>
	void ParseNode_ProperInfo_DevilSummoner_GushFlare(XmlTextReader Reader, DHSkillStatus_DevilSummoner_GushFlare TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "MagicalDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.magicalDamage = XmlConvert.ToSingle(valueString);
						}
						break;
						// The tier number appears as a word in the tag, LevelOne, LevelTwo or
						// LevelThree. Tags such as Level1Timing match no case.
						case "LevelOneTiming":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelOneTiming = XmlConvert.ToSingle(valueString);
						}
						break;
						case "LevelOneRange":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelOneRange = XmlConvert.ToSingle(valueString);
						}
						break;
						case "LevelOneRadius":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelOneRadius = XmlConvert.ToSingle(valueString);
						}
						break;
						case "LevelTwoTiming":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelTwoTiming = XmlConvert.ToSingle(valueString);
						}
						break;
						case "LevelTwoRange":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelTwoRange = XmlConvert.ToSingle(valueString);
						}
						break;
						case "LevelTwoRadius":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelTwoRadius = XmlConvert.ToSingle(valueString);
						}
						break;
						case "LevelThreeTiming":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelThreeTiming = XmlConvert.ToSingle(valueString);
						}
						break;
						case "LevelThreeRange":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelThreeRange = XmlConvert.ToSingle(valueString);
						}
						break;
						case "LevelThreeRadius":
						{
							string valueString = Reader.ReadString();
							TargetInfo.levelThreeRadius = XmlConvert.ToSingle(valueString);
						}
						break;
						case "MagToDamageRatio":
						{
							string valueString = Reader.ReadString();
							TargetInfo.magToDamageRatio = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads six floats: EffectRadius, SlowRate, MagicalDamage, TotalEffectDuration, EffectRate and
	/// IntToDamageRatio. SlowRate is stored as written, with no percent scaling.
	/// </summary>
	void ParseNode_ProperInfo_DevilSummoner_LavaField(XmlTextReader Reader, DHSkillStatus_DevilSummoner_LavaField TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "EffectRadius":
						{
							string valueString = Reader.ReadString();
							TargetInfo.effectRadius = XmlConvert.ToSingle(valueString);
						}
						break;
						case "SlowRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.slowRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "MagicalDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.magicalDamage = XmlConvert.ToSingle(valueString);
						}
						break;
						case "TotalEffectDuration":
						{
							string valueString = Reader.ReadString();
							TargetInfo.totalEffectDuration = XmlConvert.ToSingle(valueString);
						}
						break;
						case "EffectRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.effectRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "IntToDamageRatio":
						{
							string valueString = Reader.ReadString();
							TargetInfo.intToDamageRatio = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads only WallLength and WallDuration. Any damage value placed under this skill's
	/// ProperInfo is skipped.
	/// </summary>
	void ParseNode_ProperInfo_DevilSummoner_FlareCurtain(XmlTextReader Reader, DHSkillStatus_DevilSummoner_FlareCurtain TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "WallLength":
						{
							string valueString = Reader.ReadString();
							TargetInfo.wallLength = XmlConvert.ToSingle(valueString);
						}
						break;
						case "WallDuration":
						{
							string valueString = Reader.ReadString();
							TargetInfo.wallDuration = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads five floats: MagicalDamage, DamageArea, StunTime, UpSpeed and IntToDmgIncRate. The
	/// intelligence factor for this skill uses the tag IntToDmgIncRate, not IntToDamageRatio.
	/// </summary>
	void ParseNode_ProperInfo_DevilSummoner_FlareSpout(XmlTextReader Reader, DHSkillStatus_DevilSummoner_FlareSpout TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "MagicalDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.magicalDamage = XmlConvert.ToSingle(valueString);
						}
						break;
						case "DamageArea":
						{
							string valueString = Reader.ReadString();
							TargetInfo.damageArea = XmlConvert.ToSingle(valueString);
						}
						break;
						case "StunTime":
						{
							string valueString = Reader.ReadString();
							TargetInfo.stunTime = XmlConvert.ToSingle(valueString);
						}
						break;
						case "UpSpeed":
						{
							string valueString = Reader.ReadString();
							TargetInfo.upSpeed = XmlConvert.ToSingle(valueString);
						}
						break;
						case "IntToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.intToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads three floats: Angle, MagicalDamage and IntToDmgIncRate. The angle is stored exactly as
	/// written in the XML.
	/// </summary>
	void ParseNode_ProperInfo_IllusionMagician_ThrowRose(XmlTextReader Reader, DHSkillStatus_IllusionMagician_ThrowRose TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "Angle":
						{
							string valueString = Reader.ReadString();
							TargetInfo.angle = XmlConvert.ToSingle(valueString);
						}
						break;
						case "MagicalDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.magicalDamage= XmlConvert.ToSingle(valueString);
						}
						break;
						case "IntToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.intToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads Duration, MagicalDamage, IntToDmgIncRate and EffectRadius. CommonInfo also writes a
	/// member named duration on the status object. If these are one field, whichever of CommonInfo
	/// and ProperInfo appears later inside the LevelInfo decides the stored value.
	/// </summary>
	void ParseNode_ProperInfo_IllusionMagician_BlockSight(XmlTextReader Reader, DHSkillStatus_IllusionMagician_BlockSight TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						// This Duration tag is matched only inside ProperInfo. CommonInfo's own
						// Duration tag is read by ParseNode_CommonInfo, so the two tags are never
						// confused while parsing.
						case "Duration":
						{
							string valueString = Reader.ReadString();
							TargetInfo.duration = XmlConvert.ToSingle(valueString);
						}
						break;
						case "MagicalDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.magicalDamage= XmlConvert.ToSingle(valueString);
						}
						break;
						case "IntToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.intToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "EffectRadius":
						{
							string valueString = Reader.ReadString();
							TargetInfo.effectRadius = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads only MagicalDamage and IntToDmgIncRate. Any other tag under this skill's ProperInfo is
	/// passed over.
	/// </summary>
	void ParseNode_ProperInfo_IllusionMagician_SwapPlace(XmlTextReader Reader, DHSkillStatus_IllusionMagician_SwapPlace TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "MagicalDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.magicalDamage= XmlConvert.ToSingle(valueString);
						}
						break;
						case "IntToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.intToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads four floats: MagicalDamage, StunTime, MpReduceRate and IntToDmgIncRate. MpReduceRate
	/// is stored as written, with no percent conversion.
	/// </summary>
	void ParseNode_ProperInfo_IllusionMagician_SeparateMagic(XmlTextReader Reader, DHSkillStatus_IllusionMagician_SeparateMagic TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "MagicalDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.magicalDamage = XmlConvert.ToSingle(valueString);
						}
						break;
						case "StunTime":
						{
							string valueString = Reader.ReadString();
							TargetInfo.stunTime= XmlConvert.ToSingle(valueString);
						}
						break;
						case "MpReduceRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.mpReduceRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "IntToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.intToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads the four numbered Int16 damage constants plus StrToDamageRatio, VampiricRate, slowRate
	/// and slowDuration as floats. The last two tags begin with a lowercase s, so SlowRate, as
	/// spelled for other skills, is skipped here.
	/// </summary>
	void ParseNode_ProperInfo_Bella_Whip(XmlTextReader Reader, DHSkillStatus_Bella_Whip TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
                    if (Reader.Name == "Constant_PhysicalDamage1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_PhysicalDamage2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_MagicalDamage1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_MagicalDamage2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                    }
                    if (Reader.Name == "StrToDamageRatio")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                    }
                    // The tag VampiricRate fills the field vampiric. The XML side and the code
                    // side use different names for the same value.
                    if (Reader.Name == "VampiricRate")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.vampiric = XmlConvert.ToSingle(valueString);
                    }
                    // The lowercase tag name is required. Exact comparison treats SlowRate as a
                    // different element.
                    if (Reader.Name == "slowRate")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.slowRate = XmlConvert.ToSingle(valueString);
                    }
                    if (Reader.Name == "slowDuration")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.slowDuration = XmlConvert.ToSingle(valueString);
                    }			
                }
                break;
				
                case XmlNodeType.EndElement:
                    {
                        if (Reader.Name == "ProperInfo")
                        {
                            ExitFlag = true;
                        }
                    }
                    break;
            }
        }
    }
	
	/// <summary>
	/// Reads ten values: projectile speed, four numbered Int16 damage constants, two numbered
	/// duration constants, RadiusOfAffect, pullRange and StrToDamageRatio. Only pullRange uses a
	/// lowercase first letter in its tag.
	/// </summary>
	void ParseNode_ProperInfo_Bella_Pull(XmlTextReader Reader, DHSkillStatus_Bella_Pull TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                {
                    if (Reader.Name == "ProjectileMoveSpeed")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                    }
                    if (Reader.Name == "Constant_PhysicalDamage1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_PhysicalDamage2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_MagicalDamage1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_MagicalDamage2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_CalculateDuration1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_CalculateDuration_1 = XmlConvert.ToSingle(valueString);
                    }

                    if (Reader.Name == "Constant_CalculateDuration2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_CalculateDuration_2 = XmlConvert.ToSingle(valueString);
                    }

                    if (Reader.Name == "RadiusOfAffect")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                    }
					// The tag must be written as pullRange. PullRange is not matched.
					if (Reader.Name == "pullRange")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.pullRange = XmlConvert.ToSingle(valueString);
                    }
                    if (Reader.Name == "StrToDamageRatio")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                    }				
                }
                break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Reads the four numbered Int16 damage constants, RadiusOfAffect, StrToDamageRatio and
	/// VampiricRate, which fills vampiric as in Bella_Whip. No slow values are read for this skill.
	/// </summary>
	void ParseNode_ProperInfo_Bella_Wheel(XmlTextReader Reader, DHSkillStatus_Bella_Wheel TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                {
                    if (Reader.Name == "Constant_PhysicalDamage1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_PhysicalDamage2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_MagicalDamage1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_MagicalDamage2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "RadiusOfAffect")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                    }

                    if (Reader.Name == "StrToDamageRatio")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                    }
					
					if (Reader.Name == "VampiricRate")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.vampiric = XmlConvert.ToSingle(valueString);
                    }
                }
                break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Reads ten values: projectile speed, four numbered Int16 damage constants, two numbered
	/// duration constants, RadiusOfAffect, StrToDamageRatio and BleedingAmount. Each float is
	/// stored as written.
	/// </summary>
	void ParseNode_ProperInfo_Bella_SwordBreak(XmlTextReader Reader, DHSkillStatus_Bella_SwordBreak TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                {	
					if (Reader.Name == "ProjectileMoveSpeed")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                    }
                    if (Reader.Name == "Constant_PhysicalDamage1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_PhysicalDamage_1 = XmlConvert.ToInt16(valueString);
                    }
                    if (Reader.Name == "Constant_PhysicalDamage2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_PhysicalDamage_2 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_MagicalDamage1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_MagicalDamage_1 = XmlConvert.ToInt16(valueString);
                    }

                    if (Reader.Name == "Constant_MagicalDamage2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_MagicalDamage_2 = XmlConvert.ToInt16(valueString);
                    }
                    if (Reader.Name == "Constant_CalculateDuration1")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_CalculateDuration_1 = XmlConvert.ToSingle(valueString);
                    }

                    if (Reader.Name == "Constant_CalculateDuration2")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.constant_CalculateDuration_2 = XmlConvert.ToSingle(valueString);
                    }
                    if (Reader.Name == "RadiusOfAffect")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                    }
                    if (Reader.Name == "StrToDamageRatio")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                    }
					// The tag is BleedingAmount but the field is bleeding_Life. Lucal_ThrowKnife
					// fills a field with the same name from a tag called Bleeding_Life.
					if (Reader.Name == "BleedingAmount")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.bleeding_Life = XmlConvert.ToSingle(valueString);
                    }
                }
                break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Reads nine values: ProjectileMoveSpeed, PhysicalDamage as Int16, Duration, RadiusOfAffect,
	/// StrToDamageRatio, Bleeding_Life, Bleeding_Time, Add_AttackRate and Add_SpeedRate. Duration
	/// goes to the member Duration, with a capital D, which is a different name from the duration
	/// member written by CommonInfo.
	/// </summary>
	void ParseNode_ProperInfo_Lucal_ThrowKnife(XmlTextReader Reader, DHSkillStatus_Lucal_ThrowKnife TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					if (Reader.Name == "ProjectileMoveSpeed")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.projectileMoveSpeed = XmlConvert.ToSingle(valueString);
                    }
                    // PhysicalDamage is read as Int16 here, while Lucal_FatalAttack reads a tag of
                    // the same name as float. As a result, "12.5" works for FatalAttack but throws
                    // FormatException for ThrowKnife.
                    if (Reader.Name == "PhysicalDamage")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.PhysicalDamage = XmlConvert.ToInt16(valueString);
                    }

                    // The underscored tags further down, such as Bleeding_Life and Add_AttackRate,
                    // keep their underscores in the XML, while the fields they fill use different
                    // casing.
                    if (Reader.Name == "Duration")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.Duration = XmlConvert.ToSingle(valueString);
                    }
                    if (Reader.Name == "RadiusOfAffect")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.radiusOfAffect = XmlConvert.ToSingle(valueString);
                    }
                    if (Reader.Name == "StrToDamageRatio")
                    {
                        string valueString = Reader.ReadString();
                        TargetInfo.strToDamageRatio = XmlConvert.ToSingle(valueString);
                    }
					if (Reader.Name == "Bleeding_Life")
					{
						string valueString = Reader.ReadString();
						TargetInfo.bleeding_Life = XmlConvert.ToSingle(valueString);
					}
					if (Reader.Name == "Bleeding_Time")
					{
						string valueString = Reader.ReadString();
						TargetInfo.bleeding_Time = XmlConvert.ToSingle(valueString);
					}
					if (Reader.Name == "Add_AttackRate")
					{
						string valueString = Reader.ReadString();
						TargetInfo.addAttackRate = XmlConvert.ToSingle(valueString);
					}
					if (Reader.Name == "Add_SpeedRate")
					{
						string valueString = Reader.ReadString();
						TargetInfo.addSpeedRate = XmlConvert.ToSingle(valueString);
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Reads five floats through a name switch: Duration, EffectRange, BuffAttackSpeedRate,
	/// BuffMoveSpeedRate and BuffFleeRate. The buff rates are stored as written, with no percent
	/// scaling.
	/// </summary>
	void ParseNode_ProperInfo_Lucal_Smoke(XmlTextReader Reader, DHSkillStatus_Lucal_Smoke TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						// This Duration is written to duration, the same member name that
						// CommonInfo writes. If both are one field, the value read later in
						// document order is kept.
						case "Duration":
						{
							string valueString = Reader.ReadString();
							TargetInfo.duration = XmlConvert.ToSingle(valueString);
						}
						break;
						case "EffectRange":
						{
							string valueString = Reader.ReadString();
							TargetInfo.effectRange = XmlConvert.ToSingle(valueString);
						}
						break;
						case "BuffAttackSpeedRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.buffAttackSpeedRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "BuffMoveSpeedRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.buffMoveSpeedRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "BuffFleeRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.buffFleeRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Reads two floats, IncreaseMoveSpeedRate and IncreaseNormalAttackRate. Unlike
	/// Hunter_RapidShoot, no 0.01 factor is applied, so "25" is stored as 25f.
	/// </summary>
	void ParseNode_ProperInfo_Lucal_Hide(XmlTextReader Reader, DHSkillStatus_Lucal_Hide TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "IncreaseMoveSpeedRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.increaseMoveSpeedRate = XmlConvert.ToSingle(valueString);
						}
						break;
						case "IncreaseNormalAttackRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.increaseNormalAttackRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Reads four floats: PhysicalDamage, ReduceCoolTime, IntToDmgIncRate and criticalRate. The
	/// last tag starts with a lowercase c.
	/// </summary>
	void ParseNode_ProperInfo_Lucal_FatalAttack(XmlTextReader Reader, DHSkillStatus_Lucal_FatalAttack TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						// Float parsing allows fractional damage here. Compare Lucal_ThrowKnife,
						// where a tag with the same name must be a whole number.
						case "PhysicalDamage":
						{
							string valueString = Reader.ReadString();
							TargetInfo.physicalDamage = XmlConvert.ToSingle(valueString);
						}
						break;
						case "ReduceCoolTime":
						{
							string valueString = Reader.ReadString();
							TargetInfo.reduceCoolTime = XmlConvert.ToSingle(valueString);
						}
						break;
						case "IntToDmgIncRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.intToDmgIncRate = XmlConvert.ToSingle(valueString);
						}
						break;
						// The tag must be spelled criticalRate exactly. CriticalRate falls through
						// the switch, and the field keeps the value Create gave it.
						case "criticalRate":
						{
							string valueString = Reader.ReadString();
							TargetInfo.criticalRate = XmlConvert.ToSingle(valueString);
						}
						break;
					}
				}
				break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Reads nothing. Element nodes are ignored, and the loop only waits for &lt;/ProperInfo&gt;,
	/// so any values written under this skill's ProperInfo are discarded. Unlike the normal-attack
	/// parsers, it consumes the subtree itself before returning.
	/// </summary>
	void ParseNode_ProperInfo_Scroll_Regeneration(XmlTextReader Reader, DHSkillStatus_Scroll_Regeneration TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				// Child elements are matched on no name at all. The only effect of this branch is
				// to let Read step past them.
				break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Like Regeneration, this only advances the reader to &lt;/ProperInfo&gt; and stores nothing.
	/// The status object keeps just its CommonInfo values and whatever Create set.
	/// </summary>
	void ParseNode_ProperInfo_Scroll_RecoverCoolDown(XmlTextReader Reader, DHSkillStatus_Scroll_RecoverCoolDown TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
				break;
				
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	/// <summary>
	/// Reads one float, from the lowercase tag rate, and stores it as written. Every other child of
	/// ProperInfo is skipped until the closing tag.
	/// </summary>
	void ParseNode_ProperInfo_Scroll_Heal(XmlTextReader Reader, DHSkillStatus_Scroll_Heal TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
        		case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						// The tag must be lowercase rate. Rate with a capital letter matches no
						// case.
						case "rate":
							{
								string valueString = Reader.ReadString();
								TargetInfo.rate = XmlConvert.ToSingle(valueString);
							}
							break;
                    }
				}
                break;
            case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	
	/// <summary>
	/// Has the same layout as Scroll_Heal: a single lowercase rate tag read as float and stored
	/// without scaling, written into the MPcharge status class.
	/// </summary>
	void ParseNode_ProperInfo_Scroll_MPcharge(XmlTextReader Reader, DHSkillStatus_Scroll_MPcharge TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
        		case XmlNodeType.Element:
				{
					switch (Reader.Name)
					{
						case "rate":
							{
								string valueString = Reader.ReadString();
								TargetInfo.rate = XmlConvert.ToSingle(valueString);
							}
							break;
                    }
				}
                break;
            case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	/// <summary>
	/// Consumes the ProperInfo subtree without reading any value. A setting placed under this
	/// skill's ProperInfo therefore has no effect.
	/// </summary>
	void ParseNode_ProperInfo_Scroll_Blink(XmlTextReader Reader, DHSkillStatus_Scroll_Blink TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
              case XmlNodeType.Element:
				break;
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	/// <summary>
	/// Only advances past the ProperInfo children to their closing tag. The status object keeps its
	/// CommonInfo values and whatever Create set.
	/// </summary>
	void ParseNode_ProperInfo_Scroll_Dodge(XmlTextReader Reader, DHSkillStatus_Scroll_Dodge TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
               case XmlNodeType.Element:
				break;
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	/// <summary>
	/// Reads no tag. The loop exists only to leave the reader on &lt;/ProperInfo&gt; for
	/// ParseNode_LevelInfo.
	/// </summary>
	void ParseNode_ProperInfo_Scroll_RemoveBuff(XmlTextReader Reader, DHSkillStatus_Scroll_RemoveBuff TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
               case XmlNodeType.Element:
				break;
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
	/// <summary>
	/// Like the other skip-only scroll parsers, this discards everything under ProperInfo. It still
	/// needs an explicit &lt;/ProperInfo&gt;, or it would keep reading into the following elements.
	/// </summary>
	void ParseNode_ProperInfo_Scroll_Paralyze(XmlTextReader Reader, DHSkillStatus_Scroll_Paralyze TargetInfo)
    {
        if(null==TargetInfo) return;

        bool ExitFlag = false;

        while (false == ExitFlag && Reader.Read())
        {
            if (ExitFlag) break;

            switch (Reader.NodeType)
            {
               case XmlNodeType.Element:
				break;
                case XmlNodeType.EndElement:
                {
                    if (Reader.Name == "ProperInfo")
                    {
                        ExitFlag = true;
                    }
                }
                break;
            }
        }
    }
    //!< end of private methods
}
