using UnityEngine;

/// <summary>
/// The interface of the match (HUD): the message label, the score panel with the players' portraits, the layer of
/// world-space bars, the touch blocker of a paused game, and the result panel.
/// </summary>
public class DHUIEvent_GamePlay
{
	public const string PATH_PLAYMESSAGE = "Camera/NGUIAnchor_Center/PlayMessage";
	public const string PATH_SCOREPANEL = "Camera/NGUIAnchor_Center/NGUIPanel_Score";
	public const string PATH_TOUCHBLOCKER = "Camera/NGUIAnchor_Center/NGUIPanel_TouchBlocker";
	public const string PATH_RESULTPANEL = "Camera/NGUIAnchor_Center/NGUIPanel_Result";
	public const string OBJECTNAME_WORLDUI = "WorldUI";

	public DHUILabel_PlayMessage playMessageView;

	/// <summary>
	/// The score panel, with the players' portraits (DHGamePlay_UserState).
	/// </summary>
	public Transform PlayUserState;

	/// <summary>
	/// The parent of the bars that hang over units.
	/// </summary>
	public Transform worldUIObjectsContainer;

	Transform touchBlocker;
	Transform resultPanel;

	private DHUIEvent_GamePlay() {}
	public DHUIEvent_GamePlay(DHScene_GamePlay Owner)
	{
		ownerScene = Owner;
	}

	public bool Initialize()
	{
		Transform ui = ownerScene.object_UIScreenSpace;
		playMessageView = ui.FindChild(PATH_PLAYMESSAGE).GetComponent<DHUILabel_PlayMessage>();
		PlayUserState = ui.FindChild(PATH_SCOREPANEL);
		touchBlocker = ui.FindChild(PATH_TOUCHBLOCKER);
		resultPanel = ui.FindChild(PATH_RESULTPANEL);
		worldUIObjectsContainer = ownerScene.transform.FindChild(OBJECTNAME_WORLDUI);

		PlayUserState.GetComponent<DHGamePlay_UserState>().Init();
		return null != playMessageView;
	}

	/// <summary>
	/// While the game is paused, touches do not reach the match.
	/// </summary>
	public void SetBlockingTouch(bool Value)
	{
		touchBlocker.gameObject.SetActive(Value);
	}

	/// <summary>
	/// A hero died or came back: its portrait on the score panel shows it.
	/// </summary>
	public void UpdateUserState()
	{
		PlayUserState.GetComponent<DHGamePlay_UserState>().UserStateUpdate();
	}

	/// <summary>
	/// Opens the result panel, or shows it again with the result's new values.
	/// </summary>
	public void ShowResult()
	{
		resultPanel.gameObject.SetActive(false);
		resultPanel.gameObject.SetActive(true);
	}

	private DHScene_GamePlay ownerScene;
}
