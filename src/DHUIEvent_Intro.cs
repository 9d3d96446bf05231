/*
 * Finds the intro's panels by path under Camera/Anchor_Center in Initialize, then creates the
 * login start controller with this object as its owner. Initialize reports success only if that
 * controller's own setup succeeds, and Process forwards each frame to its Update. Every other
 * method reads the panel fields, so Initialize has to run first.
 */
using UnityEngine;

/// <summary>
/// The interface of the intro scene: the login screens (DHUIEvent_Login_0_Start), the nickname panel, the notices
/// and the scene's alert view, all under UIScreenSpace/Camera/Anchor_Center.
/// </summary>
public class DHUIEvent_Intro
{
	public enum MessagePopupMessage
	{
		Invalid = -1,
	}

	public DHScene_Intro ownerScene;
	public DHUIEvent_Login_0_Start uiStart;
	public DHWebView_PolicyEvent webView_PolicyEvent = new DHWebView_PolicyEvent();

	public Transform panel_Main;
	public Transform panel_Nickname;
	public Transform panel_Notice;
	public Transform Anchor_Center_AlertView;

	private DHUIEvent_Intro() {}
	public DHUIEvent_Intro(DHScene_Intro Owner)
	{
		ownerScene = Owner;
	}

	public bool Initialize()
	{
		Transform anchorCenter = ownerScene.object_UIScreenSpace.FindChild("Camera/Anchor_Center");
		panel_Main = anchorCenter.FindChild("Panel_Main");
		panel_Nickname = anchorCenter.FindChild("Panel_Nickname");
		panel_Notice = anchorCenter.FindChild("Panel_Notice");
		Anchor_Center_AlertView = anchorCenter.FindChild("AlertView");

		// The panel fields are set before the start controller is made, so they are in place when
		// its own Initialize runs.
		uiStart = new DHUIEvent_Login_0_Start(this);
		return uiStart.Initialize();
	}

	public void Process()
	{
		uiStart.Update();
	}

	public void SubSwitchMode(int Value)
	{
		// The int is cast to the start controller's mode as it is, so the caller must pass a value
		// of that enum.
		uiStart.currMode = (DHUIEvent_Login_0_Start.Mode)Value;
	}

	public void OnMessagePopup(MessagePopupMessage PopupMessage)
	{
		// This popup uses the AlertView under panel_Main, not Anchor_Center_AlertView. Its
		// localization key is the enum member's name, so Invalid looks up "Invalid".
		Transform alert = panel_Main.FindChild("AlertView");
		alert.gameObject.SetActive(true);
		alert.FindChild("NGUILabel").GetComponent<NGUILabel>().text = DHLocalization.getString(PopupMessage.ToString());
	}

	public void SelectItem(DHUIEvent_Login_0_Start.Item Item)
	{
		uiStart.SelectItem(Item);
	}

	#region Nickname
	public void OpenNicknamePanel(bool Active)
	{
		panel_Nickname.gameObject.SetActive(Active);
	}

	public string GetNickname()
	{
		// Reads the text of the input's label child, which is the text shown in the field.
		return panel_Nickname.FindChild("NicknameInput/label").GetComponent<NGUILabel>().text;
	}

	/// <summary>
	/// Shows why the nickname was refused.
	/// </summary>
	public void SetNicknameLabel(string Value)
	{
		Transform alert = panel_Nickname.FindChild("AlertView");
		alert.gameObject.SetActive(true);
		alert.FindChild("NGUILabel").GetComponent<NGUILabel>().text = Value;
	}
	#endregion

	/// <summary>
	/// Shows the notice of this index (DHNetworkManager.notices); -1 closes the notice panel.
	/// </summary>
	public void OpenNotice(int Id)
	{
		// Any index outside the list closes the panel. With 3 notices, 0..2 are shown, while -1 or
		// 3 close it.
		if (Id < 0 || Id >= DHNetworkManager.Singleton.notices.Count)
		{
			panel_Notice.gameObject.SetActive(false);
			return;
		}

		Notice notice = DHNetworkManager.Singleton.notices[Id];
		panel_Notice.gameObject.SetActive(true);
		panel_Notice.FindChild("Title").GetComponent<NGUILabel>().text = notice.title;
		panel_Notice.FindChild("Image").GetComponent<NGUISprite>().spriteName = notice.img;
	}
}
