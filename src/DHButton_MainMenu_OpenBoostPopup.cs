/*
 * Shows the player's experience and gold boost status on a main-menu button and its popup. Start
 * caches the popup's four labels, this button's collider and four child objects, and the sibling
 * Option object. It then calls OnClick once so the labels are filled before the first Update.
 * OnClick writes each boost count and turns each stored end time into a remaining-time text, or an
 * empty text once the time has passed. Update reads those texts and the counts every frame to
 * decide which boost icons show and whether the button can be clicked.
 */
using System;
using UnityEngine;

public class DHButton_MainMenu_OpenBoostPopup : MonoBehaviour
{
    /// <summary>
    /// Popup root whose ExpBoostTerm, ExpBoostCount, GoldBoostTerm and GoldBoostCount children hold
    /// the boost texts.
    /// </summary>
    public Transform PopupBoost;

    private NGUILabel expBoostTerm;
    private NGUILabel expBoostCount;
    private NGUILabel goldBoostTerm;
    private NGUILabel goldBoostCount;

    private BoxCollider Buttoncollider;
    private GameObject ExpBackground;
    private GameObject ExpBoost;
    private GameObject GoldBackground;
    private GameObject GoldBoost;

    /// <summary>
    /// Sibling under this button's parent; Update enables the collider only while this object is
    /// active.
    /// </summary>
    private GameObject Option;

    public void Start()
    {

        expBoostTerm = PopupBoost.FindChild("ExpBoostTerm").GetComponent<NGUILabel>();
        expBoostCount = PopupBoost.FindChild("ExpBoostCount").GetComponent<NGUILabel>();
        goldBoostTerm = PopupBoost.FindChild("GoldBoostTerm").GetComponent<NGUILabel>();
        goldBoostCount = PopupBoost.FindChild("GoldBoostCount").GetComponent<NGUILabel>();

        Buttoncollider = gameObject.GetComponent<BoxCollider>();
        ExpBackground = gameObject.transform.FindChild("ExpBackground").gameObject;
        ExpBoost = gameObject.transform.FindChild("ExpBoost").gameObject;
        GoldBackground = gameObject.transform.FindChild("GoldBackground").gameObject;
        GoldBoost = gameObject.transform.FindChild("GoldBoost").gameObject;

        Option = transform.parent.FindChild("Option").gameObject;

        // Filling the labels here lets Update's first check see real term texts instead of
        // whatever the popup held in the scene.
        OnClick();
    }
    
    public void Update()
    {
        // Both term texts are empty when no boost has time left or its end time is empty; together
        // with zero counts this hides all four icons and makes the button unclickable.
        if (expBoostTerm.GetComponent<NGUILabel>().text == string.Empty &&
            DHMyInfoManager.Singleton.boostInfo.ExpCount == 0 &&
            goldBoostTerm.GetComponent<NGUILabel>().text == string.Empty &&
            DHMyInfoManager.Singleton.boostInfo.GoldCount == 0)
        {
            this.ExpBackground.SetActive(false);
            this.ExpBoost.SetActive(false);
            this.GoldBackground.SetActive(false);
            this.GoldBoost.SetActive(false);
            this.Buttoncollider.enabled = false;
        }
        else
        {
            // Each boost shows on its own when it still has time or a positive count, e.g. an
            // expired gold boost with GoldCount 2 stays visible.
            if (expBoostTerm.GetComponent<NGUILabel>().text != string.Empty ||
                DHMyInfoManager.Singleton.boostInfo.ExpCount > 0)
            {
                ExpBackground.SetActive(true);
                ExpBoost.SetActive(true);
            }
            else
            {
                ExpBackground.SetActive(false);
                ExpBoost.SetActive(false);
            }

            if (goldBoostTerm.GetComponent<NGUILabel>().text != string.Empty ||
                DHMyInfoManager.Singleton.boostInfo.GoldCount > 0)
            {
                GoldBackground.SetActive(true);
                GoldBoost.SetActive(true);
            }
            else
            {
                GoldBackground.SetActive(false);
                GoldBoost.SetActive(false);
            }
            // While Option is inactive the collider is not touched here, so it keeps its previous
            // state.
            if (Option.gameObject.activeSelf)
            {
                this.Buttoncollider.enabled = true;
            }
        }
    }

    public void OnClick()
    {
        PopupBoost.FindChild("ExpBoostCount").GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.boostInfo.ExpCount.ToString();
        PopupBoost.FindChild("GoldBoostCount").GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.boostInfo.GoldCount.ToString();

        // Formatting to whole seconds and parsing back drops the fractional second, so the
        // differences below start from a whole-second now.
        string nowTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        if (DHMyInfoManager.Singleton.boostInfo.ExpTime != string.Empty)
        {
            string ExpendTime = DHMyInfoManager.Singleton.boostInfo.ExpTime;
            DateTime DT_Now = System.DateTime.Parse(nowTime);
            // DateTime.Parse throws FormatException if the stored end time cannot be read as a
            // date.
            DateTime DT_ExpEnd = System.DateTime.Parse(ExpendTime);

            TimeSpan temp = DT_ExpEnd - DT_Now;

            // Under one day and still positive shows hours and minutes, e.g. 5 h 30 min 20 s left
            // gives "5" + msg14 + " 30" + msg15; seconds are dropped.
            if (temp.Days < 1 && temp.TotalSeconds > 0)
            {
                expBoostTerm.text = temp.Hours + DHLocalization.getString("msg14") + " " +
                                    temp.Minutes + DHLocalization.getString("msg15");
            }
            else if (temp.Days >= 1)
            {
                // One day or more shows whole days only, e.g. 2 days 3 hours left gives "2" +
                // msg16.
                expBoostTerm.GetComponent<NGUILabel>().text = temp.Days + DHLocalization.getString("msg16");
            }
            else
            {
                // Zero or negative remaining time empties the term text, which Update treats as no
                // time left.
                expBoostTerm.GetComponent<NGUILabel>().text = string.Empty;
            }
            expBoostCount.GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.boostInfo.ExpCount.ToString();
        }
        else
        {
            expBoostTerm.GetComponent<NGUILabel>().text = string.Empty;
            expBoostCount.GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.boostInfo.ExpCount.ToString();
        }

        if (DHMyInfoManager.Singleton.boostInfo.GoldTime != string.Empty)
        {
            string GoldendTime = DHMyInfoManager.Singleton.boostInfo.GoldTime;
            DateTime DT_Now = System.DateTime.Parse(nowTime);
            DateTime DT_GoldEndTime = System.DateTime.Parse(GoldendTime);

            TimeSpan temp = DT_GoldEndTime - DT_Now;
            
            // Same rules as the experience boost, applied to GoldTime.
            if (temp.Days < 1 && temp.TotalSeconds > 0)
            {
                goldBoostTerm.text = temp.Hours + DHLocalization.getString("msg14") + " " +
                                    temp.Minutes + DHLocalization.getString("msg15");
            }
            else if (temp.Days >= 1)
            {
                goldBoostTerm.text = temp.Days + DHLocalization.getString("msg16");
            }
            else
            {
                goldBoostTerm.GetComponent<NGUILabel>().text = string.Empty;
            }
            goldBoostCount.GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.boostInfo.GoldCount.ToString();
        }
        else
        {
            goldBoostTerm.text = string.Empty;
            goldBoostCount.GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.boostInfo.GoldCount.ToString();
        }
    }

}
