/*
 * Test GUI with three buttons. Each fetches the shared alert view and sets its layout, button
 * texts, callback, message and title before making it visible. Every alert routes its buttons to
 * Btn.
 */
using UnityEngine;

public class GetType : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI () {
		if(GUILayout.Button("ShowTwo"))
		{
			DHUIAlertView ThisView = DHUIAlertView.GetAlertView();
			// With no alert view found, the log is written and OnGUI returns, so the remaining
			// buttons are not drawn during this call.
			if(ThisView == null)
			{
				Debug.Log("Cannot Find AlertView!");
				return;
			}
			
			ThisView.SetInterfaceType(DHUIAlertView.InputInterfaceType.TwoButton);
			ThisView.SetButtonText(new string[] {"확인", "취소"});
			ThisView.SetCallback(new DHUIAlertView.CallBack[] { Btn });
			ThisView.SetMainText("친구를 초대하시겠습니까?");
			ThisView.SetTitle(DHUIAlertView.TitleType.Invitation);
			ThisView.SetVisible(true);
			
		}
		
		if(GUILayout.Button("Wait"))
		{
			DHUIAlertView ThisView = DHUIAlertView.GetAlertView();
			if(ThisView == null)
			{
				Debug.Log("Cannot Find AlertView!");
				return;
			}
			
			// Loading-indicator layout with a Notice title; button texts and a callback are still
			// supplied.
			ThisView.SetInterfaceType(DHUIAlertView.InputInterfaceType.LoadingIndicator);
			ThisView.SetButtonText(new string[] {"간지", "폭풍"});
			ThisView.SetCallback(new DHUIAlertView.CallBack[] { Btn });
			ThisView.SetMainText("기다려주십시오 제발");
			ThisView.SetTitle(DHUIAlertView.TitleType.Notice);
			ThisView.SetVisible(true);
		}
		
		if(GUILayout.Button("OneBtn"))
		{
			DHUIAlertView ThisView = DHUIAlertView.GetAlertView();
			if(ThisView == null)
			{
				Debug.Log("Cannot Find AlertView!");
				return;
			}
			
			ThisView.SetInterfaceType(DHUIAlertView.InputInterfaceType.OneButton);
			ThisView.SetButtonText(new string[] {"승인", "폭풍"});
			ThisView.SetMainText("당신은 죽었습니다");
			ThisView.SetCallback(new DHUIAlertView.CallBack[] { Btn });
			ThisView.SetTitle(DHUIAlertView.TitleType.Announcement);
			ThisView.SetVisible(true);
		}
	}
	
	/// <summary>
	/// Callback handed to every alert; its body is empty.
	/// </summary>
	void Btn()
	{
		
	}
}
