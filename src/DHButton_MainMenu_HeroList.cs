using UnityEngine;

/// <summary>
/// The hero-list tab of the gem screens (an NGUI checkbox). Browsing heroes there changes the current hero; the tab
/// keeps the main menu's hero, which the main panel puts back on return (DHButton_MainMenu_OpenMainPanel).
/// </summary>
public class DHButton_MainMenu_HeroList : MonoBehaviour
{
	public uint MainMenuHeroCode;

	/// <summary>
	/// True until the tab opens for the first time since the main panel was shown.
	/// </summary>
	public bool OneClick = true;

	void OnActivate(bool isChecked)
	{
		if (isChecked && OneClick)
		{
			MainMenuHeroCode = DHNetworkManager.Singleton.ClientData.UserData.Hero;
			OneClick = false;
		}
	}
}
