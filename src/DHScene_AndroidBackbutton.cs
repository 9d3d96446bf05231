/*
 * Handles the Android back button for the main menu UI by closing the topmost open popup, or
 * leaving the current screen when none is open. Initialize resolves every panel and button from
 * the owner's panel hierarchy once, and MainMenu is then called on each back press. MainMenu first
 * closes shared popups, then dispatches on the owner's CurrentSceneType to a per-screen handler
 * that checks its popups in a fixed priority order. The handlers communicate through the shared
 * isGameEnd flag: closing anything clears it, and when nothing is closed it stays true. A true
 * result then leads to navigating back to the main panel or exiting a room.
 */
using UnityEngine;


public class DHScene_AndroidBackbutton : DHUIEventBase
{
	/// <summary>
	/// Supplies the panel roots (panel_Menu, panel_Center) searched by Initialize and the
	/// CurrentSceneType that MainMenu switches on; it is set only by the constructor.
	/// </summary>
	private DHUIEvent_MainMenu ownerEvent;
	private DHButton_MainMenu_OpenMainPanel GotoTheMain_Button;
	//GameScene
	private DHUIButton_AIRoom_RoomMenu AIRoomExit;

	//AlertView
	private DHUIAlertView AlertView;



	#region Panel지정

	private Transform Panel_Play;
	private Transform Panel_GemControl;
	private Transform Panel_CashShop;
	private Transform Panel_Message;
	private Transform Panel_Option;
	private Transform Panel_Popup_NoticeMessage;
	#endregion

	/// <summary>
	/// Per-press result shared by all handlers: Common_Popup sets it to true and any step that
	/// consumes the press sets it to false, so MainMenu returns true only when nothing was handled.
	/// </summary>
	bool isGameEnd = false;
	#region Main
	//Panel_Play

	private Transform Panel_PopupGoCashShop_Main;
	//Popup_Off
	private Transform Panel_Popup_HeroItem;
	private Transform Panel_PopupGameStart;
	private Transform Panel_PopupGameMakeRoom;
	private Transform Panel_PopupHeroBuy;
	private Transform Panel_PopupBoost;
	private Transform Panel_Popup_GameSelectMap;

	#endregion
	#region Crafting

	private Transform Panel_Popup_BuyGem;
	private Transform Panel_Popup_Buy;
	private Transform Panel_Popup_Buy_Ticket;

	private GameObject ItemAcquired;
	//도박
	bool IsGamble = false;
	/// <summary>
	/// Assigned in Initialize; MainMenu_Crafting reads its GambleState and uses it to accept the
	/// acquired-item view.
	/// </summary>
	DHGambleController GambleMain;



	//Reinforce
	private Transform Reinforce_ItemAcquired;
	#endregion
	#region CashShop
	
	private Transform Panel_Popup_BuyCash;
	private Transform Panel_GoCashShop;



	#endregion

	#region Message
	
	//PartyFinder

	//Friend List
	private Transform Panel_Popup_FriendGift;
	private Transform Panel_Popup_FriendDelete;
	private Transform Panel_Popup_FriendInvite;
	private Transform Panel_Popup_FriendAsk;
	private Transform Panel_Popup_FriendGiftConfirm;
	private Transform Panel_Popup_Message_Message;
	private Transform Panel_Popup_FriendReInvite;

	#endregion

	#region Option
	private Transform Panel_Popup_InvitationAccept;
	private Transform panel_Popup_SingleReset;
	private Transform panel_Popup_PvpReset;
	private Transform panel_Popup_NickChange;
	private Transform panel_Popup_Logout;

	#endregion

	#region AIRoom

	private DHUIButton_AIRoom_RoomMenu AIExitButton; 
	//GameScene

	#endregion

	#region PVPRoom
	private DHUIButton_PvPRoom_RoomMenu PvPExitButton;
	Transform PvPFriendList;
	Transform Panel_PvPInvitationList;
	
	Transform Popup_Invite;
	Transform Panel_Popup_NoticeMessagePvP;
	#endregion


	/// <summary>
	/// Stores the owner only; Initialize must run afterwards, because every panel field stays null
	/// until then.
	/// </summary>
	public DHScene_AndroidBackbutton(DHUIEvent_MainMenu Owner)
	{
		ownerEvent = Owner;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Resolves every field by child name under the owner's panels, so a renamed or missing child
	/// breaks the chained FindChild calls. It returns true in every case that reaches the end.
	/// </summary>
	public bool Initialize()
	{
		GotoTheMain_Button = ownerEvent.panel_Menu.FindChild("Panel_BackButton").GetComponent<DHButton_MainMenu_OpenMainPanel>();
		AIRoomExit =( ownerEvent.panel_Center.FindChild("Panel_AIRoom").FindChild("ExitButton")).GetComponent<DHUIButton_AIRoom_RoomMenu>();
		Panel_Play = ownerEvent.panel_Center.FindChild("Panel_Play");
		Panel_GemControl =  ownerEvent.panel_Center.FindChild("Panel_GemControl");
		Panel_CashShop =  ownerEvent.panel_Center.FindChild("Panel_CashShop");
		Panel_Message =  ownerEvent.panel_Center.FindChild("Panel_Message");
		Panel_Option = ownerEvent.panel_Center.FindChild("Panel_Option");
		Panel_Popup_NoticeMessage = ownerEvent.panel_Center.FindChild("Panel_Popup_NoticeMessage");
		AlertView = ownerEvent.panel_Center.FindChild("AlertView").GetComponent<DHUIAlertView>();
		//Main
		Panel_PopupHeroBuy = Panel_Play.FindChild("Panel_PopupHeroBuy");
		Panel_PopupGoCashShop_Main = Panel_Play.FindChild("Panel_PopupGoCashShop");
		Panel_Popup_HeroItem = ownerEvent.panel_Center.FindChild("Panel_Popup_HeroItem");
		Panel_PopupGameStart = Panel_Play.FindChild("Panel_PopupGameStart");
		Panel_PopupGameMakeRoom = Panel_Play.FindChild("Panel_PopupGameMakeRoom");
		Panel_PopupBoost = Panel_Play.FindChild("Panel_PopupBoost");
		Panel_Popup_GameSelectMap = Panel_Play.FindChild("Panel_Popup_GameSelectMap");
		//Crafting
		Panel_Popup_BuyGem = Panel_GemControl.FindChild("Panel_Popup_BuyGem");
		Panel_Popup_Buy = Panel_GemControl.FindChild("Panel_Crafting").FindChild("Panel_Popup_Buy");
		Panel_Popup_Buy_Ticket = Panel_GemControl.FindChild("Panel_Crafting").FindChild("Panel_Popup_Buy_Ticket");
		ItemAcquired = Panel_GemControl.FindChild("Panel_Crafting").FindChild("ItemAcquired").gameObject;
		GambleMain = Panel_GemControl.FindChild("Panel_Crafting").FindChild("GambleMain").GetComponent<DHGambleController>();
		// GameObject.Find searches only active objects, so the instance under Panel_Crafting is
		// replaced only when an active object named GambleMain exists.
		GameObject gambleMain = GameObject.Find("GambleMain");
		if(gambleMain != null)
		{
			GambleMain = gambleMain.GetComponent<DHGambleController>();
		}
		Reinforce_ItemAcquired = Panel_GemControl.FindChild("Panel_Reinforce").FindChild("ItemAcquired");
		//CashShop
		Panel_Popup_BuyCash = Panel_CashShop.FindChild("Panel_Popup_BuyCash");
		Panel_GoCashShop = ownerEvent.panel_Center.FindChild("Panel_PopupGoCashShop");
		//Message
		Panel_Popup_FriendDelete = Panel_Message.FindChild("Panel_Popup_FriendDelete");
		Panel_Popup_FriendGiftConfirm = Panel_Message.FindChild("Panel_Popup_FriendGiftConfirm");
		Panel_Popup_FriendInvite = Panel_Message.FindChild("Panel_Popup_FriendInvite");
		Panel_Popup_FriendGift = Panel_Message.FindChild("Panel_Popup_FriendGift");
		Panel_Popup_FriendAsk = Panel_Message.FindChild("Panel_Popup_FriendAsk");
		Panel_Popup_Message_Message = Panel_Message.FindChild("Panel_Popup_Message_Message");
		Panel_Popup_FriendReInvite = Panel_Message.FindChild("Panel_Popup_FriendReInvite");
		// Option
		Panel_PvPInvitationList = ownerEvent.panel_Center.FindChild("Panel_PvPInvitationList");
		Panel_Popup_InvitationAccept = ownerEvent.panel_Center.FindChild("Panel_Popup_InvitationAccept");

		panel_Popup_NickChange = Panel_Option.FindChild("panel_Popup_NickChange");
		panel_Popup_Logout = Panel_Option.FindChild("panel_Popup_Logout");
		panel_Popup_SingleReset = Panel_Option.FindChild("panel_Popup_SingleReset");
		panel_Popup_PvpReset = Panel_Option.FindChild("panel_Popup_PvpReset");
		//AIRoom

		AIExitButton = ownerEvent.panel_Center.FindChild("Panel_AIRoom").FindChild("ExitButton").GetComponent<DHUIButton_AIRoom_RoomMenu>();
		//PVPRoom
		PvPExitButton = ownerEvent.panel_Center.FindChild("Panel_PvPRoom").FindChild("ExitButton").GetComponent<DHUIButton_PvPRoom_RoomMenu>();
		PvPFriendList = ownerEvent.panel_Center.FindChild("Panel_PvPRoom").FindChild("PvPFriendList");

		Popup_Invite = ownerEvent.panel_Center.FindChild("Panel_PvPRoom").FindChild("Popup_Invite");
		Panel_Popup_NoticeMessagePvP = ownerEvent.panel_Center.FindChild("Panel_PvPRoom").FindChild("Panel_Popup_NoticeMessage");

	

		return true;
	}


	/// <summary>
	/// Back-press entry point. Trace for the Crafting screen with Panel_Popup_Buy open:
	/// Common_Popup sets the flag to true and finds no shared popup, then MainMenu_Crafting closes
	/// Panel_Popup_Buy and the call returns false. On the next press nothing is open, so
	/// MainMenu_Crafting returns true, GototheMain runs, and the call again returns false.
	/// </summary>
	public bool MainMenu()
	{
		Common_Popup();
		// A shared popup was closed, so the press is consumed and no screen handler runs.
		if(false == isGameEnd)
		{
			return isGameEnd;
		}
		// A scene type with no matching case leaves the flag true, and so does a Main screen with
		// nothing open. These are the only paths that return true.
		switch(ownerEvent.CurrentSceneType)
		{
		case DHUIEvent_MainMenu.Panel_Main.Main:
			MainMenu_Main();

			break;
		case DHUIEvent_MainMenu.Panel_Main.Crafting:
			if(MainMenu_Crafting())
			{
				GototheMain();
			}
			break;
		case DHUIEvent_MainMenu.Panel_Main.Insignia:
			GototheMain();
			break;
		case DHUIEvent_MainMenu.Panel_Main.CashShop:
			if(MainMenu_CashShop())
			{
				GototheMain();
			}
			break;
		case DHUIEvent_MainMenu.Panel_Main.Message:
			if(MainMenu_Message())
			{
				GototheMain();
			}
			break;
		case DHUIEvent_MainMenu.Panel_Main.Option:
			if(MainMenu_Option ())
			{
				GototheMain();
			}
			break;
		case DHUIEvent_MainMenu.Panel_Main.AIRoom:
			AIExitRoom();
			break;
		case DHUIEvent_MainMenu.Panel_Main.PvPRoom:
			if(MainMenu_PVPRoom())
			{
				PvPExitRoom();
			}
			break;
		}
		return isGameEnd;
	}

	/// <summary>
	/// Clears the flag before simulating the menu's back button, so leaving a sub-screen is
	/// reported as handled.
	/// </summary>
	void GototheMain()
	{
		isGameEnd = false;
		GotoTheMain_Button.OnClick();
	}

	/// <summary>
	/// Sets CurrentSceneType back to Main directly after clicking the exit button.
	/// </summary>
	void AIExitRoom()
	{
		isGameEnd = false;
		AIExitButton.OnClick();
		ownerEvent.CurrentSceneType = DHUIEvent_MainMenu.Panel_Main.Main;
	}

	/// <summary>
	/// Reached only when no PvP popup was closed. An open friend list takes priority over leaving
	/// the room.
	/// </summary>
	void PvPExitRoom()
	{
		if(PvPFriendList.gameObject.activeSelf)
		{
			ClosePopup(ref PvPFriendList);
		}
		else
		{
			isGameEnd = false;
			PvPExitButton.OnClick();
		}
	}

	#region Popup
	/// <summary>
	/// Every popup close clears the flag, which is how the handlers report that the press was
	/// consumed.
	/// </summary>
	void ClosePopup(ref Transform Popup)
	{
		isGameEnd = false;
		Popup.gameObject.SetActive(false);
	}
	#endregion

	/// <summary>
	/// Closes only the first active popup in this order, so nested popups need one press each. If
	/// none is active, the flag keeps its true value from Common_Popup.
	/// </summary>
	bool MainMenu_Main()
	{
		//Panel_Play
		
		if(Panel_PopupHeroBuy.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_PopupHeroBuy);
		}
		else if(Panel_PopupGoCashShop_Main.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_PopupGoCashShop_Main);
		}
		else if(Panel_Popup_HeroItem.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_HeroItem);
		}
		else if(Panel_PopupGameStart.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_PopupGameStart);
		}
		else if(Panel_PopupGameMakeRoom.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_PopupGameMakeRoom);
		}
		else if(Panel_PopupBoost.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_PopupBoost);
		}
		else if(Panel_Popup_BuyCash.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_BuyCash);
		}
		else if(Panel_Popup_GameSelectMap.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_GameSelectMap);
		}
		else if(AlertView.transform.FindChild("ButtonPack").gameObject.activeSelf)
		{
			// An active ButtonPack under the alert view means an alert is showing. It is dismissed
			// through its second button, not by deactivating the view.
			isGameEnd = false;
			AlertView.SecondBtnClicked();
		}
		return isGameEnd;
	}
	#region Crafting
	//Panel_GemControl
	
	bool MainMenu_Crafting()
	{
		// While a gamble is running, the press is swallowed and no navigation happens.
		if(GambleMain.GambleState == DHGambleController.CurrentGambleState.Gamble)
		{
			isGameEnd = false;
			return isGameEnd;
		}
		// Here the alert is checked before the other popups, whereas MainMenu_Main checks it last.
		if(AlertView.transform.FindChild("ButtonPack").gameObject.activeSelf)
		{
			isGameEnd = false;
			AlertView.SecondBtnClicked();
		}
		else if(Panel_Popup_BuyGem.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_BuyGem);
		}
		else if(Panel_Popup_Buy.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_Buy);
		}
		else if(Panel_Popup_Buy_Ticket.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_Buy_Ticket);
		}
		else if(ItemAcquired.gameObject.activeSelf)
		{
			isGameEnd = false;
			// The acquired-item view is closed through the gamble controller's accept handler, not
			// by deactivating it.
			GambleMain.ItemAcquiredModalView_Accept_ButtonPressed(ItemAcquired);
		}
		else if(Reinforce_ItemAcquired.gameObject.activeSelf)
		{
			isGameEnd = false;
			// The reinforce result view is closed by invoking its Yes button's click handler.
			Reinforce_ItemAcquired.FindChild("Yes").GetComponent<DHButton_MainMenu_Reinforce_ClosePanel>().OnClick();
		}
		return isGameEnd;
	}
	#endregion
	#region CashShop
	//Panel_CashShop
	bool MainMenu_CashShop()
	{
		// Panel_GoCashShop is also checked in Common_Popup, so this branch runs only if the popup
		// becomes active again before this point.
		if(Panel_GoCashShop.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_GoCashShop);
		}
		else if(Panel_Popup_BuyCash.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_BuyCash);
		}

		return isGameEnd;
	}
	#endregion
	#region Message
	//Panel_Message
	bool MainMenu_Message()
	{
		if(Panel_Popup_FriendDelete.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_FriendDelete);
		}
		else if(Panel_Popup_FriendGiftConfirm.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_FriendGiftConfirm);
		}
		else if(Panel_Popup_FriendInvite.gameObject.activeSelf)
		{
			// Runs the Cancle button's click handler before hiding the popup.
			Panel_Popup_FriendInvite.FindChild("Cancle").GetComponent<DHUIButton_Friend_Invite>().OnClick();
			ClosePopup(ref Panel_Popup_FriendInvite);
		}
		else if(Panel_Popup_FriendGift.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_FriendGift);
		}
		else if(Panel_Popup_FriendAsk.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_FriendAsk);
		}
		else if(Panel_Popup_Message_Message.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_Message_Message);
		}
		else if(Panel_Popup_FriendReInvite.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_FriendReInvite);
		}
		//PVP
		else if(Panel_Popup_InvitationAccept.gameObject.activeSelf)
		{
			// PvP invitation popups live under panel_Center but are handled from the Message
			// screen.
			ClosePopup(ref Panel_Popup_InvitationAccept);
		}
		else if(Panel_PvPInvitationList.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_PvPInvitationList);
		}

		return isGameEnd;
	}
	#endregion
	#region Option
	//Panel_Option
	bool MainMenu_Option()
	{
		if(panel_Popup_NickChange.gameObject.activeSelf)
		{
			ClosePopup(ref panel_Popup_NickChange);
		}
		else if(panel_Popup_Logout.gameObject.activeSelf)
		{
			ClosePopup(ref panel_Popup_Logout);
		}
		else if(panel_Popup_SingleReset.gameObject.activeSelf)
		{
			ClosePopup(ref panel_Popup_SingleReset);
		}
		else if(panel_Popup_PvpReset.gameObject.activeSelf)
		{
			ClosePopup(ref panel_Popup_PvpReset);
		}
		return isGameEnd;
	}
	#endregion

	

	#region Common
	/// <summary>
	/// Starts each press by setting the flag to true, then closes at most one shared popup: the
	/// go-to-cash-shop prompt first, otherwise the notice message.
	/// </summary>
	void Common_Popup()
	{
		isGameEnd = true;

		if(Panel_GoCashShop.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_GoCashShop);
		}
		else if(Panel_Popup_NoticeMessage.gameObject.activeSelf)
		{
			ClosePopup(ref Panel_Popup_NoticeMessage);
		}
	}
	#endregion

	#region AIRoom
	void MainMenu_AIRoom()
	{

	}

	#endregion
	#region PVPRoom
	
	/// <summary>
	/// Returns the inverse sense of the other handlers: false when a popup was handled and true
	/// when nothing was open, so the caller can then exit the room.
	/// </summary>
	bool MainMenu_PVPRoom()
	{
		if(Popup_Invite.gameObject.activeSelf)
		{
			ClosePopup(ref Popup_Invite);
		}
		else if(Panel_Popup_NoticeMessagePvP.gameObject.activeSelf)
		{
			isGameEnd = false;
			// The PvP notice is closed through its Yes button's click handler.
			Panel_Popup_NoticeMessagePvP.FindChild("Yes").GetComponent<DHUIButton_PvPRoom_RoomMenu>().OnClick();
		}
		else
		{
			return true;
		}
		return false;
	}
	#endregion
	#region Insignis

	void MainMenu_Insignia()
	{

	}

	#endregion
	#region Reinforce

	void MainMenu_Reinforce()
	{
		
	}

	#endregion

	/// <summary>
	/// Plain read and write access to the IsGamble field.
	/// </summary>
	public bool isGamble
	{
		get
		{
			return IsGamble;
		}
		set
		{
			IsGamble = value;
		}


	}
}
