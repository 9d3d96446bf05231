using UnityEngine;

/// <summary>
/// Shows the pages of the policy and events in the phone's web view, one after the other.
/// </summary>
public class DHWebView_PolicyEvent
{
	string[] contPage = new string[0];
	public int CurrentViewIndex;

	public void Initialize(string[] Pages)
	{
		contPage = Pages;
		CurrentViewIndex = 0;
	}

	public void OpenWebView(int Index)
	{
		if (Index < 0 || Index >= contPage.Length)
			return;

		CurrentViewIndex = Index;
		Application.OpenURL(contPage[Index]);
	}
}
