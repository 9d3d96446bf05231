/*
 * Main-menu navigation button that switches the scene to the panel named by isOpen and sets the
 * top-menu controls to match. Start caches transforms along fixed hierarchy paths and fills the
 * crafting panel's message label from the GUI message table. OnClick requires shop data for the
 * selected hero, records isOpen as the scene's current panel and toggles the back button, Option
 * and boost collider. Crafting and Insignia then show the chosen gem-control tab and, after a
 * short Invoke, closeTab hides the others; other panels reset scale, may commit the hero choice
 * and may select a cash-shop tab. Start must run before OnClick, which uses its cached transforms.
 */
using System;
using UnityEngine;

public class DHButton_MainMenu_OpenMainPanel : MonoBehaviour
{
    /// <summary>
    /// Picks which gem-control tab OnClick checks and shows and which panels closeTab hides;
    /// Invaild leaves every tab untouched.
    /// </summary>
    public enum tabType
    {
        Invaild = -1,
        Crafting = 0,
        Reinforce = 1,
        Equip = 2,
        Buy = 3
    }

    /// <summary>
    /// Cash-shop tab to select after a non-gem-control panel opens; Invaild selects none.
    /// </summary>
    public enum cashTabType
    {
        Invaild = -1,
        SoulSton = 0,
        Gold = 1,
    }

    /// <summary>
    /// Target panel; compared with MainMenu, Crafting and Insignia to choose the path OnClick
    /// takes.
    /// </summary>
    public DHUIEvent_MainMenu.Panel_Main isOpen = DHUIEvent_MainMenu.Panel_Main.Inviled;
    public tabType tabName = tabType.Invaild;
    public cashTabType cashTabName = cashTabType.Invaild;

    /// <summary>
    /// Filled by Start; when the current scene is not the main menu Start returns early and these
    /// stay null.
    /// </summary>
    private Transform Panel_Main;
    private Transform Panel_CashShop;
    private Transform Panel_Ranking;
    private Transform Panel_GemControl;
    private Transform TopPanel;
    private Transform HeroListTab;
    private Transform HeroList;
    private Transform Option;
    private Transform BoostPopup;
    private Transform Panel_BackButton;
    private Transform Panel_Workmanship;

    public void Start()
    {

        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        if (null == scene)
        {
            return;
        }
        // Anchor_Center path holding the gem-control panels, the cash shop and the notice popup.
        Panel_Main = scene.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Center").FindChild("Panel_Main");
        Panel_GemControl = (Panel_Main.FindChild("Panel_GemControl"));
        Panel_CashShop = Panel_Main.FindChild("Panel_CashShop");

        TopPanel = Panel_GemControl.FindChild("TopPanel");

        // Option, the boost popup button, the back button and Workmanship all sit under
        // Anchor_Top's Panel_Menu.
        Option = scene.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Top").FindChild("Panel_Main").FindChild("Panel_Menu").FindChild("Option");
        BoostPopup = scene.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Top").FindChild("Panel_Main").FindChild("Panel_Menu").FindChild("Button_BoostPopup");
        Panel_BackButton = scene.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Top").FindChild("Panel_Main").FindChild("Panel_Menu").FindChild("Panel_BackButton");
        Panel_Workmanship = scene.transform.FindChild("UIScreenSpace").FindChild("Camera").FindChild("Anchor_Top").FindChild("Panel_Main").FindChild("Panel_Menu").FindChild("Workmanship");
        HeroListTab = TopPanel.FindChild("HeroListTab");
        HeroList = HeroListTab.FindChild("Hero_List");
        // Starting state matches the main menu: back button hidden, Option shown.
        Panel_BackButton.gameObject.SetActive(false);
        Option.gameObject.SetActive(true);

        DHResInfoTable_GUIMainMessage infoTable_GUIMainMessage = DHResourceInfoManager.Singleton.infoTable_GUIMainMessage;
        DHResInfo_GUIMainMessage resInfo_GUIMainMessage;

        Transform GambleMain = Panel_GemControl.FindChild("Panel_Crafting").FindChild("GambleMain").FindChild("AnchorLeft").FindChild("RightPanel");
        NGUILabel messageTxt = GambleMain.FindChild("NGUILabel").GetComponent<NGUILabel>();
        // The message is looked up by a unique code built from the GUI panel asset type, the
        // Common theme group and the SelectReinforce message id.
        resInfo_GUIMainMessage = infoTable_GUIMainMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode((int)eAssetType.GUIPanel, (int)eAssetThemeGroupType.GUIPanel.Common, (int)Common_GUIMainMessage.SelectReinforce)];
        messageTxt.text = resInfo_GUIMainMessage.Message;
        
    }

    public void OnClick()
    {
        // Without shop item data for the selected hero, the click is ignored before any scene
        // state changes.
        DHItemData heroitem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, DHNetworkManager.Singleton.ClientData.UserData.Hero);
        if (null != heroitem)
        {
            // A count of zero hides the Equip tab and any other count shows it; this happens even
            // when the Insignia check below rejects the click.
            if (heroitem.Count == 0)
            {
                TopPanel.FindChild("EquipTab").gameObject.SetActive(false);
            }
            else
            {
                TopPanel.FindChild("EquipTab").gameObject.SetActive(true);
            }

            // An Insignia button does nothing while the selected hero's count is below one.
            if (isOpen == DHUIEvent_MainMenu.Panel_Main.Insignia &&
                heroitem.Count < 1)
            {
                return;
            }
        }
        else
        {
            return;
        }


        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        if (null == scene)
        {
            return;
        }
        else
        {
            // Set before any branch, so CurrentSceneType holds isOpen even when the no-hero notice
            // below keeps the panel closed.
            scene.uiEvent.CurrentSceneType = isOpen;

            // Any panel other than MainMenu disables the boost popup's collider, shows the back
            // button and hides Option; MainMenu restores all three.
            if (isOpen != DHUIEvent_MainMenu.Panel_Main.MainMenu)
            {
                BoostPopup.GetComponent<BoxCollider>().enabled = false;
                Panel_BackButton.gameObject.SetActive(true);
                Option.gameObject.SetActive(false);
            }
            else if (isOpen == DHUIEvent_MainMenu.Panel_Main.MainMenu)
            {
                BoostPopup.GetComponent<BoxCollider>().enabled = true;
                Panel_BackButton.gameObject.SetActive(false);
                Option.gameObject.SetActive(true);
            }

            
            if (isOpen == DHUIEvent_MainMenu.Panel_Main.Crafting ||
                isOpen == DHUIEvent_MainMenu.Panel_Main.Insignia)
            {
                // With no hero, Crafting and Insignia do not open: a notice with the shop4 text
                // appears, Workmanship is unchecked and the back button and Option return to their
                // main-menu state.
                if (DHMyInfoManager.Singleton.ItemManager.GetHeroCount() < 1)
                {
                    Transform popup_temp = Panel_Main.FindChild("Panel_Popup_NoticeMessage");
                    popup_temp.FindChild("NoticeMessage").GetComponent<NGUILabel>().text = DHLocalization.getString("shop4");
                    popup_temp.gameObject.SetActive(true);

                    Panel_Workmanship.GetComponent<NGUICheckbox>().isChecked = false;
                    Panel_BackButton.gameObject.SetActive(false);
                    Option.gameObject.SetActive(true);
                }
                else
                {
                    // Hides the Boom object and the third background and resets the reinforce
                    // selection before a tab is shown.
                    Panel_GemControl.FindChild("Panel_Crafting").FindChild("GambleMain").FindChild("Boom").gameObject.SetActive(false);
                    Panel_Main.FindChild("Sprite_BackGround3").gameObject.SetActive(false);
                    scene.SelectReinforceInit();

                    switch (tabName)
                    {
                        case tabType.Crafting:
                            TopPanel.FindChild("CraftingTab").GetComponent<NGUICheckbox>().isChecked = true;
                            // Only the Crafting tab sets Workmanship to 1.1; the non-gem-control
                            // path sets it back to 1.
                            Panel_Workmanship.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

                            Panel_GemControl.FindChild("Panel_Crafting").gameObject.SetActive(true);
                            break;


                        case tabType.Reinforce:
                            TopPanel.FindChild("ReinforceTab").GetComponent<NGUICheckbox>().isChecked = true;
                            Panel_GemControl.FindChild("Panel_Reinforce").gameObject.SetActive(true);
                            break;

                        case tabType.Equip:
                            TopPanel.FindChild("EquipTab").GetComponent<NGUICheckbox>().isChecked = true;
                            Panel_GemControl.FindChild("Panel_Insignia").gameObject.SetActive(true);
                            break;
                            
                        case tabType.Buy:
                            TopPanel.FindChild("BuyTab").GetComponent<NGUICheckbox>().isChecked = true;
                            Panel_GemControl.FindChild("Panel_Gem").gameObject.SetActive(true);
                            break;

                        default:
                            break;

                    }
                    // Invoke delays closeTab by 0.04 seconds, so the other panels are hidden after
                    // this method, including OpenPanel, has finished; closeTab reads tabName at
                    // that later moment.
                    Invoke("closeTab",0.04f);
                    scene.OpenPanel(isOpen);
                }
            }
            else
            { 
                Panel_Workmanship.transform.localScale = new Vector3(1f, 1f, 1f);

                if (isOpen == DHUIEvent_MainMenu.Panel_Main.MainMenu)
                {
                    // Returning to the main menu hides both hero list objects and unchecks the
                    // tab.
                    HeroListTab.gameObject.SetActive(false);
                    HeroList.gameObject.SetActive(false);
                    HeroListTab.GetComponent<NGUICheckbox>().isChecked = false;

                    // A code of zero, or one equal to the current hero, leaves UserData.Hero
                    // unchanged; any other code replaces it.
                    uint mainMenuHero = HeroListTab.GetComponent<DHButton_MainMenu_HeroList>().MainMenuHeroCode;
                    if (mainMenuHero != 0 &&
                        mainMenuHero != DHNetworkManager.Singleton.ClientData.UserData.Hero)
                    {
                        DHNetworkManager.Singleton.ClientData.UserData.Hero = mainMenuHero;
                    }
                    HeroListTab.GetComponent<DHButton_MainMenu_HeroList>().OneClick = true;
                }
                scene.OpenPanel(isOpen);
                // The chosen cash tab's own OnClick runs after OpenPanel, then its checkbox is
                // checked.
                if(cashTabName == cashTabType.SoulSton)
                {
                    Panel_CashShop.FindChild("SoulTab").GetComponent<DHButton_MainMenu_OpenCash_Boost>().OnClick();
                    Panel_CashShop.FindChild("SoulTab").GetComponent<NGUICheckbox>().isChecked = true;
                }
                else if (cashTabName == cashTabType.Gold)
                {
                    Panel_CashShop.FindChild("CashTab").GetComponent<DHButton_MainMenu_OpenCash_Boost>().OnClick();
                    Panel_CashShop.FindChild("CashTab").GetComponent<NGUICheckbox>().isChecked = true;
                }
                // Reset on every click through this path, so a chosen cash tab is applied once and
                // later clicks select none.
                cashTabName = cashTabType.Invaild;
            }
        }
    }

    /// <summary>
    /// Hides every gem-control panel except the one tabName showed, and always hides
    /// Panel_InsigniaInven; Crafting, Reinforce and Buy also hide the hero list tab, Equip leaves
    /// it as is, and Invaild does nothing.
    /// </summary>
    private void closeTab()
    {
        switch (tabName)
        {
            case tabType.Crafting:

                Panel_GemControl.FindChild("Panel_Reinforce").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_Insignia").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_InsigniaInven").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_Gem").gameObject.SetActive(false);

                HeroListTab.gameObject.SetActive(false);

                break;

            case tabType.Reinforce:

                Panel_GemControl.FindChild("Panel_Crafting").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_Insignia").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_InsigniaInven").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_Gem").gameObject.SetActive(false);

                HeroListTab.gameObject.SetActive(false);

                break;

            case tabType.Equip:
                Panel_GemControl.FindChild("Panel_Crafting").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_Reinforce").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_InsigniaInven").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_Gem").gameObject.SetActive(false);
                break;

            case tabType.Buy:
                Panel_GemControl.FindChild("Panel_Crafting").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_Reinforce").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_Insignia").gameObject.SetActive(false);
                Panel_GemControl.FindChild("Panel_InsigniaInven").gameObject.SetActive(false);

                HeroListTab.gameObject.SetActive(false);

                break;
            default:

                break;

        }
    }

}
