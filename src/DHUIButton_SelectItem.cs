/*
 * Item button that, when clicked, passes its own transform to the current gameplay scene's
 * SelectItem; Update disables the component after its first frame.
 */
using UnityEngine;

public class DHUIButton_SelectItem : MonoBehaviour {
	public uint ItemCode;
	public bool isBuyable = true;

	public bool isTree = false;
	public bool isHigh = false;
	public bool isBuyed = false;
	public int SlotNumber = 0;
	public int itemCost = 0; // 아이템의 가격!

	public void Awake() {}

	public void Start() {}

	public void Update() {
		enabled = false;
	}

	public void OnClick() {
		DHScene_GamePlay curScene = DHGameManager.Singleton.currScene as DHScene_GamePlay;
		curScene.SelectItem(transform);
	}
}
