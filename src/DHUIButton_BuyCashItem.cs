/*
 * Sends a shop click to one of three scene purchase calls, chosen by the tab this button belongs
 * to. Soul tabs buy cashType, boost tabs buy boostType and gem tabs buy gemType. Only the field
 * that matches type is read, so the other two can stay at their Inviled defaults. Update switches
 * the component off after its first frame.
 */
using UnityEngine;
public class DHUIButton_BuyCashItem : MonoBehaviour
{
    public DHUIEvent_MainMenu_1_Main_CashShop.tabType type = DHUIEvent_MainMenu_1_Main_CashShop.tabType.Invailed;
    public DHUIEvent_MainMenu_1_Main_CashShop.CashType cashType = DHUIEvent_MainMenu_1_Main_CashShop.CashType.Inviled;
    public DHUIEvent_MainMenu_1_Main_CashShop.BoostType boostType = DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Inviled;
    public DHUIEvent_MainMenu_1_Main_CashShop.GemType gemType = DHUIEvent_MainMenu_1_Main_CashShop.GemType.Inviled;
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
        // Invailed or any other tab value falls to default and does nothing, so a button left at
        // its defaults does nothing on click.
        switch(this.type)
        {
        case DHUIEvent_MainMenu_1_Main_CashShop.tabType.soul:
            scene.BuyCashShopItem(this.cashType);
            break;
        case DHUIEvent_MainMenu_1_Main_CashShop.tabType.boost:
            scene.BuyBoostShopItem(this.boostType);
            break;
        case DHUIEvent_MainMenu_1_Main_CashShop.tabType.gem:
            scene.BuyGemShopItem(this.gemType);
            break;
        default:
            break;
        }
    }
}
