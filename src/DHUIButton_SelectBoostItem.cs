using System;
using UnityEngine;
public class DHUIButton_SelectBoostItem : MonoBehaviour
{
    public DHUIEvent_MainMenu_1_Main_CashShop.BoostType boostType = DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Inviled;
    public void Update()
    {
        base.enabled = false;
    }
    public void OnClick()
    {
        DHScene_MainMenu dHScene_MainMenu = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        switch(this.boostType)
        {
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Exp_Term_1:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Exp_Term_2:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Exp_Term_3:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Exp_Term_4:
            if(DHMyInfoManager.Singleton.boostInfo.ExpTime == string.Empty)
            {
                dHScene_MainMenu.SelectBoostShopItem(this.boostType);
            }
            else
            {
                DateTime dateTime = DateTime.Parse(text);
                DateTime dateTime2 = DateTime.Parse(DHMyInfoManager.Singleton.boostInfo.ExpTime);
                TimeSpan timeSpan = dateTime2 - dateTime;
                if(timeSpan.TotalSeconds >= 0)
                {
                    Transform transform = dHScene_MainMenu.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Center").FindChild("Panel_Main").FindChild("Panel_Popup_NoticeMessage");
                    transform.FindChild("NoticeMessage").GetComponent<NGUILabel>().text = DHLocalization.getString("shop6");
                    transform.gameObject.SetActive(true);
                }
                else
                {
                    dHScene_MainMenu.SelectBoostShopItem(this.boostType);
                }
            }
            break;
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Gold_Term_1:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Gold_Term_2:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Gold_Term_3:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Gold_Term_4:
            if(DHMyInfoManager.Singleton.boostInfo.GoldTime == string.Empty)
            {
                dHScene_MainMenu.SelectBoostShopItem(this.boostType);
            }
            else
            {
                DateTime dateTime2 = DateTime.Parse(text);
                DateTime dateTime3 = DateTime.Parse(DHMyInfoManager.Singleton.boostInfo.GoldTime);
                TimeSpan timeSpan2 = dateTime3 - dateTime2;
                if(timeSpan2.TotalSeconds >= 0)
                {
                    Transform transform2 = dHScene_MainMenu.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Center").FindChild("Panel_Main").FindChild("Panel_Popup_NoticeMessage");
                    transform2.FindChild("NoticeMessage").GetComponent<NGUILabel>().text = DHLocalization.getString("shop6");
                    transform2.gameObject.SetActive(true);
                }
                else
                {
                    dHScene_MainMenu.SelectBoostShopItem(this.boostType);
                }
            }
            break;
        default:
            dHScene_MainMenu.SelectBoostShopItem(this.boostType);
            break;
        }
    }
}
