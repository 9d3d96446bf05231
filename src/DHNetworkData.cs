/*
 * Holds client-side player state: level, experience, gold and gems, win/loss tallies, kill counts,
 * event and sale flags, and friend, message and invitation tables keyed by long IDs. DHClientData
 * wraps a DHUserData given at construction. GenerateUserData reuses the DHUserData already held by
 * DHNetworkManager.Singleton.ClientData when the USN matches, so one player keeps one user data
 * object. DHPlayResult carries reward and kill figures that Clear resets, and DHPromotion stores
 * sale values by type index.
 */
using UnityEngine;
using System.Collections.Generic;


public class DHClientData
{
    DHUserData userData;
    public int experience;
    public int experienceToNextLevel;
    public int level = 1;
    public int gold;
    public int gem;

    public int giftSlot;

    public int pwin;
    public int plose;
    public int cwin;
    public int close;
    public int swin;
    public int slose;

    public int killCount_Hero;
    public int killCount_Minion;

    public int before_Level;


    public bool isSoulEvent;

    public bool isShopEventImage;

    public bool isSoulSaleEvent_20; //20%
    public bool isSoulSaleEvent_30; //30%
    public bool isSoulSaleEvent_50; //50%
    public bool isSoulSaleEvent_100;//100%

    public bool isSoulSaleEvent_Bga;
    public bool isHeroSaleEvent;

    public bool isSoulTabEvent;

    public bool isHeroParticularSale;
    public bool isSkinParticularSale;

    public bool HeroGoldSaleEvent;
    public bool HeroSoulSaleEvent;
    public bool HeroAllSaleEvent;

    public DHPromotion promotion = new DHPromotion();

    string guid = string.Empty;
    string nickName = string.Empty;
    public bool isInvite = true;
    public DHPlayResult playResult = new DHPlayResult();

    public int channel = DHGameDataDefine.GAMECHANNEL_ID_INVALID;

    public int accessRoomNumber = DHGameDataDefine.GAMEROOM_ID_INVALID;

    public int logID = DHGameDataDefine.GAMELOG_ID_INVALID;
    public int inviteIdx = 0;
    public BattleFieldCommon.Operations.ROOM_WARINFO roomType;

    public long inviteUser = DHGameDataDefine.USERID_INVALID;


    public Dictionary<long, DHFriend_Data> Friend_List = new Dictionary<long, DHFriend_Data>();
    public Dictionary<long, DHMessage_Data> Message_List = new Dictionary<long, DHMessage_Data>();
    public Dictionary<long, DHInvitationData> Invitation_List = new Dictionary<long, DHInvitationData>();

    /// <summary>
    /// Hidden so outside code must use the public constructor, which assigns the GUID and user
    /// data.
    /// </summary>
    private DHClientData()
    {
        
    }
    public DHClientData(long USN, string GUID, DHUserData UserData)
    {
        guid = GUID;
        userData = UserData;
    }

    /// <summary>
    /// Returns the existing DHUserData of ClientData when ClientData is set and its UserID equals
    /// USN. Otherwise, including before any ClientData exists, it builds a new one from USN and
    /// NickName. For example, with ClientData holding UserID 42, a call with 42 returns that same
    /// object and a call with 7 returns a new one.
    /// </summary>
    public static DHUserData GenerateUserData(long USN, string NickName)
    {
        DHUserData data = null;

        if (DHNetworkManager.Singleton.ClientData == null)
        {
            data = new DHUserData(USN, NickName);
        }
        else
        {
            if (DHNetworkManager.Singleton.ClientData.UserData.UserID == USN)
            {
                data = DHNetworkManager.Singleton.ClientData.UserData;
            }
            else
            {
                data = new DHUserData(USN, NickName);
            }
        }

        return data;
    }
    public DHUserData UserData
    {
        get { return userData; }
    }
    public string GUID
    {
        get { return guid; }
        set{guid = value;}
    }
    public string Nickname
    {
        get { return nickName; }
        set{nickName = value;}
    }
}

public class DHPlayResult
{
	public int results;
	public bool isReceiveResult;
	public bool isLevelup;
	public bool isExpEvent;
	public bool isGoldEvent;

	public int rewardExp;
	public int rewardGold;
	public int boostExp;
	public int boostGold;
	public int bonusGold;
	public int bonusSoul;
	public int killHero;
	public int killMinion;

	public DHPlayResult()
	{
	}

	/// <summary>
	/// Zeroes every reward and kill counter and resets every flag, so the single playResult
	/// instance held by DHClientData can be filled again.
	/// </summary>
	public void Clear()
	{
		rewardExp = 0;
		rewardGold = 0;
		boostExp = 0;
		boostGold = 0;
		killHero = 0;
		killMinion = 0;
		bonusGold = 0;
		bonusSoul = 0;

	    isReceiveResult = false;
		isLevelup = false;
		results = 0;
		isExpEvent = false;
		isGoldEvent = false;
}
}


public class DHPromotion
{
	/// <summary>
	/// Sixteen sale values indexed by type. GetSale and SetSale do no range check, so a type
	/// outside 0 to 15 throws IndexOutOfRangeException.
	/// </summary>
	public uint[] sale = new uint[16];

	public DHPromotion()
	{
		for( int i = 0; i < sale.Length; ++i )
		{
			sale[i] = 0;
		}
	}

	public uint GetSale( int type )
	{
		return sale[type];
	}

	public void SetSale( int type, uint value )
	{
		sale[type] = value;
	}
}
