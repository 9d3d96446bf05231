/*
 * Filter button whose click passes SelecrFilter (Attack unless set in the inspector) to the
 * gameplay scene; Update disables it after one frame.
 */
using UnityEngine;

public class DHUIButton_ShopFilter : MonoBehaviour {

	public DHUIEvent_GamePlay_InGameShop.ShopItemFilter SelecrFilter = DHUIEvent_GamePlay_InGameShop.ShopItemFilter.Attack;

	public void Awake() {
	}
	
	public void Start() {
	}

	public void Update() {
		enabled = false;
	}

	public void OnClick() {

		DHScene_GamePlay curScene = DHGameManager.Singleton.currScene as DHScene_GamePlay;
		curScene.SelectFilter(SelecrFilter);
	}
}
