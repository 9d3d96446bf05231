/*
 * Holds one player turn command in a fixed set of typed slots and converts it to and from entries
 * of a Hashtable. turnEventCode decides which named properties matter. Each property reads or
 * writes one of six int slots or one of three Vector3 slots by slot number, through
 * IntVal/SetIntVal and VectorVal/SetVectorVal. ToHashTable writes the event code and then
 * dispatches on it to a per-event writer, which adds that event's fields under keys offset by
 * Index. ToData and ToDataStatic read the code back from the same key and dispatch to the matching
 * reader. Events share slots, so int slot 3 holds the shooter ID for every event except
 * GameEndedDueToVote, which keeps the surrendered team there.
 */
using System.Collections;
using UnityEngine;

public struct DHNetCToCTurnData
{
    /// <summary>
    /// Three-state flag for the bool slots. Invalid (0) is both the default of a fresh struct and
    /// the sentinel Initialize writes, so an unset slot can be told apart from a real True or
    /// False.
    /// </summary>
    private enum BoolEnum
    {
        Invalid = 0,
        True,
        False,
    }

    //===============================================
    //인자 제한 숫자
    private const int MAX_ARG_COUNT = 3;
    /// <summary>
    /// Number of int slots, intOne to intSix; Initialize loops over indices 0 to 5 with it.
    /// MAX_ARG_COUNT plays the same role for the three float, bool and Vector3 slots. Adding a slot
    /// means changing the count and the matching switches in the accessors together.
    /// </summary>
    private const int MAX_INT_ARG_COUNT = 6;

    /// <summary>
    /// Sentinels written by Initialize and returned by IntVal and FloatVal for an index outside
    /// their slots. A real value of -1 reads the same as an unset slot to IntError and FloatError.
    /// </summary>
    private const int INT_ERROR = -1;
    private const float FLOAT_ERROR = -1;

    //===============================================
    //인자 순서
    //정수형 인자는 0번을 시작으로 사용한다.
    //일반 실수형 인자는 0번을 시작으로 사용한다.
    //Vector 인자는 0번을 시작으로 사용한다.

    //캐릭터 이동 인자
    public DHTurnEventDefine.TurnEvent turnEventCode;
    /// <summary>
    /// Backing storage for the per-event properties, reached only by slot number through the
    /// accessor switches at the end of the struct. No property here maps to int slots 0 to 2, to
    /// vecTwo or vecThree, or to any float or bool slot, so those hold only Initialize's sentinels
    /// or default values.
    /// </summary>
    private int intOne, intTwo, intThree, intFour, intFive, intSix;
    private float floatOne, floatTwo, floatThree;
    private BoolEnum boolOne, boolTwo, boolThree;
    private Vector3 vecOne, vecTwo, vecThree;

    //===============================================
    //턴
    //기본 변수들
    private const int ARGUMENT_KEY_TRANSLATE_TO_DESTINATION_SHOOTER_ID = 3; 
    /// <summary>
    /// Slot numbers shared by the destination events: shooter ID in int slot 3 and the coordinate
    /// in Vector3 slot 0. TranslateToDestination, MoveToDestination and AttackToDestination all
    /// resolve to these two slots, so setting one event's destination also changes what the other
    /// two getters return.
    /// </summary>
    private const int ARGUMENT_KEY_TRANSLATE_TO_DESTINATION_COORD= 0;

    //TranslateToDestination
    private const int ARG_MOVE_TO_DESTINATION_SHOOTER_ID = ARGUMENT_KEY_TRANSLATE_TO_DESTINATION_SHOOTER_ID;
    private const int ARG_MOVE_TO_DESTINATION_DESTINATION = ARGUMENT_KEY_TRANSLATE_TO_DESTINATION_COORD;

    //AttackToTarget
    private const int ARG_ATTACKTOTARGET_SHOOTER_ID = 3;
    /// <summary>
    /// AttackToTarget puts the attacked unit's ID in int slot 4, next to the shooter in slot 3.
    /// </summary>
    private const int ARG_ATTACKTOTARGET_TARGET_ID = 4;

    //AttackToDestination
    private const int ARG_ATTACKTODESTINATION_SHOOTER_ID = ARGUMENT_KEY_TRANSLATE_TO_DESTINATION_SHOOTER_ID;
    private const int ARG_ATTACKTODESTINATION_DESTINATION = ARGUMENT_KEY_TRANSLATE_TO_DESTINATION_COORD;

    //GameEndedDueToVote
    private const int ARG_GAME_ENDED_DUE_TO_VOTE_FORCE = 3;

    //BuyHeroItem
    private const int ARG_BUY_HERO_ITEM_SHOOTER_ID = 3;
    /// <summary>
    /// Buying keeps the item code in int slot 4, the same slot that selling uses for its slot index
    /// below.
    /// </summary>
    private const int ARG_BUY_HERO_ITEM_ITEM_CODE = 4;

    //SellHeroItem
    private const int ARG_SELL_HERO_ITEM_SHOOTER_ID = 3;
    private const int ARG_SELL_HERO_ITEM_ITEM_SLOT_INDEX = 4;

    //SkillUpButtonPressed
    private const int ARG_SKILLUP_BUTTON_PRESSED_SHOOTER_ID = 3;
    private const int ARG_SKILLUP_BUTTON_PRESSED_SKILL_BUTTON = 4;

    //UseSkillOnGround
    private const int ARG_USE_SKILL_ON_GROUND_SHOOTER_ID = 3;
    private const int ARG_USE_SKILL_ON_GROUND_SKILL_NUMBER = 4;
    /// <summary>
    /// The ground skill needs all three kinds of data: shooter in int slot 3, skill number in int
    /// slot 4 and destination in Vector3 slot 0.
    /// </summary>
    private const int ARG_USE_SKILL_ON_GROUND_DESTINATION = 0;

    //UseHeroItem
    private const int ARG_USE_HERO_ITEM_SHOOTER_ID = 3;
    private const int ARG_USE_HERO_ITEM_ITEM_INDEX = 4;

    //TownPortalButtonPressed
    private const int ARG_TOWN_PORTAL_BUTTON_PRESSED_SHOOTER_ID = 3;

    //UseSkillToDirection
    private const int ARG_USE_SKILL_TO_DIRECTION_SHOOTER_ID = 3;
    private const int ARG_USE_SKILL_TO_DIRECTION_SKILL_NUMBER = 4;
    /// <summary>
    /// The direction goes into Vector3 slot 0, the same slot the destination events use for a
    /// position.
    /// </summary>
    private const int ARG_USE_SKILL_TO_DIRECTION_DIRECTION = 0;

    //UseSkillOnTarget
    private const int ARG_USE_SKILL_ON_TARGET_SHOOTER_ID = 3;
    private const int ARG_USE_SKILL_ON_TARGET_SKILL_NUMBER = 4;
    /// <summary>
    /// UseSkillOnTarget is the only event that uses int slot 5, because it carries three ints:
    /// shooter in 3, skill number in 4 and target in 5.
    /// </summary>
    private const int ARG_USE_SKILL_ON_TARGET_TARGET_ID = 5;

    //UseSkillOnSelf
    private const int ARG_USE_SKILL_ON_SELF_SHOOTER_ID = 3;
    private const int ARG_USE_SKILL_ON_SELF_SKILL_NUMBER = 4;

    /// <summary>
    /// Sentinel (-1, -1, -1) for the Vector3 slots, set by Initialize and returned by VectorVal for
    /// an out-of-range index. A real point at those coordinates looks unset to VectorError.
    /// </summary>
    private static Vector3 VECTOR3_ERROR = new Vector3(-1, -1, -1);

    //===============================================
    #region 이벤트별 통신 데이타 변환 관리
    public static DHNetCToCTurnData ToDataStatic(Hashtable Table, int Index)
    {
        // Builds a new value from the table entries at Index. The struct starts from its default,
        // not from Initialize, so slots the chosen event does not read stay 0 and Vector3.zero
        // rather than the -1 sentinels. IntError and VectorError will therefore not flag those
        // slots.
        DHNetCToCTurnData tData = new DHNetCToCTurnData();

        // The code is stored as a boxed int, so it is unboxed to int before the enum cast. If the
        // key is absent, the indexer gives null and the unbox throws. A value boxed as another
        // numeric type throws InvalidCastException.
        tData.turnEventCode = (DHTurnEventDefine.TurnEvent)((int)Table[Index + DHNetCToCMSPacketDefine.HASH_TURN_EVENT_DEFINE]);
        if (tData.turnEventCode == DHTurnEventDefine.TurnEvent.Invalid)
        {
            // If execution continues past this call, the switch has no case for Invalid, so no
            // other field is read.
            Trace.Break();
        }

        // An event code with no case here matches nothing, and the returned struct then carries
        // only turnEventCode.
        switch (tData.turnEventCode)
        {
            case DHTurnEventDefine.TurnEvent.TranlateToDestination:
                tData.TranslateToDestination_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.MoveToDestination:
                tData.MoveToDestination_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.AttackToDestination:
                tData.AttackToDestination_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.AttackTarget:
                tData.AttackToTarget_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnGround:
                tData.UseSkillOnGround_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnSelf:
                tData.UseSkillOnSelf_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnTarget:
                tData.UseSkillOnTarget_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillToDirection:
                tData.UseSkillToDirection_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.SkillUpButtonPressed:
                tData.SkillUpButtonPressed_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.TownPortalButtonPressed:
                tData.TownPortalButtonPressed_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.BuyHeroItem:
                tData.BuyHeroItem_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.SellHeroItem:
                tData.SellHeroItem_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseHeroItem:
                tData.UseHeroItem_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.GameEndedDueToVote:
                tData.GameEndedDueToVote_ToData(Table, Index);
                break;
        }

        return tData;
    }

    /// <summary>
    /// Resets every slot to its sentinel and the event code to Invalid. A struct made with new
    /// holds zeros instead, so call this first if IntError and the other checks are to mean "not
    /// set".
    /// </summary>
    public void Initialize()
    {
        for (int iCount = 0; iCount < MAX_INT_ARG_COUNT; ++iCount)
        {
            this.SetIntVal(iCount, INT_ERROR);
        }

        // Bools, vectors and floats share one loop because each kind has exactly MAX_ARG_COUNT (3)
        // slots.
        for (int iCount = 0; iCount < MAX_ARG_COUNT; ++iCount)
        {
            this.SetBoolVal(iCount, BoolEnum.Invalid);
            this.SetVectorVal(iCount, VECTOR3_ERROR);
            this.SetFloatVal(iCount, FLOAT_ERROR);
        }

        // After this reset, calling ToHashTable before SetTurnEventDefine hits its Invalid check.
        this.turnEventCode = DHTurnEventDefine.TurnEvent.Invalid;
    }

    public void SetTurnEventDefine(DHTurnEventDefine.TurnEvent TurnEvent)
    {
        // Sets the code that ToHashTable dispatches on. The property setters never touch it, so
        // the caller must choose the event that matches the properties it filled.
        this.turnEventCode = TurnEvent;
    }

    /// <summary>
    /// Writes this turn into Table under keys of the form Index + HASH constant. Hashtable.Add
    /// throws ArgumentException if a key is already present, so two turns in one table need Index
    /// values whose keys do not overlap. Example: AttackTarget with shooter 7 and target 12 at
    /// Index i adds three entries: i+HASH_TURN_EVENT_DEFINE → (int)AttackTarget, i+HASH_SHOOTER_ID
    /// → 7, i+HASH_TARGET_ID → 12.
    /// </summary>
    public void ToHashTable(Hashtable Table, int Index)
    {
        if (this.turnEventCode == DHTurnEventDefine.TurnEvent.Invalid)
        {
            Trace.Break();
        }

        // The code goes in as a boxed int, the type that ToData and ToDataStatic unbox it as.
        Table.Add(Index + DHNetCToCMSPacketDefine.HASH_TURN_EVENT_DEFINE, (int)this.turnEventCode);
        // An event with no case here writes only the code key and none of its fields.
        switch (this.turnEventCode)
        {
            case DHTurnEventDefine.TurnEvent.TranlateToDestination:
                this.TranslateToDestination_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.MoveToDestination:
                this.MoveToDestination_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.AttackToDestination:
                this.AttackToDestination_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.AttackTarget:
                this.AttackToTarget_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseHeroItem:
                this.UseHeroItem_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnSelf:
                this.UseSkillOnSelf_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnTarget:
                this.UseSkillOnTarget_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnGround:
                this.UseSkillOnGround_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillToDirection:
                this.UseSkillToDirection_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.SkillUpButtonPressed:
                this.SkillUpButtonPressed_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.TownPortalButtonPressed:
                this.TownPortalButtonPressed_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.BuyHeroItem:
                this.BuyHeroItem_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.SellHeroItem:
                this.SellHeroItem_ToHashTable(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.GameEndedDueToVote:
                this.GameEndedDueToVote_ToHashTable(Table, Index);
                break;
        }

    }

    /// <summary>
    /// In-place counterpart of ToDataStatic. Slots the chosen event does not read keep what they
    /// held before, so a reused struct can still carry values from an earlier event unless
    /// Initialize is called first.
    /// </summary>
    public void ToData(Hashtable Table, int Index)
    {
        this.turnEventCode = (DHTurnEventDefine.TurnEvent)((int)Table[Index + DHNetCToCMSPacketDefine.HASH_TURN_EVENT_DEFINE]);
        if (this.turnEventCode == DHTurnEventDefine.TurnEvent.Invalid)
        {
            Trace.Break();
        }

        switch (this.turnEventCode)
        {
            case DHTurnEventDefine.TurnEvent.TranlateToDestination:
                this.TranslateToDestination_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.MoveToDestination:
                this.MoveToDestination_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.AttackTarget:
                this.AttackToTarget_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.AttackToDestination:
                this.AttackToDestination_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnSelf:
                this.UseSkillOnSelf_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnTarget:
                this.UseSkillOnTarget_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillOnGround:
                this.UseSkillOnGround_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseSkillToDirection:
                this.UseSkillToDirection_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.SkillUpButtonPressed:
                this.SkillUpButtonPressed_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.TownPortalButtonPressed:
                this.TownPortalButtonPressed_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.BuyHeroItem:
                this.BuyHeroItem_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.SellHeroItem:
                this.SellHeroItem_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.UseHeroItem:
                this.UseHeroItem_ToData(Table, Index);
                break;
            case DHTurnEventDefine.TurnEvent.GameEndedDueToVote:
                this.GameEndedDueToVote_ToData(Table, Index);
                break;
        }
    }

    /// <summary>
    /// Called first by each per-event writer, with Global_ToData as its reader counterpart. Both
    /// bodies are empty, so these calls add and read nothing.
    /// </summary>
    private void Global_ToHashTable(Hashtable Table, int Index)
    {

    }

    private void Global_ToData(Hashtable Table, int Index)
    {

    }

    #region TranslateToDestination

    //지정 위치로 이동
    #region Getter_Setter
    public int TranslateToDestination_ShooterID
    {
        get
        {
            // Reads int slot 3 through ARG_MOVE_TO_DESTINATION_SHOOTER_ID, the same slot
            // MoveToDestination_ShooterID uses.
            return this.IntVal(ARG_MOVE_TO_DESTINATION_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_MOVE_TO_DESTINATION_SHOOTER_ID, value);
        }
    }

    public Vector3 TranslateToDestination_Coord
    {
        get
        {
            return this.VectorVal(ARG_MOVE_TO_DESTINATION_DESTINATION);
        }
        set
        {
            this.SetVectorVal(ARG_MOVE_TO_DESTINATION_DESTINATION, value);
        }
    }
    #endregion

    public void TranslateToDestination_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        // These are the same keys the Move, AttackToDestination and UseSkillOnGround writers use
        // for shooter and destination. Only the event code key tells these tables apart.
        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.TranslateToDestination_ShooterID);

        // Each component access calls the getter again, copying the vector out of slot 0, and each
        // coordinate is stored as a boxed float.
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_X + Index, this.TranslateToDestination_Coord.x);
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_Y + Index, this.TranslateToDestination_Coord.y);
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_Z + Index, this.TranslateToDestination_Coord.z);
    }

    public void TranslateToDestination_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        // The (int) unbox throws if the key is absent, so every key this reader touches must have
        // been written for this Index.
        this.TranslateToDestination_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];

        // All three components are overwritten from the table, so the INVALID_VECTOR3 starting
        // value never reaches the slot. The other readers start from Vector3.zero with the same
        // result.
        Vector3 tCoord = DHUtility.INVALID_VECTOR3;
        // The component must be stored as a boxed float; unboxing a boxed double or int here
        // throws InvalidCastException.
        tCoord.x = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_X];
        tCoord.y = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_Y];
        tCoord.z = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_Z];

        // The whole vector is assigned at once because VectorVal returns a copy, so changing one
        // component through the getter would not write back.
        this.TranslateToDestination_Coord = tCoord;
    }
    #endregion

    #region MoveToDestination

    //지정 위치로 이동
    #region Getter_Setter
    public int MoveToDestination_ShooterID
    {
        get
        {
            // Same slot as TranslateToDestination_ShooterID, so the two properties always return
            // the same number.
            return this.IntVal(ARG_MOVE_TO_DESTINATION_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_MOVE_TO_DESTINATION_SHOOTER_ID, value);
        }
    }

    public Vector3 MoveToDestination_Destination
    {
        get
        {
            return this.VectorVal(ARG_MOVE_TO_DESTINATION_DESTINATION);
        }
        set
        {
            this.SetVectorVal(ARG_MOVE_TO_DESTINATION_DESTINATION, value);
        }
    }
    #endregion

    /// <summary>
    /// Writes the same keys as TranslateToDestination_ToHashTable and
    /// AttackToDestination_ToHashTable. Which event a reader dispatches to depends only on the code
    /// key.
    /// </summary>
    public void MoveToDestination_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.MoveToDestination_ShooterID);

        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_X + Index, this.MoveToDestination_Destination.x); 
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_Y + Index, this.MoveToDestination_Destination.y);
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_Z + Index, this.MoveToDestination_Destination.z);
    }

    public void MoveToDestination_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.MoveToDestination_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];

        Vector3 tDestination = Vector3.zero; 
        tDestination.x = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_X]; 
        tDestination.y = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_Y];
        tDestination.z = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_Z];

        this.MoveToDestination_Destination = tDestination;
    }
    #endregion

    #region AttackToTarget
    #region Getter_Setter
    public int AttackToTarget_ShooterID
    {
        get
        {
            // Int slot 3, shared with the shooter ID of every other event except
            // GameEndedDueToVote.
            return this.IntVal(ARG_ATTACKTOTARGET_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_ATTACKTOTARGET_SHOOTER_ID, value);
        }
    }

    public int AttackToTarget_TargetID
    {
        get
        {
            return this.IntVal(ARG_ATTACKTOTARGET_TARGET_ID);
        }
        set
        {
            this.SetIntVal(ARG_ATTACKTOTARGET_TARGET_ID, value);
        }
    }
    #endregion

    public void AttackToTarget_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.AttackToTarget_ShooterID);
        // HASH_TARGET_ID is also the key UseSkillOnTarget writes its target under.
        Table.Add(DHNetCToCMSPacketDefine.HASH_TARGET_ID + Index, this.AttackToTarget_TargetID);
    }

    public void AttackToTarget_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.AttackToTarget_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.AttackToTarget_TargetID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_TARGET_ID];
    }
    #endregion

    #region AttackToDestination

    //지정 위치로 공격 이동
    #region Getter_Setter
    public int AttackToDestination_ShooterID
    {
        get
        {
            return this.IntVal(ARG_ATTACKTODESTINATION_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_ATTACKTODESTINATION_SHOOTER_ID, value);
        }
    }

    public Vector3 AttackToDestination_Destination
    {
        get
        {
            // Reads Vector3 slot 0, the slot the other destination events and the two positional
            // skill events also use.
            return this.VectorVal(ARG_ATTACKTODESTINATION_DESTINATION);
        }
        set
        {
            this.SetVectorVal(ARG_ATTACKTODESTINATION_DESTINATION, value);
        }
    }
    #endregion

    public void AttackToDestination_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.AttackToDestination_ShooterID);

        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_X + Index, this.AttackToDestination_Destination.x); 
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_Y + Index, this.AttackToDestination_Destination.y); 
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_Z + Index, this.AttackToDestination_Destination.z); 
    }

    public void AttackToDestination_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.AttackToDestination_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];

        Vector3 tDestination = Vector3.zero;
        tDestination.x = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_X];
        tDestination.y = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_Y];
        tDestination.z = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_Z];

        this.AttackToDestination_Destination = tDestination;
    }
    #endregion

    #region GameEndedDueToVote

    //투표로 완전 종료됨.
    #region Getter_Setter
    public DHGameDataDefine.Force GameEndedDueToVote_SurrenderedTeam
    {
        get
        {
            // The Force value is kept as an int in slot 3, where other events keep the shooter ID.
            // After Initialize it reads as (Force)(-1) until set.
            return (DHGameDataDefine.Force)this.IntVal(ARG_GAME_ENDED_DUE_TO_VOTE_FORCE);
        }
        set
        {
            this.SetIntVal(ARG_GAME_ENDED_DUE_TO_VOTE_FORCE, (int)value);
        }
    }
    #endregion

    public void GameEndedDueToVote_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        // Uses its own key and, unlike the other events, writes no shooter ID.
        Table.Add(DHNetCToCMSPacketDefine.HASH_GAME_ENDED_DUE_TO_VOTE_FORCE + Index, (int)this.GameEndedDueToVote_SurrenderedTeam);
    }

    public void GameEndedDueToVote_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        // The boxed int is converted to Force with no check that the number names a defined
        // member.
        this.GameEndedDueToVote_SurrenderedTeam = (DHGameDataDefine.Force)(int)Table[Index + DHNetCToCMSPacketDefine.HASH_GAME_ENDED_DUE_TO_VOTE_FORCE];
    }
    #endregion

    #region BuyHeroItem
    #region Getter_Setter
    public int BuyHeroItem_ShooterID
    {
        get
        {
            return this.IntVal(ARG_BUY_HERO_ITEM_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_BUY_HERO_ITEM_SHOOTER_ID, value);
        }
    }

    public int BuyHeroItem_ItemCode
    {
        get
        {
            return this.IntVal(ARG_BUY_HERO_ITEM_ITEM_CODE);
        }
        set
        {
            this.SetIntVal(ARG_BUY_HERO_ITEM_ITEM_CODE, value);
        }
    }
    #endregion

    public void BuyHeroItem_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.BuyHeroItem_ShooterID);
        // The item code is sent under HASH_BUY_ITEM_ITEM_CODE, a key no other event here writes.
        Table.Add(DHNetCToCMSPacketDefine.HASH_BUY_ITEM_ITEM_CODE + Index, this.BuyHeroItem_ItemCode);
    }

    public void BuyHeroItem_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.BuyHeroItem_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.BuyHeroItem_ItemCode = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_BUY_ITEM_ITEM_CODE];
    }
    #endregion

    #region SellHeroItem
    #region Getter_Setter
    public int SellHeroItem_ShooterID
    {
        get
        {
            return this.IntVal(ARG_SELL_HERO_ITEM_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_SELL_HERO_ITEM_SHOOTER_ID, value);
        }
    }

    public int SellHeroItem_ItemSlotIndex
    {
        get
        {
            return this.IntVal(ARG_SELL_HERO_ITEM_ITEM_SLOT_INDEX);
        }
        set
        {
            this.SetIntVal(ARG_SELL_HERO_ITEM_ITEM_SLOT_INDEX, value);
        }
    }
    #endregion

    public void SellHeroItem_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.SellHeroItem_ShooterID);
        // The slot index is sent under HASH_SELL_ITEM_SLOT_INDEX, a different key from the one
        // UseHeroItem uses for its slot index.
        Table.Add(DHNetCToCMSPacketDefine.HASH_SELL_ITEM_SLOT_INDEX + Index, this.SellHeroItem_ItemSlotIndex);
    }

    public void SellHeroItem_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.SellHeroItem_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.SellHeroItem_ItemSlotIndex = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SELL_ITEM_SLOT_INDEX];
    }
    #endregion

    #region SkillUpButtonPressed
    #region Getter_Setter
    public int SkillUpButtonPressed_ShooterID
    {
        get
        {
            return this.IntVal(ARG_SKILLUP_BUTTON_PRESSED_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_SKILLUP_BUTTON_PRESSED_SHOOTER_ID, value);
        }
    }

    public int SkillUpButtonPressed_SkillButton
    {
        get
        {
            // Stored in int slot 4 and sent under HASH_SKILL_NUMBER, the same key the UseSkill
            // events use for their skill number.
            return this.IntVal(ARG_SKILLUP_BUTTON_PRESSED_SKILL_BUTTON);
        }
        set
        {
            this.SetIntVal(ARG_SKILLUP_BUTTON_PRESSED_SKILL_BUTTON, value);
        }
    }
    #endregion

    public void SkillUpButtonPressed_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.SkillUpButtonPressed_ShooterID);
        // The button value travels under the skill-number key, so the reader below pulls it back
        // from HASH_SKILL_NUMBER.
        Table.Add(DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER + Index, this.SkillUpButtonPressed_SkillButton);
    }

    public void SkillUpButtonPressed_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.SkillUpButtonPressed_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.SkillUpButtonPressed_SkillButton = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER];
    }
    #endregion

    #region UseSkillOnGround
    #region Getter_Setter
    public int UseSkillOnGround_ShooterID
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_ON_GROUND_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_ON_GROUND_SHOOTER_ID, value);
        }
    }

    public int UseSkillOnGround_SkillNumber
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_ON_GROUND_SKILL_NUMBER);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_ON_GROUND_SKILL_NUMBER, value);
        }
    }

    public Vector3 UseSkillOnGround_Destination
    {
        get
        {
            return this.VectorVal(ARG_USE_SKILL_ON_GROUND_DESTINATION);
        }
        set
        {
            this.SetVectorVal(ARG_USE_SKILL_ON_GROUND_DESTINATION, value);
        }
    }
    #endregion

    /// <summary>
    /// Writes the shooter, the skill number and the destination. The destination shares the
    /// HASH_DES keys with the move and attack events, and the skill number shares HASH_SKILL_NUMBER
    /// with the other skill events.
    /// </summary>
    public void UseSkillOnGround_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.UseSkillOnGround_ShooterID);
        Table.Add(DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER + Index, this.UseSkillOnGround_SkillNumber);

        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_X + Index, this.UseSkillOnGround_Destination.x);
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_Y + Index, this.UseSkillOnGround_Destination.y);
        Table.Add(DHNetCToCMSPacketDefine.HASH_DES_Z + Index, this.UseSkillOnGround_Destination.z);
    }

    public void UseSkillOnGround_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.UseSkillOnGround_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.UseSkillOnGround_SkillNumber = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER];

        // The zero start is fully overwritten by the three reads that follow.
        Vector3 tDestination = Vector3.zero;
        tDestination.x = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_X];
        tDestination.y = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_Y];
        tDestination.z = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DES_Z];
        this.UseSkillOnGround_Destination = tDestination;
    }
    #endregion

    #region UseHeroItem
    #region Getter_Setter
    public int UseHeroItem_ShooterID
    {
        get
        {
            return this.IntVal(ARG_USE_HERO_ITEM_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_USE_HERO_ITEM_SHOOTER_ID, value);
        }
    }

    public int UseHeroItem_ItemIndex
    {
        get
        {
            return this.IntVal(ARG_USE_HERO_ITEM_ITEM_INDEX);
        }
        set
        {
            this.SetIntVal(ARG_USE_HERO_ITEM_ITEM_INDEX, value);
        }
    }
    #endregion

    public void UseHeroItem_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.UseHeroItem_ShooterID);
        // The slot index is kept in int slot 4 and sent under HASH_USE_HEROITEM_SLOT_INDEX.
        Table.Add(DHNetCToCMSPacketDefine.HASH_USE_HEROITEM_SLOT_INDEX + Index, this.UseHeroItem_ItemIndex);
    }

    public void UseHeroItem_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.UseHeroItem_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.UseHeroItem_ItemIndex = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_USE_HEROITEM_SLOT_INDEX];
    }
    #endregion

    #region TownPortalButtonPressed
    #region Getter_Setter
    public int TownPortalButtonPressed_ShooterID
    {
        get
        {
            return this.IntVal(ARG_TOWN_PORTAL_BUTTON_PRESSED_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_TOWN_PORTAL_BUTTON_PRESSED_SHOOTER_ID, value);
        }
    }
    #endregion

    public void TownPortalButtonPressed_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        // The shooter ID is the only field this event writes besides the code key.
        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.TownPortalButtonPressed_ShooterID);
    }

    public void TownPortalButtonPressed_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.TownPortalButtonPressed_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
    }
    #endregion

    #region UseSkillToDirection

    //지정 방향 스킬 사용
    #region Getter_Setter
    public int UseSkillToDirection_ShooterID
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_TO_DIRECTION_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_TO_DIRECTION_SHOOTER_ID, value);
        }
    }

    public int UseSkillToDirection_SkillNumber
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_TO_DIRECTION_SKILL_NUMBER);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_TO_DIRECTION_SKILL_NUMBER, value);
        }
    }

    public Vector3 UseSkillToDirection_Direction
    {
        get
        {
            return this.VectorVal(ARG_USE_SKILL_TO_DIRECTION_DIRECTION);
        }
        set
        {
            this.SetVectorVal(ARG_USE_SKILL_TO_DIRECTION_DIRECTION, value);
        }
    }
    #endregion

    public void UseSkillToDirection_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.UseSkillToDirection_ShooterID);
        Table.Add(DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER + Index, this.UseSkillToDirection_SkillNumber);

        // The vector goes under the HASH_DIR_X/Y/Z keys, not HASH_DES, even though it sits in the
        // same Vector3 slot 0 as the destinations.
        Table.Add(DHNetCToCMSPacketDefine.HASH_DIR_X + Index, this.UseSkillToDirection_Direction.x);
        Table.Add(DHNetCToCMSPacketDefine.HASH_DIR_Y + Index, this.UseSkillToDirection_Direction.y);
        Table.Add(DHNetCToCMSPacketDefine.HASH_DIR_Z + Index, this.UseSkillToDirection_Direction.z);
    }

    public void UseSkillToDirection_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.UseSkillToDirection_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.UseSkillToDirection_SkillNumber = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER];

        Vector3 tDirection = Vector3.zero;
        // Reads from the direction keys to match the writer above; using the destination keys here
        // would throw on a table written by UseSkillToDirection_ToHashTable.
        tDirection.x = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DIR_X];
        tDirection.y = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DIR_Y];
        tDirection.z = (float)Table[Index + DHNetCToCMSPacketDefine.HASH_DIR_Z];
        this.UseSkillToDirection_Direction = tDirection;
    }
    #endregion

    #region UseSkillOnTarget

    //타겟 스킬 사용
    #region Getter_Setter
    public int UseSkillOnTarget_ShooterID
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_ON_TARGET_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_ON_TARGET_SHOOTER_ID, value);
        }
    }

    public int UseSkillOnTarget_TargetID
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_ON_TARGET_TARGET_ID);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_ON_TARGET_TARGET_ID, value);
        }
    }

    public int UseSkillOnTarget_SkillNumber
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_ON_TARGET_SKILL_NUMBER);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_ON_TARGET_SKILL_NUMBER, value);
        }
    }
    #endregion

    public void UseSkillOnTarget_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        // Writes three int keys, the most of any event. The target goes under the same key
        // AttackToTarget uses.
        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.UseSkillOnTarget_ShooterID);
        Table.Add(DHNetCToCMSPacketDefine.HASH_TARGET_ID + Index, this.UseSkillOnTarget_TargetID);
        Table.Add(DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER + Index, this.UseSkillOnTarget_SkillNumber);
    }

    public void UseSkillOnTarget_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.UseSkillOnTarget_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.UseSkillOnTarget_TargetID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_TARGET_ID];
        this.UseSkillOnTarget_SkillNumber = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER];
    }
    #endregion

    #region UseSkillOnSelf

    //자신에게 사용하는 스킬
    #region Getter_Setter
    public int UseSkillOnSelf_ShooterID
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_ON_SELF_SHOOTER_ID);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_ON_SELF_SHOOTER_ID, value);
        }
    }

    public int UseSkillOnSelf_SkillNumber
    {
        get
        {
            return this.IntVal(ARG_USE_SKILL_ON_SELF_SKILL_NUMBER);
        }
        set
        {
            this.SetIntVal(ARG_USE_SKILL_ON_SELF_SKILL_NUMBER, value);
        }
    }
    #endregion

    public void UseSkillOnSelf_ToHashTable(Hashtable Table, int Index)
    {
        this.Global_ToHashTable(Table, Index);

        Table.Add(DHNetCToCMSPacketDefine.HASH_SHOOTER_ID + Index, this.UseSkillOnSelf_ShooterID);
        // Carries no target and no vector; the skill number uses the shared HASH_SKILL_NUMBER key.
        Table.Add(DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER + Index, this.UseSkillOnSelf_SkillNumber);
    }

    public void UseSkillOnSelf_ToData(Hashtable Table, int Index)
    {
        this.Global_ToData(Table, Index);

        this.UseSkillOnSelf_ShooterID = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SHOOTER_ID];
        this.UseSkillOnSelf_SkillNumber = (int)Table[Index + DHNetCToCMSPacketDefine.HASH_SKILL_NUMBER];
    }
    #endregion
    #endregion

    //===============================================
    #region Getter_Setter
    private bool BoolError(BoolEnum Value)
    {
        // Returns true when the value equals its sentinel, which Initialize writes and the
        // out-of-range getters return. These checks treat a stored sentinel and an unset slot
        // alike.
        return Value == BoolEnum.Invalid ? true : false;
    }

    private bool IntError(int Value)
    {
        return Value == INT_ERROR ? true : false;
    }

    private bool VectorError(Vector3 Value)
    {
        // Unity's Vector3 == compares approximately, so a vector within a tiny distance of (-1,
        // -1, -1) also counts as the sentinel. FloatError, by contrast, compares exactly.
        return Value == VECTOR3_ERROR ? true : false;
    }

    private bool FloatError(float Value)
    {
        return Value == FLOAT_ERROR ? true : false;
    }

    #region 통신용 함수
    private int IntVal(int Index)
    {
        // The slots are separate fields, not an array, so each lookup maps the number to a field
        // through a switch. Any index outside 0 to 5 falls through to INT_ERROR; for example,
        // IntVal(6) returns -1.
        switch (Index)
        {
            case 0:
                return this.intOne;
            case 1:
                return this.intTwo;
            case 2:
                return this.intThree;
            case 3:
                return this.intFour;
            case 4:
                return this.intFive;
            case 5:
                return this.intSix;
        }

        return INT_ERROR;
    }

    private void SetIntVal(int Index, int Value)
    {
        // An index outside 0 to 5 matches no case and the write is dropped without any signal; for
        // example, SetIntVal(6, 5) changes nothing.
        switch (Index)
        {
            case 0:
                this.intOne = Value;
                break;
            case 1:
                this.intTwo = Value;
                break;
            case 2:
                this.intThree = Value;
                break;
            case 3:
                this.intFour = Value;
                break;
            case 4:
                this.intFive = Value;
                break;
            case 5:
                this.intSix = Value;
                break;
        }
    }

    private float FloatVal(int Index)
    {
        // Covers float slots 0 to 2; any other index returns FLOAT_ERROR.
        switch (Index)
        {
            case 0:
                return this.floatOne;
            case 1:
                return this.floatTwo;
            case 2:
                return this.floatThree;
        }

        return FLOAT_ERROR;
    }

    private void SetFloatVal(int Index, float Value)
    {
        // An index outside 0 to 2 leaves every float slot unchanged.
        switch (Index)
        {
            case 0:
                this.floatOne = Value;
                break;
            case 1:
                this.floatTwo = Value;
                break;
            case 2:
                this.floatThree = Value;
                break;
        }
    }

    private BoolEnum BoolVal(int Index)
    {
        // An index outside 0 to 2 returns Invalid, which is indistinguishable from an unset slot.
        switch (Index)
        {
            case 0:
                return this.boolOne;
            case 1:
                return this.boolTwo;
            case 2:
                return this.boolThree;
        }

        return BoolEnum.Invalid;
    }

    private void SetBoolVal(int Index, BoolEnum Value)
    {
        switch (Index)
        {
            case 0:
                this.boolOne = Value;
                break;
            case 1:
                this.boolTwo = Value;
                break;
            case 2:
                this.boolThree = Value;
                break;
        }
    }

    private Vector3 VectorVal(int Index)
    {
        // Vector3 is a struct, so this returns a copy of the slot, and editing the result never
        // changes the stored vector. An index outside 0 to 2 returns VECTOR3_ERROR.
        switch (Index)
        {
            case 0:
                return this.vecOne;
            case 1:
                return this.vecTwo;
            case 2:
                return this.vecThree;
        }

        return VECTOR3_ERROR;
    }

    private void SetVectorVal(int Index, Vector3 Value)
    {
        // The whole vector replaces the slot; an index outside 0 to 2 is dropped without any
        // signal.
        switch (Index)
        {
            case 0:
                this.vecOne = Value;
                break;
            case 1:
                this.vecTwo = Value;
                break;
            case 2:
                this.vecThree = Value;
                break;
        }
    }
    #endregion
    #endregion
}
