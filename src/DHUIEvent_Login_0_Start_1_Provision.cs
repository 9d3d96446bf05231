using UnityEngine;

/// <summary>
/// The terms panel of the login: the contract and the consent to collect personal information.
/// </summary>
public class DHUIEvent_Login_0_Start_1_Provision
{
	public Transform panel_Provision;

	private DHUIEvent_Login_0_Start_1_Provision() {}
	public DHUIEvent_Login_0_Start_1_Provision(DHUIEvent_Login_0_Start Owner)
	{
		ownerEvent = Owner;
	}

	public bool Initialize()
	{
		panel_Provision = ownerEvent.ownerEvent.panel_Main.FindChild("Panel_Popup_Provision");
		return null != panel_Provision;
	}

	public void OnOffPanel(bool Active)
	{
		panel_Provision.gameObject.SetActive(Active);
	}

	private DHUIEvent_Login_0_Start ownerEvent;
}
