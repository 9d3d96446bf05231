/*
 * SKT store variant for Android that works like the KT one but also records a display name. For
 * valid codes (High 7, Middle 2), the Low part is looked up in two parallel arrays. Both results
 * go into the shared DHMyInfoManager purchase info, and DHAndroidManager then starts the purchase.
 */
using UnityEngine;

public class DHInAppPurchaseEvent_SKT : DHInAppPurchaseEvent
{
    public string[] PRODUCT_ID = new string[] { string.Empty, "0901245819", "0901246180", "0901246181", "0901246182", "0901246183", "0901246184" };

    /// <summary>
    /// This array is kept index-aligned with PRODUCT_ID, with slot 0 empty, so the same Low picks a
    /// matching ID and name: Low 4 gives "0901246182" and its name.
    /// </summary>
    public string[] PRODUCT_NAME = new string[] { string.Empty, "영혼석 10개", "영혼석 55개", "영혼석 120개", "영혼석 390개", "영혼석 700개", "영혼석 1500개" };

    public DHInAppPurchaseEvent_SKT(DHScene_MainMenu MainMenuScene)
    {
        marketType = Market.SKT;
        ownerScene = MainMenuScene;

    }

    DHInAppPurchaseEvent_SKT()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

    }

    public override bool Initialize()
    {
        if (Application.platform != RuntimePlatform.Android)
            return true;


        return true;
    }

    public override void Release()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;


    }
    public override void RequestPurchaseProduct(DHUniqueCodeInfo ProductCode, int Count)
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        if (ProductCode.High != 7)
            return;

        if (ProductCode.Middle != 2)
            return;

        DHMyInfoManager.Singleton.purchaseInfo.pid = PRODUCT_ID[ProductCode.Low];
        DHMyInfoManager.Singleton.purchaseInfo.pname = PRODUCT_NAME[ProductCode.Low];

        DHAndroidManager.Singleton.Purchase();
    }

}
