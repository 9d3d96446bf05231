using System.Collections;
using UnityEngine;

/// <summary>
/// The modal alert of a scene: a title, a text, one or two buttons (ButtonPack/Button1, Button2, each with a Label)
/// or a loading indicator, and the callbacks of the buttons. The buttons send FirstBtnClicked / SecondBtnClicked.
/// </summary>
public class DHUIAlertView : MonoBehaviour
{
	public delegate void CallBack();

	public enum TitleType
	{
		Notice,
		Announcement,
		Invitation,
	}

	public enum InputInterfaceType
	{
		OneButton,
		TwoButton,
		LoadingIndicator,
	}

	InputInterfaceType interfaceType = InputInterfaceType.OneButton;
	CallBack[] contCallBack = new CallBack[0];

	/// <summary>
	/// The alert view of the current scene, or null.
	/// </summary>
	public static DHUIAlertView GetAlertView()
	{
		DHSceneBase scene = DHGameManager.Singleton.currScene;
		if (null == scene)
			return null;

		DHUIAlertView[] views = scene.GetComponentsInChildren<DHUIAlertView>(true);
		return views.Length > 0 ? views[0] : null;
	}

	NGUILabel Label(string Path)
	{
		Transform child = transform.FindChild(Path);
		return null == child ? null : child.GetComponent<NGUILabel>();
	}

	public void SetTitle(TitleType Title)
	{
		Label("Title").text = DHLocalization.getString("title_" + Title.ToString().ToLower());
	}

	public void SetInterfaceType(InputInterfaceType Type)
	{
		interfaceType = Type;
		transform.FindChild("ButtonPack/Button2").gameObject.SetActive(InputInterfaceType.TwoButton == Type);
		transform.FindChild("LoadingIndicator").gameObject.SetActive(InputInterfaceType.LoadingIndicator == Type);
		transform.FindChild("ButtonPack").gameObject.SetActive(gameObject.activeSelf && InputInterfaceType.LoadingIndicator != Type);
	}

	public void SetMainText(string Text)
	{
		Label("MainText").text = Text;
	}

	public void SetMainTextSize(float Size)
	{
		Label("MainText").transform.localScale = Vector3.one * Size;
	}

	/// <summary>
	/// The texts of the buttons in order; texts beyond the buttons are not shown.
	/// </summary>
	public void SetButtonText(params string[] Texts)
	{
		for (int i = 0; i < Texts.Length && i < 2; ++i)
			Label("ButtonPack/Button" + (i + 1) + "/Label").text = Texts[i];
	}

	public void SetCallback(CallBack[] CallBacks)
	{
		contCallBack = CallBacks;
	}

	/// <summary>
	/// A field over the screen that takes all input while the alert shows.
	/// </summary>
	public void SetInputBlockingField(bool Block)
	{
		transform.FindChild("BlockingField").gameObject.SetActive(Block);
	}

	public void SetVisible(bool Visible)
	{
		gameObject.SetActive(Visible);
		transform.FindChild("ButtonPack").gameObject.SetActive(Visible && InputInterfaceType.LoadingIndicator != interfaceType);
	}

	/// <summary>
	/// Ends when the alert is closed.
	/// </summary>
	public IEnumerator WaitForDispose()
	{
		while (gameObject.activeSelf)
			yield return null;
	}

	public void FirstBtnClicked()
	{
		Clicked(0);
	}

	public void SecondBtnClicked()
	{
		Clicked(1);
	}

	void Clicked(int Index)
	{
		SetVisible(false);
		if (Index < contCallBack.Length && null != contCallBack[Index])
			contCallBack[Index]();
	}
}
