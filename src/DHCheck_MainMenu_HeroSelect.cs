/*
 * Forwards a click to the main-menu scene as SelectItemNumber(item), and does nothing when the
 * current scene is not the main menu.
 */
using UnityEngine;

public class DHCheck_MainMenu_HeroSelect : MonoBehaviour
{
	public byte item; //photon 엔진에 쓰이는 casting byte인자

	public void Awake()
	{
			
	}

	public void Start()
	{
		
	}

	public void Update()
	{

	}

	public void OnClick()
	{
		DHScene_MainMenu OwnerScene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null == OwnerScene)
		{
			return;
		}
		
		OwnerScene.SelectItemNumber(item);
	}
}
