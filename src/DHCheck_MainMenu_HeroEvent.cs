/*
 * Shows shop badges on the main-menu hero panels and keeps them in sync with shop data. Start
 * finds ten child panels and caches each panel's event, sale, skin-event, skin-sale, new and hot
 * badge objects. Every frame, Update reads the item code stored on each panel's
 * DHCheck_MainMenu_HeroSelect component. It uses that code to look up the matching hero and skin
 * entries in DHMyInfoManager's item manager, then switches each badge on or off from those
 * entries' flags and Count.
 */
using UnityEngine;

public class DHCheck_MainMenu_HeroEvent : MonoBehaviour
{

    float count = 0f;
    uint HeroUniqueCode = 0;
    uint SkinUniqueCode = 0;
    float alpha = 0f;
    byte Code;//HeroIndex
    DHItemData HeroItem;
    DHItemData SkinItem;



    float Speed = 5f;
	// Use this for initialization
    Transform[] HeroPanel;
    Transform[] EventBga;
    Transform[] SaleBga;
    Transform[] SkinEventBga;
    Transform[] SkinSaleBga;
    Transform[] NewEventImage;
    Transform[] HotEventImage;

	void Start ()
    {
        // Each array holds one entry per hero panel, and index i always refers to the same panel
        // across all seven arrays.
        HeroPanel = new Transform[10];
        EventBga = new Transform[10];
        SaleBga = new Transform[10];
        SkinEventBga = new Transform[10];
        SkinSaleBga = new Transform[10];
        NewEventImage = new Transform[10];
        HotEventImage = new Transform[10];
        for (int i = 0; i < 10; i++)
        {
            // Only i = 9 takes this branch, giving "Hero_10"; indices 0 to 8 get a leading zero,
            // "Hero_01" to "Hero_09".
            if (i >= 9)
            {
                HeroPanel[i] = this.transform.FindChild("Hero_" + (i + 1).ToString());
            }
            else
            {
                HeroPanel[i] = this.transform.FindChild("Hero_0" + (i + 1).ToString());
            }
            // Each panel needs all six named children, because Update dereferences every one of
            // them without a null check.
            EventBga[i] = HeroPanel[i].FindChild("HeroEventBga");
            SaleBga[i] = HeroPanel[i].FindChild("HeroSaleBga");
            SkinEventBga[i] = HeroPanel[i].FindChild("SkinEventBga");
            SkinSaleBga[i] = HeroPanel[i].FindChild("SkinSaleBga");
            NewEventImage[i] = HeroPanel[i].FindChild("NewImage");
            HotEventImage[i] = HeroPanel[i].FindChild("HotImage");
        }
	}
	
	// Update is called once per frame
    
	void Update ()
    {
        for(int i = 0; i < 10; i++)
        {
            // The item code is read again every frame, so a panel whose item changes is picked up
            // without running Start again.
            Code = HeroPanel[i].GetComponent<DHCheck_MainMenu_HeroSelect>().item;
            HeroUniqueCode = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.HERO, Code, 0);
            HeroItem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, HeroUniqueCode);
            if (HeroItem != null)
            {
                if (HeroItem.getPromotion)
                {
                    // Promotion badges are turned on only while Count is below 1; for example,
                    // Count 0 with SaleEvent true turns SaleBga on, while any Count of 1 or more
                    // hides both badges.
                    if (HeroItem.Count < 1)
                    {
                        if (HeroItem.BonusEvent)
                        {
                            EventBga[i].gameObject.SetActive(true);
                        }
                        if (HeroItem.SaleEvent)
                        {

                            SaleBga[i].gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        EventBga[i].gameObject.SetActive(false);
                        SaleBga[i].gameObject.SetActive(false);
                    }
                }
                // Hot and New badges follow their flags both ways, whatever the promotion state or
                // Count.
                if (HeroItem.HotItem)
                {
                    HotEventImage[i].gameObject.SetActive(true);
                }
                else
                {
                    HotEventImage[i].gameObject.SetActive(false);
                }
                if (HeroItem.NewItem)
                {
                    NewEventImage[i].gameObject.SetActive(true);
                }
                else
                {
                    NewEventImage[i].gameObject.SetActive(false);
                }


                //---SKIN---
                SkinUniqueCode = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.SKIN, Code, 2);
                // The skin lookup uses the Costume shop mode and the same hero Code, and it runs
                // only when the hero entry exists.
                SkinItem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Costume, SkinUniqueCode);
                if (SkinItem != null)
                {
                    if (SkinItem.Count < 1)
                    {
                        if (SkinItem.BonusEvent)
                        {
                            SkinEventBga[i].gameObject.SetActive(true);

                        }
                        if (SkinItem.SaleEvent)
                        {

                            SkinSaleBga[i].gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        SkinEventBga[i].gameObject.SetActive(false);
                        SkinSaleBga[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // When there is no hero shop entry, only the skin badges are hidden; the hero
                // event, sale, hot and new badges keep whatever state they had last.
                SkinEventBga[i].gameObject.SetActive(false);
                SkinSaleBga[i].gameObject.SetActive(false);
            }
        }
	}
}
