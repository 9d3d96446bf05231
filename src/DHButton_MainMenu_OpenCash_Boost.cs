/*
 * Cash-shop tab button that opens the main menu's cash/boost panel at the tab number in tabNum.
 * When that tab is the gem tab and the player owns no hero, it shows a notice popup instead, opens
 * the soul tab and checks the soul tab's checkbox.
 */
using UnityEngine;

public class DHButton_MainMenu_OpenCash_Boost : MonoBehaviour
{
    public int tabNum;

    public void OnClick()
    {
        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        // Fixed path to the main panel that holds both the notice popup and the cash shop.
        Transform Panel_Main = scene.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Center").FindChild("Panel_Main");

        //영웅 없을시 오픈 못하게.
        if (tabNum == (int)DHUIEvent_MainMenu_1_Main_CashShop.tabType.gem && DHMyInfoManager.Singleton.ItemManager.GetHeroCount() < 1)
        {
            Transform popup_temp = Panel_Main.FindChild("Panel_Popup_NoticeMessage");
            popup_temp.FindChild("NoticeMessage").GetComponent<NGUILabel>().text = DHLocalization.getString("shop4");
            popup_temp.gameObject.SetActive(true);

            // The soul tab is opened and its checkbox checked before returning.
            scene.OpenCashBoost((int)DHUIEvent_MainMenu_1_Main_CashShop.tabType.soul);
            Panel_Main.FindChild("Panel_CashShop").FindChild("SoulTab").GetComponent<NGUICheckbox>().isChecked = true;
            return;
        }


        if (null == scene)
        {
            return;
        }
        else
        {
            scene.OpenCashBoost(tabNum);
        }
    }
}
