
/*
 * Keeps its owning outro scene; Initialize always returns true and Process does nothing.
 */
using UnityEngine;


public class DHSceneEvent_Outro
{
	DHScene_Outro ownerScene;

	private DHSceneEvent_Outro() { }
	public DHSceneEvent_Outro(DHScene_Outro Owner)
	{
		ownerScene = Owner;
	}

	public bool Initialize()
	{
		return (true);
	}

	public void Process()
	{
	}
}
