/*
 * Tracks a user's account, selected hero, scores and play state, plus per-hero insignia slots kept
 * in three dictionaries keyed by hero code. Setting Hero to a new code creates that hero's slot
 * array, status sum and initialized flag. Most insignia methods then index those dictionaries by
 * the current hero, so that hero needs entries first. SetInsignia keeps the summed gem status in
 * step by subtracting the old item and adding the new one. Encrypt and Decrypt write and read
 * hero, skin and slot values in the same order through a snapshot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DHUserData : ICloneable, DHISnapshotHelper
{
	//	계정정보
	long userID = -1 ;
	/// <summary>
	/// IsValid rejects the account while userID is still -1 or nickname is empty.
	/// </summary>
	string nickname = string.Empty ;

	//	계정의 업그레이드 정보
	sbyte level ;
	
	// pvp 영웅 선택부톤
	uint PvPSelectHero;

	//	선택한 영웅(캐릭터)
	uint hero ;
	/// <summary>
	/// The setter ignores 0, so this keeps the last nonzero code assigned.
	/// </summary>
	uint backup_heroCode ;

	//	선택한 스킨
	uint skin ;

	//	선택한 파워업 아이템
	uint boost ;

	//	게임 스코어 정보
	int winCount ;
	int loseCount ;

	// 보주 정보
	int scroll ;

	//	영웅 스킨 정보
	int heroSkin ;

	//	현재 게임 상태
	PlayStatus playStatus ;

	//	핑
	int ping ;
	
	//	보석 정보
	Dictionary<uint, uint[]> contGemSlot = new Dictionary<uint, uint[]>() ;
	/// <summary>
	/// Running total of the gem statuses in each hero's slots, changed only through
	/// AddInsigniaStatus and SubtractInsigniaStatus.
	/// </summary>
	Dictionary<uint, DHStatusData> sumOfGemStatus = new Dictionary<uint, DHStatusData>() ;
	/// <summary>
	/// Once a hero's flag is true, GetHeroInsigniaSlot stops asking the server for that hero's
	/// slots.
	/// </summary>
	Dictionary<uint, bool > contInitializedGem = new Dictionary<uint, bool>() ;

	//	캐릭터의 정보
	public class HeroInfo
	{
		public uint code;
		public uint skin;
		public uint[] insigniaList = new uint[DHUIEvent_MainMenu.INSIGNIA_SLOT_COUNT];
		public DHStatusData sumOfStatusInsignia = new DHStatusData();
		public HeroInfo()
		{
			for (int i = 0; i < DHUIEvent_MainMenu.INSIGNIA_SLOT_COUNT; ++i)
			{
				insigniaList[i] = 0;
			}
		}
	}

	/// <summary>
	/// Used by Clone, which then copies every field itself.
	/// </summary>
	private DHUserData()
	{
	}

	public DHUserData( long ID, string Nickname )
	{
		userID = ID ;
		nickname = Nickname ;
	}

	//////////////////////////////////////////////////////////////////////
	//	복사
	public object Clone()
	{
		DHUserData T = new DHUserData() ;
		T.userID = userID ;
		T.nickname = nickname ;
		
		T.level = level ;
		T.PvPSelectHero = PvPSelectHero ;
		T.hero = hero ;
		T.backup_heroCode = backup_heroCode ;
		T.skin = skin ;
		T.boost = boost ;
		T.winCount = winCount ;
		T.loseCount = loseCount ;
		T.scroll = scroll ;
		T.heroSkin = heroSkin ;
		T.playStatus = playStatus ;
		T.ping = ping ;

		//	보석 정보
		foreach ( KeyValuePair<uint, uint[]> pair in contGemSlot )
		{
			// A null slot array stays null in the copy; any other gets a new array, so changing
			// the clone's slots leaves this object's arrays untouched.
			uint[] contGem = pair.Value ;
			uint[] contGemClone = null ;
			if ( contGem != null )
			{
				contGemClone = new uint[contGem.Length] ;
				contGem.CopyTo( contGemClone, 0 ) ;
			}
			
			T.contGemSlot.Add( pair.Key, contGemClone ) ;
		}

		foreach( KeyValuePair<uint, DHStatusData> pair in sumOfGemStatus )
		{
			DHStatusData clone = pair.Value.Clone() as DHStatusData ;
			T.sumOfGemStatus.Add( pair.Key, clone ) ;
		}

		// The values are bools, so the copied dictionary is fully independent of this one.
		T.contInitializedGem = new Dictionary<uint, bool>( contInitializedGem ) ;

		return T ;
	}

	public void InitToSnapShotRecoveredState()
	{

	}

	public void CheckForSyncResult()
	{
	}

	//
	//	암호화. 조작되지 않도록 스냅샷에 암호를 입혀 복구해야할 필요가 있는 정보들을 기록해둔다.
	public void Encrypt( DHSnapShot SnapData )
	{
		// Order is hero, skin, then each slot of the current hero; Decrypt reads in exactly this
		// order, so both must change together.
		SnapData.Record( hero ) ;
		SnapData.Record( skin ) ;

		uint[] contGem = contGemSlot[hero] ;
		for ( int i=0; i<contGem.Length; ++i )
		{
			SnapData.Record( contGem[i] ) ;
		}
	}

	//	암호 풀기. 암호화되어 스냅샷에 저장된 내용을 복호화해서 원래 복구해야할 값으로 되돌리는 역할을 한다.
	public void Decrypt( DHSnapShot SnapData )
	{
		hero = SnapData.ReadUInt() ;
		skin = SnapData.ReadUInt() ;

		//	보석
		uint[] contGem = null ;
		// A hero code read from the snapshot may have no entries yet, so the slot array, status
		// sum and flag are created together.
		bool ret = contGemSlot.TryGetValue( hero, out contGem);

		if (!ret)
		{
			contGem = new uint[DHUIEvent_MainMenu.INSIGNIA_SLOT_COUNT] ;
			contGemSlot.Add( hero, contGem) ;
			sumOfGemStatus.Add( hero, new DHStatusData() ) ;
			contInitializedGem.Add( hero, false ) ;
		}

		// Reads one value per slot, so the snapshot must hold as many slot values as the array has
		// entries.
		for ( int i=0; i<contGem.Length; ++i )
		{
			uint value = SnapData.ReadUInt() ;

			// Going through SetInsignia updates the summed status. If the hero code is invalid,
			// the value is still read but discarded, which keeps the snapshot read position in
			// step.
			SetInsignia(i, value);
		}
	}

	//	유효한 정보인지?
	public bool IsValid()
	{
		//	계정 정보
		if ( userID == -1 )
			return false ;

		if ( nickname == string.Empty )
			return false ;

		return true ;
	}

	//	보석 얻기
	public uint GetInsignia(int Index)
	{
		// The current hero must already have an entry; an out-of-range index returns 0 instead of
		// throwing.
		uint[] contGem = contGemSlot[hero] ;

		if ( contGem == null )
		{
			return 0 ;
		}
		if ( Index < 0 || contGem.Length <= Index )
		{
			return 0 ;
		}

		return contGem[Index] ;
	}

	//	보석 세팅
	public void SetInsignia( int Index, uint ItemCode )
	{
		// An invalid current hero code leaves slots and sums unchanged.
		if ( DHUniqueCodeInfo.IsValid(hero) == false )
		{
			return ;
		}
		
		uint[] contGem = contGemSlot[hero] ;
		
		if ( contGem == null )
		{
			return ;
		}
		if ( Index < 0 || contGem.Length <= Index )
		{
			return ;
		}

		// Subtracting before overwriting keeps the sum exact. For example, replacing gem A with
		// gem B gives sum - A + B, and setting the same code again leaves the sum unchanged.
		SubtractInsigniaStatus(contGem[Index]) ;

		contGem[Index] = ItemCode ;

		AddInsigniaStatus(ItemCode) ;
	}

	public bool GetInitializeInsignia(uint HeroCode)
	{
		if ( DHUniqueCodeInfo.IsValid(HeroCode) == false )
		{
			return false ;
		}

		
		// HeroCode must already have a flag entry.
		return contInitializedGem[HeroCode] ;
	}

	public void SetInitializeInsignia()
	{
		// The indexer setter adds the entry if it is missing, or overwrites it.
		contInitializedGem[hero] = true ;
	}

	//	슬롯 구입
	public void BuyInsigniaSlot(int Index)
	{
		// Index is checked against the current hero's array only, but the loop below changes that
		// slot for every hero.
		uint[] contGem = contGemSlot[hero] ;

		if ( contGem == null )
		{
			return ;
		}
		if ( Index < 0 || contGem.Length <= Index )
		{
			return ;
		}

		foreach ( KeyValuePair<uint, uint[]> pair in contGemSlot )
		{
			uint[] gem = pair.Value ;

			// Slots that are already nonzero keep their value; only zero entries become 1.
			if ( gem[Index] != 0 )
			{
				continue ;
			}

			gem[Index] = 1 ;

		}
	}

	//	보석 슬롯 개방
	public void OpenInsigniaSlot(int Index)
	{
		uint[] contGem = contGemSlot[hero] ;
		
		if ( contGem == null )
		{
			return ;
		}
		if ( Index < 0 || contGem.Length <= Index )
		{
			return ;
		}

		// The level before and after the change decide whether one slot or a range of slots is
		// set.
		int beforLevel = DHNetworkManager.Singleton.ClientData.before_Level;
		int afterLevel = DHNetworkManager.Singleton.ClientData.level;
		int Count = afterLevel - beforLevel;

		foreach ( KeyValuePair<uint, uint[]> pair in contGemSlot )
		{
			uint[] gem = pair.Value ;

			// When the level rises by more than one from level 3 or higher, slots from beforLevel
			// up to afterLevel-1 are set. For example, going from 3 to 5 sets gem[3] and gem[4] in
			// every hero's array. Otherwise only gem[Index] is set, whatever it held before.
			if(Count > 1 && beforLevel >= 3)
			{
				for(int i = beforLevel; i < afterLevel; ++i)
				{
					gem[i] = 1;
				}
			}
			else
			{
				gem[Index] = 1;
			}
		}
	}

	public DHStatusData SumOfGemStatus
	{
		// Returns the summed status of the currently selected hero.
		get { return sumOfGemStatus[hero] ; }
	}

	//	보석 합산 스테이터스
	void AddInsigniaStatus( uint InsigniaCode )
	{
		if ( DHUniqueCodeInfo.IsValid( InsigniaCode ) == false )
			return ;

		sbyte TypeCode = 0 ;
		byte SubTypeCode = 0 ;
		ushort SubSubTypeCode = 0 ;
		DHUniqueCodeInfo.SplitUniqueCode( InsigniaCode, out TypeCode, out SubTypeCode, out SubSubTypeCode ) ;
		
		// Only codes whose split type is GEM add status; all other codes contribute nothing.
		if ( TypeCode != (sbyte)DHItemManager.KIND_OF_ITEM.GEM )
			return ;

		DHResInfoTable_GemStatus InfoTable = DHResourceInfoManager.Singleton.infoTable_GemStatus ;
		// The status entry is looked up by the full insignia code.
		DHResInfo_GemStatus Info = InfoTable.contResourceInfo[InsigniaCode] ;

		//	합산
		sumOfGemStatus[hero] = sumOfGemStatus[hero] + Info.data.status ;
	}

	//	보석 합산 스테이터스
	void SubtractInsigniaStatus( uint InsigniaCode )
	{
		if ( DHUniqueCodeInfo.IsValid( InsigniaCode ) == false )
			return ;

		sbyte TypeCode = 0 ;
		byte SubTypeCode = 0 ;
		ushort SubSubTypeCode = 0 ;
		DHUniqueCodeInfo.SplitUniqueCode( InsigniaCode, out TypeCode, out SubTypeCode, out SubSubTypeCode ) ;
		
		// The same GEM filter as in AddInsigniaStatus keeps subtraction symmetric with addition.
		if ( TypeCode != (sbyte)DHItemManager.KIND_OF_ITEM.GEM )
			return ;

		DHResInfoTable_GemStatus InfoTable = DHResourceInfoManager.Singleton.infoTable_GemStatus ;
		DHResInfo_GemStatus Info = InfoTable.contResourceInfo[InsigniaCode] ;

		//	차감
		sumOfGemStatus[hero] = sumOfGemStatus[hero] - Info.data.status ;
	}

	/// <summary>
	/// Returns true when the current hero's slots are already initialized. Otherwise it sends
	/// UserInsigniaGet and returns false, so the caller must wait for the server response.
	/// </summary>
	public bool GetHeroInsigniaSlot()
	{
		//	보석 슬롯을 불러온 것인지 체크. 
		bool isSendPacket = true;

		//	슬롯 요청한 적이 있음.
		if (contGemSlot.ContainsKey(hero))
		{
			//	초기화 하지 않음.
			bool isInitGem = contInitializedGem[hero];
			if (isInitGem)
			{
				//	초기화 했으니 패킷을 보낼 필요가 없음.
				isSendPacket = false;
			}
		}
		//	처음 요청. 테이블만 만들어주고 패킷에서 초기화 한다.
		else 
		{
			// On a first request the hero gets a zeroed slot array and a false flag, so the
			// request below is always sent.
			uint[] insigniaSlot = new uint[DHUIEvent_MainMenu.INSIGNIA_SLOT_COUNT];
			contGemSlot.Add(hero, insigniaSlot);
			if (!contInitializedGem.ContainsKey(hero))
			{
				contInitializedGem.Add(hero, false);
			}
		}

		//	서버에서 보석 슬롯 가져옴.
		if (isSendPacket)
		{
			DHNetworkManager.Singleton.webServer.UserInsigniaGet(UserIDStr, hero.ToString());

			return false; 
		}

		//	이미 보석슬롯을 가져옴.
		return true;
	}

	/// <summary>
	/// Returns the stored array itself rather than a copy, or null when selectHero has no entry.
	/// </summary>
	public uint[] GetInsigniaByHero(uint selectHero)
    {
        if(contGemSlot.ContainsKey(selectHero))
        {
            return contGemSlot[selectHero];
        }
        return null;
    }

	//	플레이용 계정 정보
	public enum PlayStatus: int
	{
		None = 0,
		Invited,
		Ready,
		GamePlay,
	}

	public long UserID { get{ return userID ; } set{ userID = value ; } }
	/// <summary>
	/// The setter parses with Convert.ToInt64: a non-numeric string throws FormatException, and
	/// null gives 0.
	/// </summary>
	public string UserIDStr { get{ return userID.ToString() ; } set{ userID = Convert.ToInt64(value) ; } }
	public string Nickname { get{ return nickname ; } set{ nickname = value ; } }
	
	public sbyte Level
	{
		get { return level ; }
		set { level = value ; }
	}
	
	public uint Boost
	{
		get { return boost ; }
		set { boost = value ; }
	}

	public int HeroSkin
	{
		get { return heroSkin ; }
		set { heroSkin = value ; }
	}

	//	선택된 영웅
	public uint Hero
	{
		get
		{
			return hero ;
		}
		// Assigning the same code returns early. A new code is stored first, then gets a zeroed
		// slot array, a new status sum and a false initialized flag.
		set
		{
			//	현재 선택된 캐릭터와 동일하면 패스
			if ( value == hero )
				return ;

			hero = value ;


			uint[] contGem = null ;
			DHStatusData sumOfGemStatus = null ;

			if ( contGemSlot.ContainsKey(value) )
			{
				contGem = contGemSlot[value] ;
				sumOfGemStatus = this.sumOfGemStatus[value] ;
			}
			else
			{
				contGem = new uint[DHUIEvent_MainMenu.INSIGNIA_SLOT_COUNT] ;
				for ( int i=0; i<contGem.Length; ++i )
				{
					contGem[i] = 0 ;
				}
				contGemSlot.Add(value, contGem) ;

				sumOfGemStatus = new DHStatusData() ;
				this.sumOfGemStatus.Add(value, sumOfGemStatus) ;

				this.contInitializedGem.Add(value, false) ;
			}
		}

	}

	public uint Backup_heroCode
	{
		get
		{
			return backup_heroCode ;
		}
		set
		{
			// Assigning 0 leaves the previous backup code in place.
			if(value != 0)
			{
				backup_heroCode = value ;
			}
		}
	}

	//	선택된 스킨
	public uint Skin
	{
		get
		{
			return skin ;
		}
		set
		{
			skin = value ;
		}
	}

	//	게임 스코어(승리)
	public int WinCount { get { return winCount ; } set { winCount = value ; } }
	public int LoseCount { get { return loseCount ; } set { loseCount = value ; } }

	// 보주갯수
	public int Scroll { get{ return scroll ; } set{ scroll = value ; } }
	
	//	현재 플레이 상태
	public PlayStatus CurrentPlayStatus
	{
		get { return playStatus ; }
		set { playStatus = value ; }
	}

	public int Ping { get{ return ping ; } set{ ping = value ; } }

	public uint pvpSelectHero { get { return PvPSelectHero; } set { PvPSelectHero = value; } }
}

public class DHFriend_Data
{
	public long usn = -1;
	public string nickname = string.Empty;
	public int level = 0;
	public int win = 0;
	public int lose = 0;
	public int state = 0;
	public int bundle = 0;
	public bool invite = true;

	/// <summary>
	/// The private constructor means callers must supply every field through the public
	/// constructor.
	/// </summary>
	private DHFriend_Data() {}

	public DHFriend_Data(long usn, string nickname, int level, int win, int lose, int state, int bundle, bool invite)
	{
		this.usn = usn;
		this.nickname = nickname;
		this.level = level;
		this.win = win;
		this.lose = lose;
		this.state = state;
		this.bundle = bundle;
		this.invite = invite;
	}
}
