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
        DHScene_MainMenu dHScene_MainMenu = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        dHScene_MainMenu.SelectCashShopItem(this.cashType);
    }
}
