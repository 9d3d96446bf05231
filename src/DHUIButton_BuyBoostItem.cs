/*
 * Hands this button's boostType to the main menu scene's BuyBoostShopItem on click. Update
 * switches the component off after its first frame.
 */
using UnityEngine;
public class DHUIButton_BuyBoostItem : MonoBehaviour
{
    public DHUIEvent_MainMenu_1_Main_CashShop.BoostType boostType = DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Inviled;
    public void Update()
    {
        base.enabled = false;
    }
    public void OnClick()
    {
        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        scene.BuyBoostShopItem(this.boostType);
    }
}
