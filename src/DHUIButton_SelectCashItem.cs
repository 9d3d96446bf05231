/*
 * Sends this button's cashType to the main menu scene's SelectCashShopItem on click. Update
 * switches the component off after its first frame.
 */
using UnityEngine;
public class DHUIButton_SelectCashItem : MonoBehaviour
{
    public DHUIEvent_MainMenu_1_Main_CashShop.CashType cashType = DHUIEvent_MainMenu_1_Main_CashShop.CashType.Inviled;
    public void Awake()
    {
    }
    public void Start()
    {
    }
    public void Update()
    {
        base.enabled = false;
    }
    public void OnClick()
    {
        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        scene.SelectCashShopItem(this.cashType);
    }
}
