using UnityEngine;

/// <summary>
/// The interface events of the loading scene: the panel that takes the player back to the main menu when the room
/// closes while loading.
/// </summary>
public class DHUIEvent_Loading
{
	public Transform backToMainPanel;

	private DHUIEvent_Loading() {}
	public DHUIEvent_Loading(DHScene_Loading Owner)
	{
		ownerScene = Owner;
	}

	public bool Initialize()
	{
		backToMainPanel = ownerScene.object_UIScreenSpace.FindChild("Camera/Anchor_Main/Panel_BackToMain");
		return null != backToMainPanel;
	}

	public void Process()
	{
	}

	private DHScene_Loading ownerScene;
}
