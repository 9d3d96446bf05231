/*
 * Shows or hides main-menu widgets each frame from the sale and event flags in
 * DHNetworkManager.Singleton.ClientData, using the flag picked by eventType. Most cases copy one
 * boolean onto the game object's active state. The heroEvent case does more. It looks up the shop
 * entry for the selected hero or skin through DHMyInfoManager, then toggles a child Panel_Event
 * with its BonusTypeImage and EventImage children. It also rewrites a GoldPrice or GemPrice label,
 * depending on whether this object's name starts with "Gold" or "Gem". Start must run before
 * Update for heroEvent, because only Start caches panelEvent.
 */
using UnityEngine;
public class DHNonAction_MainMenu_Event_OnOff : MonoBehaviour
{
    /// <summary>
    /// Chooses which flag Update watches. Values count up from openEvent = 0 in declaration order,
    /// so heroEvent is 1 and SkinEvent is 11. Invailed (-1) and SkinEvent have no case of their own
    /// and reach default, which leaves the object untouched.
    /// </summary>
    public enum type : int
    {
        Invailed = -1,
        openEvent = 0,
        heroEvent,
        gemDiscountEvent,
        SoulSaleEvent_20,
        SoulSaleEvent_30,
        SoulSaleEvent_50,
        SoulSaleEvent_100,
        SoulTabEventImage,
        SaleEventBackGround,
        HeroSaleEvent,
        SkinSaleEvent,
        SkinEvent,
    }
    /// <summary>
    /// Set per instance in the inspector; left at Invailed, Update changes nothing.
    /// </summary>
    public DHNonAction_MainMenu_Event_OnOff.type eventType = DHNonAction_MainMenu_Event_OnOff.type.Invailed;
    /// <summary>
    /// Cached in Start only when eventType is heroEvent. The heroEvent branch of Update uses it on
    /// every path past the null-item check, so that branch depends on a direct child named
    /// Panel_Event.
    /// </summary>
    private Transform panelEvent;
    /// <summary>
    /// Parent of panelEvent, which is this object's own transform because Panel_Event is looked up
    /// as a direct child.
    /// </summary>
    private Transform panel_HeroBuy;
    private NGUILabel preGemPrice;
    private NGUILabel promotionGemPrice;
    /// <summary>
    /// Overwritten on every heroEvent frame. It holds the Heroes shop entry for the selected hero,
    /// or the Costume entry when a skin code is set; a null result ends that frame's work.
    /// </summary>
    private DHItemData selectItemData;
    private DHItemData selectSkinData;
    private uint heroCode;
    private bool isPromotion;
    private int Gem_cost;
    private int Gold_cost;
    /// <summary>
    /// Price for the current frame; the particular-sale branch formats it into the price label.
    /// </summary>
    private uint cost_promotion;
    public void Awake()
    {
    }
    public void Start()
    {
        // Only heroEvent needs the Panel_Event child; other types never touch panelEvent.
        if(this.eventType == DHNonAction_MainMenu_Event_OnOff.type.heroEvent)
        {
            this.panelEvent = base.gameObject.transform.FindChild("Panel_Event");
            this.panel_HeroBuy = this.panelEvent.parent;
        }
    }
    public void Update()
    {
        // Runs every frame, so visibility follows the server flags as they change without any
        // refresh call.
        switch(this.eventType)
        {
        case DHNonAction_MainMenu_Event_OnOff.type.HeroSaleEvent:
            // The object's active state copies isHeroSaleEvent: true shows it, false hides it.
            if(DHNetworkManager.Singleton.ClientData.isHeroSaleEvent)
            {
                base.gameObject.SetActive(DHNetworkManager.Singleton.ClientData.isHeroSaleEvent);
            }
            else
            {
                base.gameObject.SetActive(false);
            }
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.openEvent:
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.SoulSaleEvent_20:
            // The four soul sale tiers, the background and the soul tab image below each copy
            // their own flag in the same way.
            if(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_20)
            {
                base.gameObject.SetActive(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_20);
            }
            else
            {
                base.gameObject.SetActive(false);
            }
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.SoulSaleEvent_30:
            if(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_30)
            {
                base.gameObject.SetActive(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_30);
            }
            else
            {
                base.gameObject.SetActive(false);
            }
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.SoulSaleEvent_50:
            if(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_50)
            {
                base.gameObject.SetActive(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_50);
            }
            else
            {
                base.gameObject.SetActive(false);
            }
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.SoulSaleEvent_100:
            if(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_100)
            {
                base.gameObject.SetActive(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_100);
            }
            else
            {
                base.gameObject.SetActive(false);
            }
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.SaleEventBackGround:
            if(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_Bga)
            {
                base.gameObject.SetActive(DHNetworkManager.Singleton.ClientData.isSoulSaleEvent_Bga);
            }
            else
            {
                base.gameObject.SetActive(false);
            }
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.SoulTabEventImage:
            if(DHNetworkManager.Singleton.ClientData.isSoulTabEvent)
            {
                base.gameObject.SetActive(DHNetworkManager.Singleton.ClientData.isSoulTabEvent);
            }
            else
            {
                base.gameObject.SetActive(false);
            }
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.heroEvent:
            // A nonzero SelectHeroSkinItem means a skin is chosen, so the Costume entry is priced.
            // Zero falls back to the hero itself.
            if(DHMyInfoManager.Singleton.SelectHeroSkinItem == 0u)
            {
                this.selectItemData = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, DHMyInfoManager.Singleton.SelectHeroItem);
            }
            else
            {
                if(DHMyInfoManager.Singleton.SelectHeroSkinItem != 0u)
                {
                    this.selectItemData = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Costume, DHMyInfoManager.Singleton.SelectHeroSkinItem);
                }
            }
            // With no shop entry for the selection, the panel and labels keep whatever state they
            // had last frame.
            if(this.selectItemData == null)
            {
                break;
            }
            // In particular-sale mode the item's own promotion flags decide which currency is
            // discounted. Otherwise the global hero sale flags below decide.
            if(DHNetworkManager.Singleton.ClientData.isHeroParticularSale || DHNetworkManager.Singleton.ClientData.isSkinParticularSale)
            {
                this.isPromotion = this.selectItemData.getPromotion;
                if(this.isPromotion)
                {
                    // Gold, soul and all-currency promotions are tested in that order, and only
                    // the first true one is applied. For example, an item with both
                    // getGoldPromotion and getSoulPromotion gets only its gold price updated.
                    if(this.selectItemData.getGoldPromotion)
                    {
                        this.cost_promotion = (uint)this.selectItemData.EventGoldValue;
                        // This component sits on both the gold and the gem price object, and the
                        // name prefix tells which one this is. The object whose currency is not
                        // discounted hides its panel.
                        if(base.transform.name.Substring(0, 4) == "Gold")
                        {
                            this.panelEvent.gameObject.SetActive(true);
                            this.panelEvent.FindChild("BonusTypeImage").gameObject.SetActive(false);
                            this.panelEvent.FindChild("EventImage").gameObject.SetActive(true);
                            base.transform.FindChild("GoldPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString((decimal)this.cost_promotion);
                        }
                        else
                        {
                            this.panelEvent.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if(this.selectItemData.getSoulPromotion)
                        {
                            this.cost_promotion = (uint)this.selectItemData.EventGemValue;
                            if(base.transform.name.Substring(0, 3) == "Gem")
                            {
                                this.panelEvent.gameObject.SetActive(true);
                                this.panelEvent.FindChild("BonusTypeImage").gameObject.SetActive(false);
                                this.panelEvent.FindChild("EventImage").gameObject.SetActive(true);
                                base.transform.FindChild("GemPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString((decimal)this.cost_promotion);
                            }
                            else
                            {
                                this.panelEvent.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            // An all-currency promotion updates both prices. Each object shows its
                            // panel only when its prefix matches, and unlike the single-currency
                            // branches, neither object hides it here.
                            if(this.selectItemData.getAllPromotion)
                            {
                                this.cost_promotion = (uint)this.selectItemData.EventGemValue;
                                if(base.transform.name.Substring(0, 3) == "Gem")
                                {
                                    this.panelEvent.gameObject.SetActive(true);
                                    this.panelEvent.FindChild("BonusTypeImage").gameObject.SetActive(false);
                                    this.panelEvent.FindChild("EventImage").gameObject.SetActive(true);
                                    base.transform.FindChild("GemPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString((decimal)this.cost_promotion);
                                }
                                // cost_promotion is reused: after the gem label is written, it is
                                // overwritten with the gold value for the second check.
                                this.cost_promotion = (uint)this.selectItemData.EventGoldValue;
                                if(base.transform.name.Substring(0, 4) == "Gold")
                                {
                                    this.panelEvent.gameObject.SetActive(true);
                                    this.panelEvent.FindChild("BonusTypeImage").gameObject.SetActive(false);
                                    this.panelEvent.FindChild("EventImage").gameObject.SetActive(true);
                                    base.transform.FindChild("GoldPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString((decimal)this.cost_promotion);
                                }
                            }
                        }
                    }
                    // An event bonus wins over the discount look. After any price update,
                    // BonusTypeImage replaces EventImage and the panel is forced visible on both
                    // price objects.
                    if(this.selectItemData.getEventPromotion || this.selectItemData.getEvnetSkinPromotion)
                    {
                        this.panelEvent.gameObject.SetActive(true);
                        this.panelEvent.FindChild("BonusTypeImage").gameObject.SetActive(true);
                        this.panelEvent.FindChild("EventImage").gameObject.SetActive(false);
                    }
                }
                else
                {
                    // If the item has no promotion of its own while a particular sale runs, the
                    // panel is hidden.
                    this.panelEvent.gameObject.SetActive(false);
                }
            }
            else
            {
                // In a global hero sale, BonusTypeImage is hidden first. Up to three checks can
                // then each show or hide the panel, and a later check overrides an earlier one
                // within the same frame.
                if(DHNetworkManager.Singleton.ClientData.isHeroSaleEvent)
                {
                    this.panelEvent.FindChild("BonusTypeImage").gameObject.SetActive(false);
                    // HeroAllSaleEvent shows discounted prices on both the gold and the gem
                    // object, read straight from EventGoldValue and EventGemValue.
                    if(DHNetworkManager.Singleton.ClientData.HeroAllSaleEvent)
                    {
                        if(base.transform.name.Substring(0, 4) == "Gold")
                        {
                            this.panelEvent.gameObject.SetActive(true);
                            base.transform.FindChild("GoldPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString((decimal)this.selectItemData.EventGoldValue);
                        }
                        if(base.transform.name.Substring(0, 3) == "Gem")
                        {
                            this.panelEvent.gameObject.SetActive(true);
                            base.transform.FindChild("GemPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString((decimal)this.selectItemData.EventGemValue);
                        }
                    }
                    // A soul sale counts only when the item itself has a soul promotion. On the
                    // gold object it hides the panel, undoing a show made by the all-sale check
                    // above.
                    if(DHNetworkManager.Singleton.ClientData.HeroSoulSaleEvent && this.selectItemData.getSoulPromotion)
                    {
                        this.cost_promotion = this.selectItemData.getCostSoulPromotion;
                        if(base.transform.name.Substring(0, 3) == "Gem")
                        {
                            this.panelEvent.gameObject.SetActive(true);
                            base.transform.FindChild("GemPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString((decimal)this.selectItemData.EventGemValue);
                        }
                        else
                        {
                            this.panelEvent.gameObject.SetActive(false);
                        }
                    }
                    // The gold sale mirrors the soul case. The gem object hides its panel only
                    // when no soul sale applies to this item, so a gem discount shown just above
                    // stays visible.
                    if(DHNetworkManager.Singleton.ClientData.HeroGoldSaleEvent && this.selectItemData.getGoldPromotion)
                    {
                        this.cost_promotion = this.selectItemData.getCostGoldPromotion;
                        if(base.transform.name.Substring(0, 4) == "Gold")
                        {
                            this.panelEvent.gameObject.SetActive(true);
                            base.transform.FindChild("GoldPrice").GetComponent<NGUILabel>().text = DHUtility.BuildDemicalString((decimal)this.selectItemData.EventGoldValue);
                        }
                        else if(false == (DHNetworkManager.Singleton.ClientData.HeroSoulSaleEvent && this.selectItemData.getSoulPromotion))
                        {
                            this.panelEvent.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    // With neither kind of sale running, the panel is hidden.
                    this.panelEvent.gameObject.SetActive(false);
                }
            }
            break;
        case DHNonAction_MainMenu_Event_OnOff.type.gemDiscountEvent:
            // The object is visible exactly when the promotion table reports a nonzero sale value
            // for gem items, keyed by KIND_OF_ITEM.GEM cast to int.
            base.gameObject.SetActive(DHNetworkManager.Singleton.ClientData.promotion.GetSale((int)DHItemManager.KIND_OF_ITEM.GEM) != 0u);
            break;
        // openEvent and SkinSaleEvent leave the object as it was authored.
        case DHNonAction_MainMenu_Event_OnOff.type.SkinSaleEvent:
            break;
        default:
            break;
        }
    }
}
