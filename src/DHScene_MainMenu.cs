/*
 * Main menu scene component that drives its UI through a DHUIEvent_MainMenu handler and offers
 * resuming an unfinished previous game. Awake registers it as the game manager's current scene and
 * Start marks it started. Update then calls Initialize every frame until Initialize succeeds, and
 * after that handles end requests and runs the UI handler each frame. Most public methods are UI
 * callbacks passed straight to uiEvent or uiShopEvent. The rejoin path runs from
 * CheckContinuePlayPrevGame through a yes/no popup to a coroutine that joins the saved room and
 * starts the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public sealed class DHScene_MainMenu :
	DHSceneBase
{
	#region The variables for event system
	/// <summary>
	/// Created by InitializeEvent on the first successful Initialize; the forwarding methods that
	/// test it for null do nothing before then.
	/// </summary>
	public DHUIEvent_MainMenu uiEvent;
    /// <summary>
    /// Replaced with a new Google market handler each time InitializeInAppPurchase runs.
    /// </summary>
    public DHInAppPurchaseEvent inAppPurchaseEvent;
    #endregion

    public bool isRequestEnd = false;

    /// <summary>
    /// Shop tab handler used by SelectFilter and SelectShopItem; it is assigned only by
    /// InitializeShop.
    /// </summary>
    public DHUIEvent_MainMenu_1_InGameShop uiShopEvent;

	public DHScene_MainMenu()
	{
		// Constructor is not used, because
		// this class is the total component
	}

	/// <summary>
	/// Runs before Start: registers this component with the game manager so manager callbacks reach
	/// it, and clears requestEnd and initialized so that Update goes through Initialize first.
	/// </summary>
	public override void Awake()
	{
		// Set the scene type
		this.sceneType = DHSceneBase.Type.MainMenu;

		// Set the scene name
		this.sceneName = DHSceneBase.SCENENAME_MAINMENU;

		// Register scene information to manager
		if(null == DHGameManager.Singleton) 
			/* */;
		DHGameManager.Singleton.currScene = this;

		// Set some variables to inactive status
		this.requestEnd = false;
		this.initialized = false;
    }

    /// <summary>
    /// Looks up the BGM source as the first child of the first child of object_CameraManager, so it
    /// has to run after the base game objects exist.
    /// </summary>
    void InitializeSoundBgm()
    {
        AudioSource adudioSourceBgm = object_CameraManager.GetChild(0).GetChild(0).GetComponent<AudioSource>();

        // bgm x2 problem. temp code
        // 새로운 메인 씬이 로딩되기 전에 이 씬으로 돌아오면 bgm x2가 되는데,
        if ( !adudioSourceBgm.isPlaying )
            adudioSourceBgm.PlayScheduled(0.1);

        // Mute is the inverse of the player's BGM setting, so the track keeps its playback
        // position while silenced instead of stopping.
        adudioSourceBgm.mute = !DHMyInfoManager.Singleton.PlaySoundBGM;
    }

    /// <summary>
    /// Setting started is what lets Initialize pass, so the scene fully initializes in the first
    /// Update after this.
    /// </summary>
    public override void Start()
	{
		// Setting FPS options
		InitializeFPS();

        // Set the variable as started
        this.started = true;
	}

	/// <summary>
	/// Returns false until Start has run, and Update keeps retrying it; once it returns true,
	/// initialized stops any further calls.
	/// </summary>
	public override bool Initialize()
    {
        // start is called then activated initialize process
        if (false == started) return false;

        // Initialize base gameobject
        this.InitializeBaseGameObject();

        // Initialize Event
        this.InitializeEvent();

        // The purchase handler is created after the UI handler, and any earlier handler is
        // discarded.
        this.InitializeInAppPurchase();

        // bgm initialize
        InitializeSoundBgm();

        // Resource unload
        Resources.UnloadUnusedAssets();

        // Initialize temp previous game info
        DHGlobalData.Singleton.PrevRoomInfo.Initialize();

        // Runs after the saved previous-room data has been reset on the line above.
        DHNetworkManager.Singleton.ConfirmPreviousGame();

        // Set the variable as activated
        this.initialized = true;

        // The ad is requested only after the scene is marked initialized.
        DHNetworkManager.Singleton.ShowAD();

        return true;
    }

	/// <summary>
	/// Nothing below the first line runs until Initialize has succeeded once.
	/// </summary>
	public override void Update()
	{
        // Do the initial operations
        if (false == this.initialized && false == this.Initialize()) return;

		// Display FPS
		UpdateFPS();

		// End the app..
		CheckEnd();

        // A pending end request opens the quit modal only when the back-button handler returns
        // true. The flag is cleared in every case, so each request is handled once.
        if (this.requestEnd)
        {
            if (this.uiEvent.uiEvent_AndroidBackButton.MainMenu() == true)
                DHGameManager.Singleton.ShowShouldYouWantToEndGameModal();

            this.requestEnd = false;
        }


        // Interface process
        // NOTICE: the interface processing which frequently changes
        //	       should be defined in here
        if (null != this.uiEvent)
            this.uiEvent.Process();
    }

    #region [# Continue previous game] Methods
    // "Continue last game" function body
    public void CheckContinuePlayPrevGame()
    {
        // When rejoining is enabled and a saved room exists, the player is asked whether to
        // continue. Otherwise, a logID other than -1 means a previous game was recorded, and the
        // server is told the user left it. A logID of -1 means there is nothing to resume, so the
        // saved data is deleted and the rejoin state is reset.
        if (DHGlobalData.RejoinState.Enable == DHGlobalData.Singleton.isRejoining)
        {
            if (DHGlobalData.Singleton.IsPreviousRoomInfoExists())
                /* The previous game information is saved */
                this.ShowPopup_SelectContiuePlayPrevGame();
            else
                return;
        }
        else
        {
            long Data = DHGlobalData.Singleton.PrevRoomInfo.logID;

            if (-1 != Data)
            {                
                DHNetworkManager.Singleton.webServer.RequestUserEscape(
                    DHNetworkManager.Singleton.ClientData.UserData.UserID,
                    DHGlobalData.Singleton.PrevRoomInfo.logID);
            }
            else
            {
                DHGlobalData.Singleton.DeletePreviousRoomInfo();
                DHGlobalData.Singleton.isRejoining = DHGlobalData.RejoinState.None;
            }
        }
    }

    /// <summary>
    /// Shows a blocking two-button notice and does nothing if no alert view can be obtained. The
    /// callbacks are listed in the same order as the button texts: the first starts the rejoin and
    /// the second reports the escape.
    /// </summary>
    private void ShowPopup_SelectContiuePlayPrevGame()
    {
        DHUIAlertView AV = DHUIAlertView.GetAlertView();
        if (null == AV)
            return;

        AV.SetTitle(DHUIAlertView.TitleType.Notice);
        AV.SetMainText( DHLocalization.getString("msg12") );
        AV.SetMainTextSize(0.8f);
        AV.SetInterfaceType(DHUIAlertView.InputInterfaceType.TwoButton);
        AV.SetButtonText( DHLocalization.getString("msg4"), DHLocalization.getString("msg5") );

        AV.SetCallback(new DHUIAlertView.CallBack[2]{   this.RegisterRejoinProcess, 
                                                        this.UnregisterRejoinProcess});

        AV.SetInputBlockingField(true);
        AV.SetVisible(true);
    }

    #region Server callback methods    
    /// <summary>
    /// Passes events raised on the server side straight to the main UI handler, which must already
    /// exist.
    /// </summary>
    protected override void OnUIEvent(string EventName, string[] Parameters)
    {
        this.uiEvent.OnUIEvent(EventName, Parameters);
    }
    #endregion

    /// <summary>
    /// The coroutine waits at least a second before it does anything, so the Enable state set here
    /// is in place before the join starts.
    /// </summary>
    private void RegisterRejoinProcess()
    {        
        this.RejoinPreviousRoom();
        DHGlobalData.Singleton.isRejoining = DHGlobalData.RejoinState.Enable;
    }

    /// <summary>
    /// Sends the same escape report as the no-rejoin branch of CheckContinuePlayPrevGame, using the
    /// saved log ID.
    /// </summary>
    private void UnregisterRejoinProcess()
    {
        DHNetworkManager.Singleton.webServer.RequestUserEscape(
            DHNetworkManager.Singleton.ClientData.UserData.UserID,
            DHGlobalData.Singleton.PrevRoomInfo.logID);
    }

    /// <summary>
    /// The log server's gameID is set to the saved logID as text, for example 12345 becomes
    /// "12345", before the rejoin sequence starts.
    /// </summary>
    private void RejoinPreviousRoom()
    {
        DHGlobalData.PreviousRoomInfo prevRoomInfo = DHGlobalData.Singleton.PrevRoomInfo;

        // For reporting previous log server
        DHNetworkManager.Singleton.webServer.gameID = prevRoomInfo.logID.ToString();

        this.StartCoroutine(this.RejoiningSequence(prevRoomInfo));
    }

    /// <summary>
    /// Waits one second, then waits frame by frame for an alert view and shows a loading indicator
    /// on it. After another second it joins the saved room as an invitation network game. It then
    /// polls the game state until the join succeeds or fails, and on success restores the previous
    /// hero and skin before firing StartGame.
    /// </summary>
    private IEnumerator RejoiningSequence(DHGlobalData.PreviousRoomInfo Data)
    {
        yield return new WaitForSeconds(1);

        // wait untill dataSetter inforamtion is initialized
        DHUIAlertView AV = DHUIAlertView.GetAlertView();
        while (null == (AV = DHUIAlertView.GetAlertView()))
            yield return null;

        AV.SetInterfaceType(DHUIAlertView.InputInterfaceType.LoadingIndicator);
        AV.SetTitle(DHUIAlertView.TitleType.Notice);
        AV.SetMainText( DHLocalization.getString("msg13") );
        AV.SetInputBlockingField(true);
        AV.SetVisible(true);

        yield return new WaitForSeconds(1);

        DHClientData MyClient = DHNetworkManager.Singleton.ClientData;
        DHUserData MyUserData = MyClient.UserData;
        
        // Invitation mode

        DHNetworkManager.Singleton.isInvitation = true;
        DHNetworkManager.Singleton.JoinRoom(Data.roomNumber, Data.roomMasterUSN, Data.logID);
        DHNetworkManager.Singleton.isNetworkPlay = true;

        // Checked once per frame; the loop ends only on JoinSuccess, which continues below, or on
        // JoinFailed, which aborts.
        while (DHGlobalData.Singleton.gameState != DHGlobalData.GameState.JoinSuccess)
        {
            // JoinFailed
            if (DHGlobalData.Singleton.gameState == DHGlobalData.GameState.JoinFailed)
            {
                // A failed join drops the rejoin state, so the player is not asked again for this
                // room.
                DHGlobalData.Singleton.isRejoining = DHGlobalData.RejoinState.None;                
                yield break;
            }
            // Wait for JoinSuccess
            yield return null;
        }

        // The hero and skin chosen in the interrupted game are restored before the game starts.
        DHNetworkManager.Singleton.ClientData.UserData.Hero = Data.selectedMyHero;
        DHNetworkManager.Singleton.ClientData.UserData.Skin = Data.selectedMySkin;

        // Trigger the "GameStart"
        DHNetworkManager.Singleton.setEvent(DHNetworkManager.GS_Event.StartGame);

        yield break;
    }
    #endregion

    #region UI event function

    public void SelectItemBefore(bool before)
    {
        // Filter item according to tab
        if (null != this.uiEvent)
            this.uiEvent.SelectItemBefore(before);
    }

    /// <summary>
    /// Passes the number to the handler's hero selection method.
    /// </summary>
    public void SelectItemNumber(byte item)
    {
        // Filter item according to tab
        if (null != this.uiEvent)
            this.uiEvent.SelectHeroNumber(item);
    }

    public void SelectSkinItem(uint item)
    {
        // Filter item according to tab
        if (null != this.uiEvent)
            this.uiEvent.SelectSkinItem(item);
    }

    public void SelectSkill(int item)
    {
        // Filter item according to tab
        if (null != this.uiEvent)
            this.uiEvent.SelectSkill(item);
    }

    public void BuyHeroItemPanel(bool buyGold)
    {
        if (null != this.uiEvent)
            this.uiEvent.BuyHeroItemPanel(buyGold);
    }
    
    public void OpenFriend(bool isOpen)
    {
        if (null != this.uiEvent)
            this.uiEvent.OpenFriend(isOpen);
    }

    public void OpenCashBoost(int tabNum)
    {
        if (null != this.uiEvent)
            this.uiEvent.OpenCashBoost(tabNum);
    }

    public void OpenInsigniaTab(int tabNum)
    {
        if (null != this.uiEvent)
            this.uiEvent.OpenInsigniaTab(tabNum);
    }

    public void OpenPanel(DHUIEvent_MainMenu.Panel_Main isOpen)
    {
        if (null != this.uiEvent)
            this.uiEvent.OpenPanel(isOpen);
    }

    public void SetSound(bool isBGM)
    {
        if (null != this.uiEvent)
            this.uiEvent.SetSound(isBGM);
    }

    public void SetVib()
    {
        if (null != this.uiEvent)
            this.uiEvent.SetVib();
    }

    public void SetInvite()
    {
        if (null != this.uiEvent)
            this.uiEvent.SetInvite();
    }

    public void BuyHeroItem()
    {
        if (null != this.uiEvent)
            this.uiEvent.BuyHeroItem();
    }

    public void ItemChange()
    {
        if (null != this.uiEvent)
            this.uiEvent.ItemChange();
    }

    public void ItemRemove()
    {
        if (null != this.uiEvent)
            this.uiEvent.ItemRemove();
    }

    /// <summary>
    /// From here on, the forwards call uiEvent without a null check, so they need Initialize to
    /// have run.
    /// </summary>
    public void InitInsignia()
    {
        this.uiEvent.InitInsignia();
    }

    public void SelectItem(Transform itemTrans)
    {
        this.uiEvent.SelectItem(itemTrans);
    }
    
    public void BuyInsigniaItem(bool isGold, bool isGem)
    {
        this.uiEvent.BuyInsigniaItem(isGold, isGem);
    }

    public void AllGemRemove(byte Type)
    {
        this.uiEvent.AllGemRemove(Type);
    }

    /// <summary>
    /// Loads the prefab at a Resources path and instantiates it; the result is null when the
    /// instantiated object is not a GameObject.
    /// </summary>
    public GameObject GetGameObject(string pathPrefab)
    {
        return Instantiate(Resources.Load(pathPrefab)) as GameObject;
    }

    public void SelectReinforceItem(DHUIEvent_MainMenu_1_Main_Reinforce.selectedSlotType type, bool Priority)
    {
        this.uiEvent.SelectReinforceItem(type, Priority);
    }

    public void SelectReinforcePopupItem(uint ItemCode, Transform PopupItem)
    {
        this.uiEvent.SelectReinforcePopupItem(ItemCode, PopupItem);
    }

    public void ReinforceCommit()
    {
        this.uiEvent.ReinforceCommit();
    }

    public void ReincorceItemCheck()
    {
        this.uiEvent.ReincorceItemCheck();
    }

    public void SelectReinforceInit()
    {
        this.uiEvent.SelectReinforceInit();
    }

    public void failRefresh()
    {
        this.uiEvent.failRefresh();
    }

    public void ReinforceSlotInit()
    {
        this.uiEvent.ReinforceSlotInit();
    }
   
    
    public void SelectCashShopItem(DHUIEvent_MainMenu_1_Main_CashShop.CashType cashType)
    {
        this.uiEvent.SelectCashShopItem(cashType);
    }

    public void BuyCashShopItem(DHUIEvent_MainMenu_1_Main_CashShop.CashType cashType)
    {
        this.uiEvent.BuyCashShopItem(cashType);
    }

    public void SelectBoostShopItem(DHUIEvent_MainMenu_1_Main_CashShop.BoostType boostType)
    {
        this.uiEvent.SelectBoostShopItem(boostType);
    }

    public void BuyBoostShopItem(DHUIEvent_MainMenu_1_Main_CashShop.BoostType boostType)
    {
        this.uiEvent.BuyBoostShopItem(boostType);
    }

    public void SelectGemShopItem(DHUIEvent_MainMenu_1_Main_CashShop.GemType gemType)
    {
        this.uiEvent.SelectGemShopItem(gemType);
    }

    public void BuyGemShopItem(DHUIEvent_MainMenu_1_Main_CashShop.GemType gemType)
    {
        this.uiEvent.BuyGemShopItem(gemType);
    }
    
    public void SelectMessageMenu(DHUIEvent_MainMenu_1_Main_Message.MessageMenuType menuType)
    {
        this.uiEvent.SelectMessageMenu(menuType);
    }

    public void Friend_Invite(string FriendNick)
    {
        this.uiEvent.Friend_Invite(FriendNick);
    }

    public void Friend_Reinvite()
    {
        this.uiEvent.Friend_Reinvite();
    }

    public void SelectFriend(Transform fTransform)
    {
        this.uiEvent.SelectFriend(fTransform);
    }

    public void SelectMessage(Transform mTransform)
    {
        this.uiEvent.SelectMessage(mTransform);
    }

    public void Friend_Acceptorreject(bool acceptorreject)
    {
        this.uiEvent.Friend_Acceptorreject(acceptorreject);
    }

    public void ClosePvPInvitationList()
    {
        this.uiEvent.ClosePvPInvitationList();
    }

    public void OpenGameStartPanel(bool active)
    {
        if (null != this.uiEvent)
            this.uiEvent.OpenGameStartPanel(active);
    }

    /// <summary>
    /// A non-PvP game always uses the Ataracia force, and the relationship row is chosen by that
    /// enum's integer value. A PvP game keeps the player's selected force. Nothing happens while
    /// uiEvent is null.
    /// </summary>
    public void StartGame(bool PvP_Play, BattleFieldCommon.Operations.ROOM_WARINFO MatchType)
    {
        if (null != this.uiEvent)
        {
            if (PvP_Play == false)
            {
                DHMyInfoManager.Singleton.selectedForce = DHGameDataDefine.Force.Ataracia;
                DHGlobalData.Singleton.currForceRelationship = DHGlobalData.Singleton.FORCE_RELATIONSHIP_CHART[(int)DHGameDataDefine.Force.Ataracia];
            }

            this.uiEvent.StartGame(PvP_Play, MatchType);
        }
    }    

    public void GameRoomMake()
    {
        if (null != this.uiEvent)
            this.uiEvent.GameRoomMake();
    }
    
    public void AIPlayerMenu(int playerSlotNumber, DHUIEvent_MainMenu_1_Main_AIRoom.HeroMenu selectMenu)
    {
        if (null != this.uiEvent)
            this.uiEvent.AIPlayerMenu(playerSlotNumber, selectMenu);
    }

    public void AIRoomMenuSelect(DHUIEvent_MainMenu_1_Main_AIRoom.RoomMenu selectMenu)
    {
        // The overload without a value passes 0.
        this.AIRoomMenuSelect(selectMenu, 0);
    }

    public void AIRoomMenuSelect(DHUIEvent_MainMenu_1_Main_AIRoom.RoomMenu selectMenu, int value)
    {
        if (null != this.uiEvent)
            this.uiEvent.AIRoomMenuSelect(selectMenu, value);
    }

    public void PlayerMenu(DHUIEvent_MainMenu_1_Main_PvPRoom.Player playerColor, int playerSlotNumber, DHUIEvent_MainMenu_1_Main_PvPRoom.HeroMenu selectMenu)
    {
        if (null != this.uiEvent)
            this.uiEvent.PlayerMenu(playerColor, playerSlotNumber, selectMenu);
    }

    public void RoomMenuSelect(DHUIEvent_MainMenu_1_Main_PvPRoom.RoomMenu selectMenu)
    {
        // The overload without a value passes 0.
        this.RoomMenuSelect(selectMenu, 0);
    }

    public void RoomMenuSelect(DHUIEvent_MainMenu_1_Main_PvPRoom.RoomMenu selectMenu, int value)
    {
        if (null != this.uiEvent)
            this.uiEvent.RoomMenuSelect(selectMenu, value);
    }

    public void InvitationAsk(Transform buttonTrans, long fusn)
    {
        if (null != this.uiEvent)
            this.uiEvent.InvitationAsk(buttonTrans, fusn);
    }

    public void InvitationAccept(DHInvitationData invitationData)
    {
        if (null != this.uiEvent)
            this.uiEvent.InvitationAccept(invitationData);
    }
    
    public void InvitationAcceptYes()
    {
        if (null != this.uiEvent)
            this.uiEvent.InvitationAcceptYes();
    }

    /// <summary>
    /// Requires uiShopEvent to be set; unlike SelectShopItem, this method has no null guard.
    /// </summary>
    public void SelectFilter(DHUIEvent_MainMenu_1_InGameShop.ShopItemFilter filterItem)
    {        
        this.uiShopEvent.SelectFilter(filterItem);
    }

    public void SelectShopItem(Transform itemTrans)
    {        
        // For avioding NullReferenceException that is occurred when Scene changed
        if (null == this.uiShopEvent)
            return;

        this.uiShopEvent.SelectItem(itemTrans);
    }
    #endregion

    #region Initialize Event
    /// <summary>
    /// The handler is kept whatever its Initialize returns.
    /// </summary>
    private void InitializeShop()
    {
        // Create ui event
        this.uiShopEvent = new DHUIEvent_MainMenu_1_InGameShop(this);

        // Check the initialization sequence is correct
        if (null == this.uiShopEvent)
            /* */;
        else if (!this.uiShopEvent.Initialize())
            /* */;
    }

    /// <summary>
    /// The result of Initialize has no effect here; the handler is kept either way.
    /// </summary>
    private void InitializeEvent()
	{
		// Create ui event
		this.uiEvent = new DHUIEvent_MainMenu(this);

		// Check the initialization sequence is correct
		if(null == this.uiEvent)					
			/* */;
		else if(!this.uiEvent.Initialize())		
			/* */;
    }

    /// <summary>
    /// Initialize is called only when Create returned a handler; if it did not, the field stays
    /// null.
    /// </summary>
    private void InitializeInAppPurchase()
    {
        if (null != this.inAppPurchaseEvent)
            this.inAppPurchaseEvent = null;

        this.inAppPurchaseEvent = DHInAppPurchaseEvent.Create(DHInAppPurchaseEvent.Market.Google, this);
       
        // Check the initialization sequence is correct
        if (null == this.inAppPurchaseEvent)
            return;
            
        if (false == this.inAppPurchaseEvent.Initialize())
            /* */;
    }

    /// <summary>
    /// Creates the Google market handler without calling its Initialize.
    /// </summary>
    private void InitializeInAppPurchaseAndroid()
    {
        // Now iOS version does not have InAppPurchase system        
        this.inAppPurchaseEvent = DHInAppPurchaseEvent.Create(DHInAppPurchaseEvent.Market.Google, this);
    }
    #endregion
}
