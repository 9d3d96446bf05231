/*
 * Handles a click on a boost shop entry. Experience and gold boosts are refused while a boost of
 * the same kind is still running. The stored end time in boostInfo is compared with now, and if it
 * has not yet passed, a localized notice popup opens instead of a selection. Any other boost type,
 * an empty end time or one already past goes straight to the scene's SelectBoostShopItem.
 */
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
        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        // The current local time is formatted to whole seconds and parsed back, so the comparison
        // below drops sub-second precision.
        string nowTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        switch(this.boostType)
        {
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Exp_Term_1:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Exp_Term_2:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Exp_Term_3:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Exp_Term_4:
            // An empty ExpTime means no experience boost is running.
            if(DHMyInfoManager.Singleton.boostInfo.ExpTime == string.Empty)
            {
                scene.SelectBoostShopItem(this.boostType);
            }
            else
            {
                DateTime now = DateTime.Parse(nowTime);
                // ExpTime must be a string DateTime.Parse accepts; otherwise Parse throws a
                // FormatException.
                DateTime expEnd = DateTime.Parse(DHMyInfoManager.Singleton.boostInfo.ExpTime);
                TimeSpan remaining = expEnd - now;
                // Zero time left still counts as running. With an end of 12:00:00 and now at
                // 12:00:00, the difference is 0 s and the notice appears; at 12:00:01 it is -1 s
                // and the boost can be chosen.
                if(remaining.TotalSeconds >= 0)
                {
                    // The popup is found by a fixed chain of child names from the scene root, so
                    // renaming any object on that chain breaks this lookup.
                    Transform notice = scene.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Center").FindChild("Panel_Main").FindChild("Panel_Popup_NoticeMessage");
                    notice.FindChild("NoticeMessage").GetComponent<NGUILabel>().text = DHLocalization.getString("shop6");
                    notice.gameObject.SetActive(true);
                }
                else
                {
                    scene.SelectBoostShopItem(this.boostType);
                }
            }
            break;
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Gold_Term_1:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Gold_Term_2:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Gold_Term_3:
        case DHUIEvent_MainMenu_1_Main_CashShop.BoostType.Gold_Term_4:
            // Gold boosts follow the same rule using GoldTime.
            if(DHMyInfoManager.Singleton.boostInfo.GoldTime == string.Empty)
            {
                scene.SelectBoostShopItem(this.boostType);
            }
            else
            {
                DateTime now = DateTime.Parse(nowTime);
                DateTime goldEnd = DateTime.Parse(DHMyInfoManager.Singleton.boostInfo.GoldTime);
                TimeSpan remaining = goldEnd - now;
                if(remaining.TotalSeconds >= 0)
                {
                    Transform notice = scene.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Center").FindChild("Panel_Main").FindChild("Panel_Popup_NoticeMessage");
                    notice.FindChild("NoticeMessage").GetComponent<NGUILabel>().text = DHLocalization.getString("shop6");
                    notice.gameObject.SetActive(true);
                }
                else
                {
                    scene.SelectBoostShopItem(this.boostType);
                }
            }
            break;
        default:
            // Types outside the two four-term groups, Inviled included, are passed on without a
            // time check.
            scene.SelectBoostShopItem(this.boostType);
            break;
        }
    }
}
