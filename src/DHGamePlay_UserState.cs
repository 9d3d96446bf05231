/*
 * Drives a four-slot scoreboard of hero portraits, two per side, showing whether each player is
 * alive, dead with a respawn countdown, or out of the game. UserStateUpdate is the main entry
 * point: it registers this component with DHFixedUpdator on first use, sizes the dead-flag array,
 * copies each hero's IsDead into it by slot, then greys icons and starts countdowns or restores
 * portraits. Once registered, FixedStep ticks running countdowns down each fixed step and ends
 * them below one second. Disconnected refreshes the Go_Out markers from play status, and
 * InitScoreWindow resets icons and cancels countdowns.
 */
using System;
using UnityEngine;

public class DHGamePlay_UserState : MonoBehaviour, DHIFixedUpdatee
{
    /// <summary>
    /// Maps an index in the room's user list to a portrait. The order alternates Blue and Red, so
    /// even indexes are Blue slots and odd indexes are Red slots. Inviled is -1 and matches no case
    /// in the switches below, so it selects no portrait.
    /// </summary>
    public enum User_Slot
    {
        Inviled = -1,
        Blue_Hero1 = 0,
        Red_Hero1,
        Blue_Hero2,
        Red_Hero2,
    }

    
    private DHUserData.PlayStatus playStatus = DHUserData.PlayStatus.Invited;
    /// <summary>
    /// Dead flag per user-list index, true while that slot's hero is dead; LifeAndDeath fills it
    /// and UserStateUpdate reads it. It is sized to the room's user count in network play and to 2
    /// in single play.
    /// </summary>
    private bool[] Multi_UserStateInfo = null;
    /// <summary>
    /// Snapshot of the room's user list. UserStateUpdate and Disconnected replace it with the
    /// room's own array on every call, so the array allocated in Initlize only holds until then.
    /// </summary>
    DHUserData[] userlist = null;

    /// <summary>
    /// Portrait roots set in the Inspector. Each needs children named Wait_Time, HeroIcon and
    /// Go_Out, and UserStateUpdate also reads a HeroLevel label under each.
    /// </summary>
    public Transform Blue_Hero1;
    public Transform Blue_Hero2;
    public Transform Red_Hero1;
    public Transform Red_Hero2;

    /// <summary>
    /// Cached by Init; WaitTime and InitScoreWindow use these cached labels instead of looking the
    /// children up on each call.
    /// </summary>
    private NGUILabel Blue_Wait_Time1;
    private NGUILabel Blue_Wait_Time2;
	private NGUILabel Red_Wait_Time1;
    private NGUILabel Red_Wait_Time2;

    private NGUISprite Blue_Icon1;
    private NGUISprite Blue_Icon2;
    private NGUISprite Red_Icon1;
    private NGUISprite Red_Icon2;

	/// <summary>
	/// A Go_Out object that is active marks a player no longer in GamePlay; its active state
	/// decides whether an icon may return to white when a countdown ends or the window is reset.
	/// </summary>
	private Transform Blue_Go_Out1;
    private Transform Blue_Go_Out2;
    private Transform Red_Go_Out1;
    private Transform Red_Go_Out2;

	/// <summary>
	/// Write position into Multi_UserStateInfo while LifeAndDeath walks a team's heroes. It is
	/// reset before each team is walked.
	/// </summary>
	private int HeroIndex = 0;
 	/// <summary>
 	/// Remaining respawn seconds per portrait; set when a death is first seen and counted down by
 	/// WaitTime.
 	/// </summary>
 	private float currTime_blue1 = 0f;
    private float currTime_blue2 = 0f;
    private float currTime_red1 = 0f;
    private float currTime_red2 = 0f;
    /// <summary>
    /// A countdown keeps running while its remaining time is at least this many seconds.
    /// </summary>
    private float ObjectiveTime = 1f;
    /// <summary>
    /// Last hero level parsed from each HeroLevel label. It starts at 1 and keeps its old value
    /// when the label length is neither 4 nor 5.
    /// </summary>
    private int level_blue1 = 1;
    private int level_blue2 = 1;
    private int level_red1 = 1;
    private int level_red2 = 1;

    /// <summary>
    /// True while a countdown runs for that portrait. It is set when a death is first seen, and
    /// cleared by WaitTime when time runs out, by UserStateUpdate when the hero is alive again, or
    /// by InitScoreWindow.
    /// </summary>
    private bool isDead_blue1 = false;
    private bool IsDead_blue2 = false;
    private bool IsDead_Red1 = false;
    private bool IsDead_Red2 = false;

    /// <summary>
    /// Guards registration with DHFixedUpdator so that Initlize adds this component only on its
    /// first call.
    /// </summary>
    private bool FixedUpdateStep = true;


    #region DHIFixedUpdatee Interface
    public String NameOfUpdatee() { return "DHGamePlay_UserState"; }
    public void TurnStarting (DHFixedUpdator Global) { }
    public void TurnFinished  (DHFixedUpdator Global) { }
    
    /// <summary>
    /// DHFixedUpdator calls this each fixed step once Initlize has registered the component.
    /// Countdowns therefore only advance after UserStateUpdate, or Disconnected in network play,
    /// has run at least once.
    /// </summary>
    public void FixedStep     (DHFixedUpdator Global) 
    {
		WaitTime ();        
    }

    public void LateFixedStep (DHFixedUpdator Global) { }
    public void TurnPaused    (DHFixedUpdator Global) { }
    public void UpdateeDestroyed(DHFixedUpdator Global) { }
    #endregion

    /// <summary>
    /// Caches each portrait's child label, sprite and Go_Out transform by name. FindChild returns
    /// null for a missing child, so a misnamed child makes the GetComponent call here throw. Init
    /// must run before any countdown starts or InitScoreWindow is called, because both use these
    /// fields.
    /// </summary>
    public void Init()
    {
        Blue_Wait_Time1 = Blue_Hero1.FindChild ("Wait_Time").GetComponent<NGUILabel>();
		Blue_Wait_Time2 = Blue_Hero2.FindChild ("Wait_Time").GetComponent<NGUILabel>();
		Red_Wait_Time1 = Red_Hero1.FindChild ("Wait_Time").GetComponent<NGUILabel>();
		Red_Wait_Time2 = Red_Hero2.FindChild ("Wait_Time").GetComponent<NGUILabel>();

		Blue_Icon1 = Blue_Hero1.FindChild ("HeroIcon").GetComponent<NGUISprite>();
		Blue_Icon2 = Blue_Hero2.FindChild ("HeroIcon").GetComponent<NGUISprite>();
		Red_Icon1 = Red_Hero1.FindChild ("HeroIcon").GetComponent<NGUISprite>();
		Red_Icon2 = Red_Hero2.FindChild ("HeroIcon").GetComponent<NGUISprite>();

        Blue_Go_Out1 = Blue_Hero1.FindChild ("Go_Out");
		Blue_Go_Out2 = Blue_Hero2.FindChild ("Go_Out");
		Red_Go_Out1 = Red_Hero1.FindChild ("Go_Out");
		Red_Go_Out2 = Red_Hero2.FindChild ("Go_Out");
    }

    /// <summary>
    /// Setup that runs at the start of every update. It registers with the fixed updator only on
    /// the first call, and it allocates the per-slot arrays only while they are still null.
    /// </summary>
    private void Initlize()
    {
        if (FixedUpdateStep) 
        {
            DHFixedUpdator.Singleton.AddUpdatee (this);

            FixedUpdateStep = false;
        }

        #region Multi
        if (DHNetworkManager.Singleton.isNetworkPlay)
        {
            // Both arrays are sized once, from the room's user count at first use. Later changes
            // in that count do not resize them.
            if (userlist == null && Multi_UserStateInfo == null)
            {
                userlist = new DHUserData[DHNetworkManager.Singleton.currRoom.GetUserInfoList().Length];

                Multi_UserStateInfo = new bool[DHNetworkManager.Singleton.currRoom.GetUserInfoList().Length];
            }
        }
        #endregion

        #region  Single
        else
        {
            if (Multi_UserStateInfo == null)
            {
                // Single play tracks only two flags: index 0 for the player's hero and index 1 for
                // one enemy hero.
                Multi_UserStateInfo = new bool[2]; 
            }
        }
        #endregion
    }

	/// <summary>
	/// Copies each hero's IsDead into Multi_UserStateInfo at the index of that hero's portrait
	/// slot. This lines the flags up with the user-list order that UserStateUpdate walks.
	/// </summary>
	private void LifeAndDeath()
	{
        #region Multi
        if (DHNetworkManager.Singleton.isNetworkPlay)
        {
            // IsDead 얻기
            if (DHScene_GamePlay.Singleton.MyTeamInfo.ForceCode == DHGameDataDefine.Force.Ataracia)
            {
                // My team is Ataracia here, so my heroes take the even indexes (the Blue slots)
                // and enemy heroes take the odd indexes (the Red slots). With four users, mine
                // fill 0 and 2 and the enemy's fill 1 and 3.
                HeroIndex = 0;
                foreach (DHUnitEntity a in DHScene_GamePlay.Singleton.MyTeamInfo.contHero)
                {
                    // => true 일경우 ( 플레이어 사망 할경우)
                    Multi_UserStateInfo[HeroIndex] = a.IsDead;

                    // The index advances by 2 only when the room has more than two users. With two
                    // users, every hero of a team writes to the same index, so the last hero in
                    // contHero decides that flag.
                    if (DHNetworkManager.Singleton.currRoom.GetUserInfoList().Length > 2)
                    {
                        HeroIndex += 2;
                    }
                }


                HeroIndex = 1;

                foreach (DHUnitEntity a in DHScene_GamePlay.Singleton.EnemyTeamInfo.contHero)
                {
                    // => true 일경우 ( 플레이어 사망 할경우)
                    Multi_UserStateInfo[HeroIndex] = a.IsDead;

                    if (DHNetworkManager.Singleton.currRoom.GetUserInfoList().Length > 2)
                    {
                        HeroIndex += 2;
                    }
                }
            }

            else if (DHScene_GamePlay.Singleton.MyTeamInfo.ForceCode == DHGameDataDefine.Force.Demonicia)
            {
                // Demonicia mirrors the case above: my heroes take the odd Red indexes starting at
                // 1, and enemy heroes take the even Blue indexes starting at 0.
                HeroIndex = 1;
                foreach (DHUnitEntity a in DHScene_GamePlay.Singleton.MyTeamInfo.contHero)
                {
                    // => true 일경우 ( 플레이어 사망 할경우)
                    Multi_UserStateInfo[HeroIndex] = a.IsDead;

                    if (DHNetworkManager.Singleton.currRoom.GetUserInfoList().Length > 2)
                    {
                        HeroIndex += 2;
                    }
                }


                HeroIndex = 0;

                foreach (DHUnitEntity a in DHScene_GamePlay.Singleton.EnemyTeamInfo.contHero)
                {
                    // => true 일경우 ( 플레이어 사망 할경우)
                    Multi_UserStateInfo[HeroIndex] = a.IsDead;

                    if (DHNetworkManager.Singleton.currRoom.GetUserInfoList().Length > 2)
                    {
                        HeroIndex += 2;
                    }
                }
            }            
        }
        #endregion

        #region Single
        else
        {
            // Single play reads only the first hero of each team, into the two-element array
            // allocated by Initlize.
            Multi_UserStateInfo[0] = DHScene_GamePlay.Singleton.MyTeamInfo.contHero[0].IsDead;
            Multi_UserStateInfo[1] = DHScene_GamePlay.Singleton.EnemyTeamInfo.contHero[0].IsDead;
        }
        #endregion



	}
	
	/// <summary>
	/// Updates only the Go_Out markers and icon tint from each user's play status. It does nothing
	/// outside network play and leaves dead flags and countdowns alone. It looks children up by
	/// name itself rather than using the fields cached by Init.
	/// </summary>
	public void Disconnected()
	{


        #region Multi
        if (DHNetworkManager.Singleton.isNetworkPlay)
        {
            Initlize();

            userlist = DHNetworkManager.Singleton.currRoom.GetUserInfoList();

            for (int i = 0; i < DHNetworkManager.Singleton.currRoom.GetUserInfoList().Length; i++)
            {
                #region Status
                // A user still in GamePlay has the Go_Out marker hidden. The icon goes back to
                // white only if the wait label is empty, so a portrait in the middle of a
                // countdown stays grey until WaitTime ends it.
                if (userlist[i].CurrentPlayStatus == DHUserData.PlayStatus.GamePlay)
                {
                    switch ((User_Slot)i)
                    {
                        case User_Slot.Blue_Hero1:

                            if (Blue_Hero1.FindChild("Wait_Time").GetComponent<NGUILabel>().text == string.Empty)
                            {
                                Blue_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                            }

                            Blue_Hero1.FindChild("Go_Out").gameObject.SetActive(false);

                            break;

                        case User_Slot.Red_Hero1:

                            if (Red_Hero1.FindChild("Wait_Time").GetComponent<NGUILabel>().text == string.Empty)
                            {
                                Red_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                            }
                            Red_Hero1.FindChild("Go_Out").gameObject.SetActive(false);

                            break;

                        case User_Slot.Blue_Hero2:

                            if (Blue_Hero2.FindChild("Wait_Time").GetComponent<NGUILabel>().text == string.Empty)
                            {
                                Blue_Hero2.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                            }
                            Blue_Hero2.FindChild("Go_Out").gameObject.SetActive(false);

                            break;

                        case User_Slot.Red_Hero2:

                            if (Red_Hero2.FindChild("Wait_Time").GetComponent<NGUILabel>().text == string.Empty)
                            {
                                Red_Hero2.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                            }
                            Red_Hero2.FindChild("Go_Out").gameObject.SetActive(false);

                            break;
                    }
                }

                else
                {
                    // Any other status greys the icon and shows Go_Out. While Go_Out is active,
                    // WaitTime clears the countdown label at expiry but leaves the icon grey.
                    switch ((User_Slot)i)
                    {
                        case User_Slot.Blue_Hero1:

                            Blue_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.grey;
                            Blue_Hero1.FindChild("Go_Out").gameObject.SetActive(true);

                            break;

                        case User_Slot.Red_Hero1:

                            Red_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.grey;
                            Red_Hero1.FindChild("Go_Out").gameObject.SetActive(true);

                            break;

                        case User_Slot.Blue_Hero2:

                            Blue_Hero2.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.grey;
                            Blue_Hero2.FindChild("Go_Out").gameObject.SetActive(true);

                            break;

                        case User_Slot.Red_Hero2:

                            Red_Hero2.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.grey;
                            Red_Hero2.FindChild("Go_Out").gameObject.SetActive(true);

                            break;
                    }
                }
                #endregion
            }
        }
        #endregion
	}

	/// <summary>
	/// Refreshes alive and dead state for every portrait. In network play, each user in GamePlay is
	/// shown alive, or greyed with a countdown on the first update after a death. Users with any
	/// other status are left unchanged here; Disconnected handles those.
	/// </summary>
	public void UserStateUpdate()
	{
        Initlize();        

		#region Multi
        if (DHNetworkManager.Singleton.isNetworkPlay)
        {
            // LifeAndDeath must run before the loop, because the loop reads the flags it fills for
            // this update.
            LifeAndDeath();

            userlist = DHNetworkManager.Singleton.currRoom.GetUserInfoList();

            for (int i = 0; i < DHNetworkManager.Singleton.currRoom.GetUserInfoList().Length; i++)
            {
                // Alive and playing: restore the portrait and clear the dead flag. Clearing the
                // flag also stops a running countdown at once, for example when a hero returns
                // before the timer ends.
                if (userlist[i].CurrentPlayStatus == DHUserData.PlayStatus.GamePlay && !Multi_UserStateInfo[i])
                {
                    switch ((User_Slot)i)
                    {
                        case User_Slot.Blue_Hero1:

                            Blue_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                            Blue_Hero1.FindChild("Wait_Time").GetComponent<NGUILabel>().text = string.Empty;
                            isDead_blue1 = false;

                            Blue_Hero1.FindChild("Go_Out").gameObject.SetActive(false);

                            break;

                        case User_Slot.Red_Hero1:

                            Red_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                            Red_Hero1.FindChild("Wait_Time").GetComponent<NGUILabel>().text = string.Empty;
                            IsDead_Red1 = false;

                            Red_Hero1.FindChild("Go_Out").gameObject.SetActive(false);


                            break;

                        case User_Slot.Blue_Hero2:

                            Blue_Hero2.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                            Blue_Hero2.FindChild("Wait_Time").GetComponent<NGUILabel>().text = string.Empty;
                            IsDead_blue2 = false;

                            Blue_Hero2.FindChild("Go_Out").gameObject.SetActive(false);

                            break;

                        case User_Slot.Red_Hero2:

                            Red_Hero2.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                            Red_Hero2.FindChild("Wait_Time").GetComponent<NGUILabel>().text = string.Empty;
                            IsDead_Red2 = false;

                            Red_Hero2.FindChild("Go_Out").gameObject.SetActive(false);

                            break;

                    }
                }

                else if (userlist[i].CurrentPlayStatus == DHUserData.PlayStatus.GamePlay && Multi_UserStateInfo[i])
                {
                    // Dead and playing: each case acts only while its flag is false and sets the
                    // flag at the end. Repeated updates while the countdown runs therefore do not
                    // restart it.
                    switch ((User_Slot)i)
                    {
                        case User_Slot.Blue_Hero1:

                            if (!isDead_blue1)
                            {
                                // The level comes from the HeroLevel label, chosen by its length.
                                // With 4 characters, the character at index 3 is parsed. With 5
                                // characters, the character at index 4 is parsed and 10 is added.
                                // int.Parse throws FormatException if that character is not a
                                // digit. Any other length keeps the previous level.
                                int NameTextCount = Blue_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Length; 
                                Blue_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.gray;
                                if (NameTextCount == 4)
                                {
                                    level_blue1 = int.Parse(Blue_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(3));
                                }
                                else if (NameTextCount == 5)
                                {
                                    level_blue1 = int.Parse(Blue_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(4)); 
                                    level_blue1 = 10 + level_blue1; 
                                }
                                // The respawn wait is four seconds per level, capped at 45 above
                                // level 11. Level 7 gives 28 and level 11 gives 44. A
                                // five-character label ending in 3 gives level 13 and so 45.
                                if (level_blue1 > 11)
                                {
                                    currTime_blue1 = 45; 
                                }

                                else
                                {
                                    currTime_blue1 = level_blue1 * 4; 
                                }
                                isDead_blue1 = true;
                            }

                            break;

                        // Same death handling for the first Red portrait, with its own level and
                        // time fields.
                        case User_Slot.Red_Hero1:

                            if (!IsDead_Red1)
                            {
                                int NameTextCount = Red_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Length;
                                Red_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.gray;

                                if (NameTextCount == 4)
                                {
                                    level_red1 = int.Parse(Red_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(3));
                                }
                                else if (NameTextCount == 5)
                                {
                                    level_red1 = int.Parse(Red_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(4));
                                    level_red1 = 10 + level_red1;
                                }
                                if (level_red1 > 11)
                                {
                                    currTime_red1 = 45;
                                }

                                else
                                {
                                    currTime_red1 = level_red1 * 4;
                                }
                                IsDead_Red1 = true;
                            }


                            break;

                        // Same death handling for the second Blue portrait; this slot is only
                        // reached when the room has at least three users.
                        case User_Slot.Blue_Hero2:


                            if (!IsDead_blue2)
                            {
                                int NameTextCount = Blue_Hero2.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Length;
                                Blue_Hero2.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.gray;
                                if (NameTextCount == 4)
                                {
                                    level_blue2 = int.Parse(Blue_Hero2.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(3));
                                }
                                else if (NameTextCount == 5)
                                {
                                    level_blue2 = int.Parse(Blue_Hero2.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(4));
                                    level_blue2 = 10 + level_blue2;
                                }
                                if (level_blue2 > 11)
                                {
                                    currTime_blue2 = 45;
                                }
                                else
                                {
                                    currTime_blue2 = level_blue2 * 4;
                                }

                                IsDead_blue2 = true;
                            }



                            break;

                        // Same death handling for the second Red portrait; this slot is only
                        // reached when the room has four users.
                        case User_Slot.Red_Hero2:

                            if (!IsDead_Red2)
                            {
                                int NameTextCount = Red_Hero2.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Length;
                                Red_Hero2.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.gray;
                                if (NameTextCount == 4)
                                {
                                    level_red2 = int.Parse(Red_Hero2.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(3));
                                }
                                else if (NameTextCount == 5)
                                {
                                    level_red2 = int.Parse(Red_Hero2.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(4));
                                    level_red2 = 10 + level_red2;
                                }
                                if (level_red2 > 11)
                                {
                                    currTime_red2 = 45;
                                }
                                else
                                {
                                    currTime_red2 = level_red2 * 4;
                                }

                                IsDead_Red2 = true;
                            }



                            break;

                    }
                }

            }
            
            
        }
        #endregion
        #region Single
        else
        {
            // Single play covers only Blue_Hero1 and Red_Hero1, from indexes 0 and 1. Unlike
            // network play, the icon is greyed on every update while the hero is dead, but the
            // level and countdown are set only on the first update after the death.
            LifeAndDeath();
               
                // => Blue
            if (Multi_UserStateInfo[0])
            {
                Blue_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.gray; 
                if (!isDead_blue1)
                {
                    int NameTextCount = Blue_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Length;
                    if (NameTextCount == 4)
                    {
                        level_blue1 = int.Parse(Blue_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(3));
                    }
                    else if (NameTextCount == 5)
                    {
                        level_blue1 = int.Parse(Blue_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(4));
                        level_blue1 = 10 + level_blue1;
                    }
                    if (level_blue1 > 11)
                    {
                        currTime_blue1 = 45;
                    }

                    else
                    {
                        currTime_blue1 = level_blue1 * 4;
                    }
                    isDead_blue1 = true;
                }
            }

            else
            {
                // Alive in single play: zeroing the time without clearing the flag means the next
                // WaitTime step finds 0 below ObjectiveTime, clears the label and ends the
                // countdown.
                Blue_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                currTime_blue1 = 0;
            }
                    

            #region Red
            // Same single-play handling for the enemy's first hero, shown on the first Red
            // portrait.
            if (Multi_UserStateInfo[1])
            {
                Red_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.gray;
                if (!IsDead_Red1)
                {
                    int NameTextCount = Red_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Length;
                    
                    if (NameTextCount == 4)
                    {
                        level_red1 = int.Parse(Red_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(3));
                    }
                    else if (NameTextCount == 5)
                    {
                        level_red1 = int.Parse(Red_Hero1.FindChild("HeroLevel").GetComponent<NGUILabel>().text.Substring(4));
                        level_red1 = 10 + level_red1;
                    }
                    if (level_red1 > 11)
                    {
                        currTime_red1 = 45;
                    }

                    else
                    {
                        currTime_red1 = level_red1 * 4;
                    }
                    
                    IsDead_Red1 = true;
                }
            }
            else
            {
                Red_Hero1.FindChild("HeroIcon").GetComponent<NGUISprite>().color = Color.white;
                currTime_red1 = 0;
            }
            #endregion
        }
        #endregion
    }

	
	/// <summary>
	/// Advances each running countdown by one fixed step. The remaining time is checked before
	/// subtracting, and the label shows the truncated value after subtracting. For example, from
	/// 1.01 with a 0.02 step the label shows 0 once; on the next step the time is below 1 and the
	/// countdown ends.
	/// </summary>
	private void WaitTime()
	{
        #region isDead_blue1
        if (isDead_blue1)
        {
            if (ObjectiveTime <= currTime_blue1)
            {
                currTime_blue1 = currTime_blue1 - DHFixedUpdator.currentStepDelta;
                int waitTime = (int)currTime_blue1;
                Blue_Wait_Time1.text = waitTime.ToString();
            }
            else
            {
                // At expiry the label is cleared in both branches. The icon returns to white only
                // if Go_Out is hidden, so a player who has left keeps a grey portrait.
                if (Blue_Go_Out1.gameObject.activeSelf)
                {
                    Blue_Wait_Time1.text = string.Empty;
                }

                else
                {
                    Blue_Wait_Time1.text = string.Empty;
                    Blue_Icon1.color = Color.white;
                }
                isDead_blue1 = false;
            }
        }
        #endregion 
        #region IsDead_blue2
        // Same countdown for the second Blue portrait.
        if (IsDead_blue2)
        {
            if (ObjectiveTime <= currTime_blue2)
            {
                currTime_blue2 = currTime_blue2 - DHFixedUpdator.currentStepDelta;
                int waitTime = (int)currTime_blue2;
                Blue_Wait_Time2.text = waitTime.ToString();
            }
            else
            {
                if (Blue_Go_Out2.gameObject.activeSelf)
                {
                    Blue_Wait_Time2.text = string.Empty;
                }

                else
                {
                    Blue_Wait_Time2.text = string.Empty;
                    Blue_Icon2.color = Color.white;
                }
                IsDead_blue2 = false;
            }
        }
        #endregion 
        #region IsDead_Red1
        // Same countdown for the first Red portrait.
        if (IsDead_Red1)
        {
            if (ObjectiveTime <= currTime_red1)
            {
                currTime_red1 = currTime_red1 - DHFixedUpdator.currentStepDelta;
                int waitTime = (int)currTime_red1;
                Red_Wait_Time1.text = waitTime.ToString();
            }
            else
            {
                if (Red_Go_Out1.gameObject.activeSelf)
                {
                    Red_Wait_Time1.text = string.Empty;
                }

                else
                {
                    Red_Wait_Time1.text = string.Empty;
                    Red_Icon1.color = Color.white;
                }
                IsDead_Red1 = false;
            }
        }
        #endregion 
        #region IsDead_Red2
        // Same countdown for the second Red portrait.
        if (IsDead_Red2)
        {
            if (ObjectiveTime <= currTime_red2)
            {
                currTime_red2 = currTime_red2 - DHFixedUpdator.currentStepDelta;
                int waitTime = (int)currTime_red2;
                Red_Wait_Time2.text = waitTime.ToString();
            }
            else
            {
                if (Red_Go_Out2.gameObject.activeSelf)
                {
                    Red_Wait_Time2.text = string.Empty;
                }

                else
                {
                    Red_Wait_Time2.text = string.Empty;
                    Red_Icon2.color = Color.white;
                }
                IsDead_Red2 = false;
            }
        }
        #endregion 
	}

	/// <summary>
	/// Resets the scoreboard. Icons turn white unless the player's Go_Out marker is active, and
	/// every non-empty wait label is cleared along with its dead flag, so WaitTime stops that
	/// countdown. Relies on the fields cached by Init.
	/// </summary>
	public void InitScoreWindow()
	{
        #region icon
		if (!Blue_Go_Out1.gameObject.active)
		{
			Blue_Icon1.color = Color.white;
		}

		if (!Blue_Go_Out2.gameObject.active)
		{
			Blue_Icon2.color = Color.white;
		}

		if (!Red_Go_Out1.gameObject.active)
		{
			Red_Icon1.color = Color.white;
		}

		if (!Red_Go_Out2.gameObject.active)
		{
			Red_Icon2.color = Color.white;
		}
	    #endregion 

        #region Wait_Time
		// Only slots whose wait label shows text have their dead flag cleared here. The remaining
		// time value is left as it is.
		if (Blue_Wait_Time1.text != string.Empty)
		{
                isDead_blue1 = false;
				Blue_Wait_Time1.text = string.Empty;
		}

		if (Blue_Wait_Time2.text != string.Empty)
		{
                IsDead_blue2 = false;
				Blue_Wait_Time2.text = string.Empty;
		}

		if (Red_Wait_Time1.text != string.Empty)
		{
                IsDead_Red1 = false;
				Red_Wait_Time1.text = string.Empty;
		}

		if (Red_Wait_Time2.text != string.Empty)
		{
				IsDead_Red2 = false;
				Red_Wait_Time2.text = string.Empty;
		}
		#endregion 
	}
}
