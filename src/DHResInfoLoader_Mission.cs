/*
 * Reads mission definitions from an XML text asset, found either by a Resources path or inside an
 * asset bundle, and adds one DHResInfo_Mission per Data element to the table it is given. Both
 * public entry points pass the asset to one shared routine that streams it with a forward-only
 * XmlTextReader. Each nested element kind has its own parse method. Each is entered while the
 * reader sits on its start tag and reads forward until it meets its own closing tag, so the caller
 * resumes right after that subtree. Values are committed upward only when a closing tag is seen: a
 * Rule into its mission, a TurretInfo into its list, a Data into the table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml; // XmlTextReader를 사용하기 위해..
using System.Xml.Serialization;

/// <summary>
/// Holds no fields; all parsing state lives in locals and the reader, so one instance can serve
/// several loads in turn.
/// </summary>
public sealed class DHResInfoLoader_Mission
{
	public DHResInfoLoader_Mission() {}
	/// <summary>
	/// Returns false when no table is given or no TextAsset exists at FilePath. Unity's
	/// Resources.Load takes the path relative to a Resources folder, without the file extension.
	/// </summary>
	public bool Load(string FilePath, DHResInfoTable_Mission OwnerTable)
	{
		if(null == OwnerTable)
			return false; // 발생하면 안되는 케이스!

		// 엑셀에서 XML로 변환하는데 실패했어도 XML 파일이 무조건 존재하여 로딩은 성공한다.
		// 	  (값은 없지만 XML 이므로..)
		// 	  따라서 읽을 파일(XML)이 실제로 존재하는지 확인은 역시나 필요하다.
		UnityEngine.TextAsset XMLAsset = UnityEngine.Resources.Load(FilePath, typeof( UnityEngine.TextAsset) ) as UnityEngine.TextAsset;
		
		if( null == XMLAsset)
		{
			return false;
		}

		return LoadWithTextAsset( XMLAsset, OwnerTable);
	}
	
	/// <summary>
	/// Works the same as Load but takes the asset named Mission from the given bundle. AB is used
	/// without a check, so the caller must pass a loaded bundle.
	/// </summary>
	public bool LoadFromAssetBundle(UnityEngine.AssetBundle AB, DHResInfoTable_Mission OwnerTable)
	{
		if(null == OwnerTable)
			return false; // 발생하면 안되는 케이스!
		
		UnityEngine.TextAsset XMLAsset = AB.Load("Mission", typeof( UnityEngine.TextAsset)) as UnityEngine.TextAsset;
		
		if( null == XMLAsset)
		{
			return false;
		}

		return LoadWithTextAsset( XMLAsset, OwnerTable);
	}
	
	private bool LoadWithTextAsset(UnityEngine.TextAsset XMLAsset, DHResInfoTable_Mission OwnerTable)
	{
		// The asset's already decoded text is turned back into UTF-8 bytes so XmlTextReader can
		// read it as a stream.
		byte[] contByteAry = System.Text.Encoding.UTF8.GetBytes(XMLAsset.text);
		System.IO.MemoryStream tStream = new System.IO.MemoryStream(contByteAry);
		
		if( null == tStream)
		{
			return false;
		}

		XmlTextReader Reader = new XmlTextReader(tStream);
		if( null == Reader)
		{
			return false;
		}
		// A null resolver keeps the reader from fetching any external DTD or entity the document
		// refers to.
		Reader.XmlResolver = null;

		// Each Data start tag seen here begins one mission. ParseNode_Data reads through the
		// matching end tag, so nothing inside a Data element reaches this loop. The method still
		// returns true when no Data element is found.
		while( Reader.Read() )
		{
			XmlNodeType type = Reader.NodeType;
			if( type != XmlNodeType.Element)
				continue;
			
			if( Reader.Name == "Data")
			{	// 데이터 하나!
				ParseNode_Data(Reader, ref OwnerTable);
				continue;
			}
		}
		
		// 할당 해제..
		Reader.Close();
		
		return true;
	}
	
	/// <summary>
	/// Builds one mission from the children of a Data element and adds it to TargetTable under
	/// Info.code when the Data end tag is reached. If the document ends first, nothing is added.
	/// Children that are absent leave the DHResInfo_Mission defaults in place.
	/// </summary>
	private void ParseNode_Data(XmlTextReader Reader, ref DHResInfoTable_Mission TargetTable)
	{
		DHResInfo_Mission Info = new DHResInfo_Mission();
		if( null == Info)
		{
			return; // 생각하기 싫지만 메모리 할당 실패
		}

		bool bDataEnd = false;
		while( false == bDataEnd && Reader.Read() )
		{	// 종료 조건
			if( true == bDataEnd)
				break;

			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
				{
					// After ReadString the reader sits on that child's end tag, whose name equals
					// the one just tested. The later name tests in this chain therefore do not
					// fire again, and the next Read moves past it.
					if( Reader.Name == "UniqueCode")
					{
						// UniqueCode tags nested deeper, in turret and neutral unit entries, are
						// consumed by their own parsers, so they do not overwrite the mission's
						// code here.
						DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out Info.code, "UniqueCode");
					}
					
					if( Reader.Name == "Type")
					{
						string typeText = Reader.ReadString();
						Info.type = DHTypeConverter.ToGameMode( typeText);
					}
					
					if( Reader.Name == "REFCode_Map")
					{
						string linkedMapCode = Reader.ReadString();
						Info.linkedMapCode = XmlConvert.ToInt32( linkedMapCode);
					}
					
					if( Reader.Name == "MaxGeneratedMinionCount")
					{
						string maxGeneratedCount = Reader.ReadString();
						// Infinity is stored as -1. Any other text must be an integer: for example
						// 30 gives 30, while an empty value makes XmlConvert.ToInt32 throw.
						if( "Infinity" == maxGeneratedCount)
						{
							Info.maxGeneratedMinionCount = -1; // 무한 생성
						}
						else
						{
							Info.maxGeneratedMinionCount = XmlConvert.ToInt32( maxGeneratedCount);
						}
					}
					
					if( Reader.Name == "GivenMoneyAtStarted")
					{
						string givenMoney = Reader.ReadString();
						Info.givenMoneyAtStarted = DHTypeConverter.ToInPlayMoney( givenMoney);
					}
					
					if( Reader.Name == "StartTime_SpawnMasterSoul")
					{
						string time = Reader.ReadString();
						Info.startTime_SpawnMasterSoul = XmlConvert.ToSingle( time);
					}
					
					if( Reader.Name == "RespawnTime_MasterSoul")
					{
						string time = Reader.ReadString();
						Info.respawnTime_MasterSoul = XmlConvert.ToSingle( time);
					}

					if( Reader.Name == "MapName")
					{
						Info.MapName = Reader.ReadString();
					}

					if( Reader.Name == "MapImage") {
						string mapImage = Reader.ReadString();
						Info.MapImage = XmlConvert.ToInt32(mapImage);
					}

					if( Reader.Name == "MissionTitle")
					{
						Info.MissionTitle = Reader.ReadString();
					}
					if( Reader.Name == "MissionInfo")
					{
						Info.MissiontInfo = Reader.ReadString();
					}

					// ForceRules can hold several Rule elements. Each one is stored through
					// SetSpawningInfo as its end tag is read, before this loop goes on.
					if( Reader.Name == "ForceRules")
					{	// Element - GeneratedMinionInfoList - GeneratedMinionInfo (m_contSpawning 채우기)
						ParseNode_ForceRules( Reader, ref Info);
					}

					if( Reader.Name == "NeutralUnitInfoList")
					{	// Element - NeutralUnitInfoList - NeutralUnitInfo (Neutral Unit (중립유닛) 채우기)
						ParseNode_NeutralUnitInfoList( Reader, ref Info);
						continue;
					}

					// Nothing Anything				
					continue;
				} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
				{
					if( Reader.Name == "Data")
					{	// ▣▣▣▣▣ "Data" 종료!!! ▣▣▣▣▣▣▣
						TargetTable.contResourceInfo.Add( Info.code, Info);
						bDataEnd = true;
					}
					continue;
				} // case XmlNodeType.EndElement	

			} // switch( type)
		} // while
	}
	
	/// <summary>
	/// Walks the children of ForceRules and hands every Rule start tag to ParseNode_Rule, stopping
	/// at the ForceRules end tag. Other elements at this level are passed over.
	/// </summary>
	private void ParseNode_ForceRules(XmlTextReader Reader, ref DHResInfo_Mission TargetInfo)
	{
		if( null == TargetInfo)
		{
			return; // 뭘 어쩌겠니..-_-
		}
		
		bool bEnd = false;
		while( false == bEnd && Reader.Read())
		{
			// 종료 조건
			if( true == bEnd)
				break;
			
			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
			{
				if( Reader.Name == "Rule")
				{
					ParseNode_Rule( Reader, ref TargetInfo);
					continue;
				}
				continue;
			} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
			{
				if( Reader.Name == "ForceRules")
				{
					bEnd = true;
					continue;
				}
				continue;
			} // case XmlNodeType.EndElement

			} // switch( type)
		} // while
	}

	/// <summary>
	/// Collects a Spawning for one force and passes it to TargetInfo.SetSpawningInfo under its
	/// forceCode only at the Rule end tag, so Force may appear anywhere inside the Rule. A Rule
	/// without Force is stored under the default value of forceCode.
	/// </summary>
	private void ParseNode_Rule(XmlTextReader Reader, ref DHResInfo_Mission TargetInfo)
	{	// Element - GeneratedMinionInfoList - GeneratedMinionInfo (m_contSpawning 채우기)
		if( null == TargetInfo)
		{
			return; // 뭘 어쩌겠니..-_-
		}
		
		DHResInfo_Mission.Spawning spawnInfo = new DHResInfo_Mission.Spawning();
		bool bEnd = false;
		while( false == bEnd && Reader.Read() )
		{	// 종료 조건
			if( true == bEnd)
				break;
			
			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
			{
				if( Reader.Name == "Force")
				{
					string forceText = Reader.ReadString();
					spawnInfo.forceCode = DHTypeConverter.ToForce( forceText);
				}
				
				if( Reader.Name == "StartTime_SpawnBasicMinion")
				{
					string time = Reader.ReadString();
					spawnInfo.time_WaitForSpawnMinion = XmlConvert.ToSingle( time);
				}

				if( Reader.Name == "UniqueCode_BasicMinion_Melee")
				{	// 기초 소환수의 유니크 코드
					DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out spawnInfo.basicMinionCode_Melee, "UniqueCode_BasicMinion_Melee");
				}
								
				if( Reader.Name == "SpawningCountPerTurn_Melee")
				{	// "SpawningCountPerTurn_Melee" 의 단계별 소환
					string countText = Reader.ReadString();
					// The three per-turn counts for each minion kind fill slots 0, 1 and 2: the
					// unsuffixed tag is slot 0, the 2 suffix is slot 1 and the 3 suffix is slot 2.
					// The arrays are not created here, so a new Spawning must already hold at
					// least three slots.
					spawnInfo.spawnningCountPerTurn_Melee[0] = XmlConvert.ToInt32( countText);
				}

				if( Reader.Name == "SpawningCountPerTurn_Melee2")
				{	// "SpawningCountPerTurn_Melee" 의 단계별 소환
					string countText = Reader.ReadString();
					spawnInfo.spawnningCountPerTurn_Melee[1] = XmlConvert.ToInt32( countText);
				}

				if( Reader.Name == "SpawningCountPerTurn_Melee3")
				{	// "SpawningCountPerTurn_Melee" 의 단계별 소환
					string countText = Reader.ReadString();
					spawnInfo.spawnningCountPerTurn_Melee[2] = XmlConvert.ToInt32( countText);
				}

				if( Reader.Name == "UniqueCode_BasicMinion_Ranged")
				{	// 기초 소환수의 유니크 코드
					DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out spawnInfo.basicMinionCode_Ranged, "UniqueCode_BasicMinion_Ranged");
				}
								
				if( Reader.Name == "SpawningCountPerTurn_Ranged")
				{	// "SpawningCountPerTurn_Ranged" 의 단계별 소환
					string countText = Reader.ReadString();
					spawnInfo.spawnningCountPerTurn_Ranged[0] = XmlConvert.ToInt32( countText);
				}

				if( Reader.Name == "SpawningCountPerTurn_Ranged2")
				{	// "SpawningCountPerTurn_Ranged" 의 단계별 소환
					string countText = Reader.ReadString();
					spawnInfo.spawnningCountPerTurn_Ranged[1] = XmlConvert.ToInt32( countText);
				}

				if( Reader.Name == "SpawningCountPerTurn_Ranged3")
				{	// "SpawningCountPerTurn_Ranged" 의 단계별 소환
					string countText = Reader.ReadString();
					spawnInfo.spawnningCountPerTurn_Ranged[2] = XmlConvert.ToInt32( countText);
				}
			
				if( Reader.Name == "UniqueCode_BasicMinion_MightyMinion")
				{
					DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out spawnInfo.basicMinionCode_MightyMinion, "UniqueCode_BasicMinion_MightyMinion");
				}
				
				if (Reader.Name == "SpawningCountPerTurn_MightyMinion") {   // "SpawningCountPerTurn_MightyMinion" 의 단계별 소환
					string countText = Reader.ReadString();
					spawnInfo.spawnningCountPerTurn_MightyMinion[0] = XmlConvert.ToInt32( countText);
				}
				
				if( Reader.Name == "SpawningCountPerTurn_MightyMinion2")
				{	// "SpawningCountPerTurn_MightyMinion" 의 단계별 소환
					string countText = Reader.ReadString();
					spawnInfo.spawnningCountPerTurn_MightyMinion[1] = XmlConvert.ToInt32( countText);
				}
				
				if( Reader.Name == "SpawningCountPerTurn_MightyMinion3")
				{	// "SpawningCountPerTurn_MightyMinion" 의 단계별 소환
					string countText = Reader.ReadString();
					spawnInfo.spawnningCountPerTurn_MightyMinion[2] = XmlConvert.ToInt32( countText);
				}

				if( Reader.Name == "UniqueCode_SuperMinion")
				{
					DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out spawnInfo.superMinionCode, "UniqueCode_SuperMinion");
				}
				
				if( Reader.Name == "SpawningCountPerTurn_SuperMinion")
				{
					string countText = Reader.ReadString();
					// The super minion count is a single value, unlike the three-slot arrays used
					// for the other minion kinds.
					spawnInfo.spawningCountPerTurn_SuperMinion = XmlConvert.ToInt32( countText);
				}
				
				if( Reader.Name == "SpawningTimeInterval")
				{
					string time = Reader.ReadString();
					spawnInfo.spawningTimeInterval = XmlConvert.ToSingle( time);
				}
				
				if( Reader.Name == "MaxAccumulatedAllSummoning")
				{
					string maxAccAllSummon = Reader.ReadString();

					// Uses the same sentinel as MaxGeneratedMinionCount: Infinity becomes -1 and
					// any other text must be an integer.
					if( "Infinity" == maxAccAllSummon)
					{
						spawnInfo.maxAccumulatedAllSummoning = -1;// 무한 생성
					}
					else
					{
						spawnInfo.maxAccumulatedAllSummoning = XmlConvert.ToInt32( maxAccAllSummon);
					}
				}
				
				if( Reader.Name == "TurretArrangementInfo")
				{
					// A Rule keeps one arrangement. A second TurretArrangementInfo in the same
					// Rule would replace the first at its end tag.
					ParseNode_TurretArrangementInfo( Reader, ref spawnInfo);
					continue;
				}

				continue;
			} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
			{	// Rule 종료
				if( Reader.Name == "Rule")
				{
					TargetInfo.SetSpawningInfo( spawnInfo.forceCode, spawnInfo);
					bEnd = true;
					continue;
				}
				
				continue;
			} // case XmlNodeType.EndElement

			} // switch( type)
		} // while
	}
	
	
	/// <summary>
	/// Builds a fresh TurretArrangement and assigns it to TargetInfo only when the
	/// TurretArrangementInfo end tag is read. If the document ends first, TargetInfo keeps its
	/// previous arrangement.
	/// </summary>
	private void ParseNode_TurretArrangementInfo(XmlTextReader Reader, ref DHResInfo_Mission.Spawning TargetInfo)
	{
		if( null == TargetInfo)
		{
			return; // 뭘 어쩌겠니..-_-
		}
		
		DHResInfo_Mission.TurretArrangement arrangement = new DHResInfo_Mission.TurretArrangement();
		
		bool bEnd = false;
		while( false == bEnd && Reader.Read())
		{
			// 종료 조건
			if( true == bEnd)
				break;
			
			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
			{
				if( Reader.Name == "CitadelTier")
				{
					string tierText = Reader.ReadString();
					arrangement.citadelTier = XmlConvert.ToInt32( tierText);
				}
				
				if( Reader.Name == "TurretInfoList")
				{
					// Fills in place the list owned by the new arrangement, so that list must
					// already exist. If it is null, ParseNode_TurretInfoList returns at once and
					// this loop skips the list's children, because none of their names match here.
					ParseNode_TurretInfoList( Reader, ref arrangement.contArrangementInfo);
					continue;
				}

				continue;
			} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
			{
				if( Reader.Name == "TurretArrangementInfo")
				{
					TargetInfo.turretArrangementInfo = arrangement;
					bEnd = true;
					continue;
				}				
				continue;
			} // case XmlNodeType.EndElement

			} // switch( type)
		} // while
	}
	
	
	/// <summary>
	/// Appends one entry per TurretInfo child and stops at the TurretInfoList end tag. An empty
	/// list leaves TargetInfo unchanged.
	/// </summary>
	private void ParseNode_TurretInfoList(XmlTextReader Reader, ref List<DHResInfo_Mission.TurretArrangement.Info> TargetInfo)
	{
		if( null == TargetInfo)
		{
			return; // 뭘 어쩌겠니..-_-
		}
		
		bool bEnd = false;
		while( false == bEnd && Reader.Read())
		{
			// 종료 조건
			if( true == bEnd)
				break;
			
			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
			{
				if( Reader.Name == "TurretInfo")
				{
					ParseNode_TurretInfo( Reader, ref TargetInfo);
					continue;
				}
				continue;
			} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
			{
				if( Reader.Name == "TurretInfoList")
				{
					bEnd = true;
					continue;
				}
				continue;
			} // case XmlNodeType.EndElement

			} // switch( type)
		} // while
	}
	
	/// <summary>
	/// Reads one turret entry and appends it only when the TurretInfo end tag is seen, so entries
	/// keep document order. Fields left out keep the Info defaults.
	/// </summary>
	private void ParseNode_TurretInfo(XmlTextReader Reader, ref List<DHResInfo_Mission.TurretArrangement.Info> TargetInfo)
	{
		if( null == TargetInfo)
		{
			return; // 뭘 어쩌겠니..-_-
		}
		
		DHResInfo_Mission.TurretArrangement.Info info = new DHResInfo_Mission.TurretArrangement.Info();
		
		bool bEnd = false;
		while( false == bEnd && Reader.Read())
		{
			// 종료 조건
			if( true == bEnd)
				break;
			
			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
			{
				if( Reader.Name == "PositionIndex")
				{
					string idxText = Reader.ReadString();
					info.idxPosition = XmlConvert.ToInt32( idxText);
				}
				
				if( Reader.Name == "UniqueCode")
				{
					DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out info.entityCode, "UniqueCode");
				}

				if( Reader.Name == "Tier")
				{
					string tierText = Reader.ReadString();
					info.tier = XmlConvert.ToInt32( tierText);
					continue;
				}
				continue;
			} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
			{
				if( Reader.Name == "TurretInfo")
				{
					TargetInfo.Add( info);
					bEnd = true;
					continue;
				}
				continue;
			} // case XmlNodeType.EndElement

			} // switch( type)
		} // while
	}
	
	/// <summary>
	/// The Size attribute fixes the array length. Children are matched by the expected indexed
	/// name: for example, Size="2" expects NeutralUnitInfo0 and then NeutralUnitInfo1. Because
	/// fieldName is rebuilt from idxNeutral on every node, an element out of sequence is skipped,
	/// and the ones after it no longer match either. Slots that are never read keep the array's
	/// default.
	/// </summary>
	private void ParseNode_NeutralUnitInfoList(XmlTextReader Reader, ref DHResInfo_Mission TargetInfo)
	{
		if( null == TargetInfo)
		{
			return; // 뭘 어쩌겠니..-_-
		}
		
		// GetAttribute returns null when Size is missing, and XmlConvert.ToInt32 throws on null or
		// non-integer text, so the attribute is required.
		int contSize = XmlConvert.ToInt32(Reader.GetAttribute("Size"));

		TargetInfo.contNeutralUnit = new DHResInfo_Mission.NeutralUnit[contSize];
		
		int idxNeutral = 0;
		bool bEnd = false;
		
		while( false == bEnd && Reader.Read() )
		{	// 종료 조건
			if( true == bEnd)
				break;

			string fieldName = "NeutralUnitInfo" + idxNeutral;

			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
				{
					if( Reader.Name == fieldName)
					{
						ParseNode_NeutralUnitInfo( Reader, out TargetInfo.contNeutralUnit[idxNeutral], fieldName);
						++idxNeutral;
						continue;
					}

					continue;
				} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
				{
					if( Reader.Name == "NeutralUnitInfoList")
					{	// ▣▣▣▣▣ "NeutralUnitInfoList" 종료!!! ▣▣▣▣▣▣▣
						bEnd = true;
					}
					continue;
				} // case XmlNodeType.EndElement	

			} // switch( type)
		} // while

	}
	
	/// <summary>
	/// Because the parameter is out, the array slot always receives a new NeutralUnit, even if the
	/// element ends before any field is read. The loop ends at the closing tag named FieldName, so
	/// the caller must pass the same indexed name it matched.
	/// </summary>
	private void ParseNode_NeutralUnitInfo(XmlTextReader Reader, out DHResInfo_Mission.NeutralUnit TargetInfo, string FieldName)
	{
		TargetInfo = new DHResInfo_Mission.NeutralUnit();

		bool bEnd = false;
		while( false == bEnd && Reader.Read() )
		{	// 종료 조건
			if( true == bEnd)
				break;
			
			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
				{
					if( Reader.Name == "UniqueCode")
					{
						DHResourceInfoLoader.ParseNode_UniqueCode( Reader, out TargetInfo.entityCode, "UniqueCode");
					}

					if( Reader.Name == "PositionIndex")
					{
						string idxText = Reader.ReadString();
						TargetInfo.idxPositionObject = XmlConvert.ToInt32( idxText);
					}
					
					if( Reader.Name == "RespawnTimeInterval")
					{
						string durTime = Reader.ReadString();
						TargetInfo.respawnTimeInterval = XmlConvert.ToSingle( durTime);
					}
					
					if( Reader.Name == "RouletteType")
					{
						string rouletteType = Reader.ReadString();
						TargetInfo.rouletteType = DHTypeConverter.ToRouletteType( rouletteType);
					}
					if( Reader.Name == "RouletteAffectSkillList")
					{	// RouletteAffectSkillList 읽기
						// The skill list is parsed in full before this loop goes on, so its
						// AffectSkill children never reach the name tests above.
						ParseNode_RouletteAffectSkillList( Reader, ref TargetInfo);
						continue;
					}
					
					continue;
				} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
				{
					if( Reader.Name == FieldName)
					{	// ▣▣▣▣▣ Neutral Unit 정보 종료!!! ▣▣▣▣▣▣▣
						bEnd = true;
					}
					continue;
				} // case XmlNodeType.EndElement	

			} // switch( type)
		} // while
	}
	
	/// <summary>
	/// Mirrors the neutral unit list: Size sets the length of contAffect, and the children
	/// AffectSkill0, AffectSkill1 and so on are read in order. Each integer is cast straight to
	/// DHBuffDefine.Code, and a cast to an enum does not check that the value is a defined member.
	/// </summary>
	private void ParseNode_RouletteAffectSkillList(XmlTextReader Reader, ref DHResInfo_Mission.NeutralUnit TargetInfo)
	{
		if( null == TargetInfo)
		{
			return; // 뭘 어쩌겠니..-_-
		}
		
		int contSize = XmlConvert.ToInt32(Reader.GetAttribute("Size"));

		TargetInfo.contAffect = new DHBuffDefine.Code[contSize];
		
		int idxAffect = 0;
		bool bEnd = false;
		while( false == bEnd && Reader.Read() )
		{	// 종료 조건
			if( true == bEnd)
				break;

			string fieldName = "AffectSkill" + idxAffect;

			switch( Reader.NodeType )
			{
			case XmlNodeType.Element:
			{
				if( Reader.Name == fieldName)
				{
					string uniqueCode = Reader.ReadString();
					TargetInfo.contAffect[idxAffect] = (DHBuffDefine.Code)XmlConvert.ToInt32( uniqueCode);
					++idxAffect;
					continue;
				}
				
				continue;
			} // case XmlNodeType.Element
				
			case XmlNodeType.EndElement:
			{
				if( Reader.Name == "RouletteAffectSkillList")
				{	// ▣▣▣▣▣ "RouletteAffectSkillList" 종료!!! ▣▣▣▣▣▣▣
					bEnd = true;
				}
				continue;
			} // case XmlNodeType.EndElement	
				
			} // switch( type)
		} // while
	}
}
