using UnityEngine;

/// <summary>
/// Friends and messages of the main menu (Panel_Message): the friend list (friends, and players asked to be one) and
/// the messages (friend requests of other players), kept by the web server. A list entry is named by the player's usn.
/// </summary>
public class DHUIEvent_MainMenu_1_Main_Message
{
	public enum MessageMenuType
	{
		Inviled = -1,
		Friend,
		Message,
	}

	/// <summary>
	/// DHFriend_Data.state: a friend, a request of the other player, a request of this player.
	/// </summary>
	public const int STATE_FRIEND = 0;
	public const int STATE_ASKED = 1;
	public const int STATE_ASKING = 2;

	public const string PREFABPATH_FRIENDITEM = "Base/UI/Prefabs/MainMenu_Main/FriendItem";

	DHUIEvent_MainMenu ownerEvent;
	Transform panel_Message;
	MessageMenuType currentMenu = MessageMenuType.Friend;
	long selectedUsn = DHGameDataDefine.USERID_INVALID;

	private DHUIEvent_MainMenu_1_Main_Message() {}
	public DHUIEvent_MainMenu_1_Main_Message(DHUIEvent_MainMenu Owner)
	{
		ownerEvent = Owner;
	}

	public bool Initialize()
	{
		panel_Message = ownerEvent.panel_Center.FindChild("Panel_Message");
		return true;
	}

	/// <summary>
	/// The panel opens on the friend list, asked anew of the web server.
	/// </summary>
	public void Open()
	{
		SelectMessageMenu(MessageMenuType.Friend);
		DHNetworkManager.Singleton.webServer.RequestFriendList();
	}

	public void OpenFriend(bool isOpen)
	{
		panel_Message.FindChild("Panel_Friend").gameObject.SetActive(isOpen);
		if (isOpen)
			ShowList(MessageMenuType.Friend);
	}

	/// <summary>
	/// The friend list or the messages.
	/// </summary>
	public void SelectMessageMenu(MessageMenuType menuType)
	{
		currentMenu = menuType;
		panel_Message.FindChild("Panel_Friend").gameObject.SetActive(MessageMenuType.Friend == menuType);
		panel_Message.FindChild("Panel_Messages").gameObject.SetActive(MessageMenuType.Message == menuType);
		panel_Message.FindChild("FriendTab").GetComponent<NGUICheckbox>().isChecked = MessageMenuType.Friend == menuType;
		panel_Message.FindChild("MessageTab").GetComponent<NGUICheckbox>().isChecked = MessageMenuType.Message == menuType;
		ShowList(menuType);
	}

	/// <summary>
	/// The entries of a list: the friends and the players asked, or the requests.
	/// </summary>
	void ShowList(MessageMenuType menuType)
	{
		Transform grid = panel_Message.FindChild(MessageMenuType.Friend == menuType ? "Panel_Friend/FriendGrid" : "Panel_Messages/MessageGrid");
		// Unity's Destroy only takes effect at the end of the frame, so the old items would still
		// be counted as children. DetachChildren empties the grid now, so the reposition below
		// sees only the new items.
		for (int i = grid.childCount - 1; 0 <= i; i--)
			Object.Destroy(grid.GetChild(i).gameObject);
		grid.DetachChildren();

		foreach (DHFriend_Data friend in DHNetworkManager.Singleton.ClientData.Friend_List.Values)
		{
			// The messages show only requests of other players (STATE_ASKED). The friend list
			// shows every other state: friends and players this player asked.
			if ((STATE_ASKED == friend.state) != (MessageMenuType.Message == menuType))
				continue;
			Transform item = ownerEvent.ownerScene.GetGameObject(PREFABPATH_FRIENDITEM).transform;
			item.parent = grid;
			// SelectFriend and SelectMessage read the usn back from this name, so it must stay a
			// plain number.
			item.name = friend.usn.ToString();
			item.FindChild("Nickname").GetComponent<NGUILabel>().text = friend.nickname;
			item.FindChild("Level").GetComponent<NGUILabel>().text = friend.level.ToString();
			item.FindChild("Record").GetComponent<NGUILabel>().text = friend.win + " / " + friend.lose;
			item.FindChild("Waiting").gameObject.SetActive(STATE_ASKING == friend.state);
		}
		grid.GetComponent<NGUIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Asks the player of this nickname to be a friend.
	/// </summary>
	public void Friend_Invite(string FriendNick)
	{
		panel_Message.FindChild("Panel_Popup_FriendInvite").gameObject.SetActive(false);
		// An empty nickname or the player's own sends nothing. The popup is already closed either
		// way.
		if (string.Empty == FriendNick.Trim() || FriendNick.Trim() == DHNetworkManager.Singleton.ClientData.UserData.Nickname)
			return;
		DHNetworkManager.Singleton.webServer.FriendInvite(FriendNick.Trim());
	}

	/// <summary>
	/// Asks the chosen player again, who has not answered yet.
	/// </summary>
	public void Friend_Reinvite()
	{
		panel_Message.FindChild("Panel_Popup_FriendReInvite").gameObject.SetActive(false);
		DHFriend_Data friend = Selected();
		if (null != friend && STATE_ASKING == friend.state)
			DHNetworkManager.Singleton.webServer.FriendInvite(friend.nickname);
	}

	/// <summary>
	/// An entry of the friend list: a player who has not answered can be asked again; a request can be answered.
	/// </summary>
	public void SelectFriend(Transform fTransform)
	{
		// A name that is not a number gives 0, TryParse's failure value. Selected then decides
		// whether there is an entry.
		long.TryParse(fTransform.name, out selectedUsn);
		DHFriend_Data friend = Selected();
		if (null == friend)
			return;
		if (STATE_ASKING == friend.state)
			panel_Message.FindChild("Panel_Popup_FriendReInvite").gameObject.SetActive(true);
		else if (STATE_ASKED == friend.state)
			SelectMessage(fTransform);
	}

	/// <summary>
	/// A request of the messages: the popup that accepts or refuses it.
	/// </summary>
	public void SelectMessage(Transform mTransform)
	{
		long.TryParse(mTransform.name, out selectedUsn);
		DHFriend_Data friend = Selected();
		// SelectFriend also routes here, and a later answer of the web server may have replaced
		// the list. So the state is checked again.
		if (null == friend || STATE_ASKED != friend.state)
			return;
		Transform popup = panel_Message.FindChild("Panel_Popup_FriendAsk");
		popup.FindChild("Nickname").GetComponent<NGUILabel>().text = friend.nickname;
		popup.gameObject.SetActive(true);
	}

	public void Friend_Acceptorreject(bool acceptorreject)
	{
		panel_Message.FindChild("Panel_Popup_FriendAsk").gameObject.SetActive(false);
		DHFriend_Data friend = Selected();
		// ReadAnswer clears and refills Friend_List on every friend answer. The entry is therefore
		// looked up again rather than kept from when the popup opened.
		if (null != friend && STATE_ASKED == friend.state)
			DHNetworkManager.Singleton.webServer.FriendAnswer(friend.usn, acceptorreject);
	}

	DHFriend_Data Selected()
	{
		DHFriend_Data friend;
		DHNetworkManager.Singleton.ClientData.Friend_List.TryGetValue(selectedUsn, out friend);
		return friend;
	}

	/// <summary>
	/// The web server's friend list came: the lists anew; a player not found or asked already is told.
	/// </summary>
	public void WebServerPacketResult(DHWebServerRequest.WebServerRequestCode code, int result)
	{
		// Every code but 200 shows the same notice. The list is redrawn either way. ReadAnswer
		// refills Friend_List only on 200 or -2.
		if (200 != result)
			ownerEvent.ShowNotice(DHLocalization.getString("msg2"));
		ShowList(currentMenu);
	}
}
