/*
 * Google Play variant that turns a shop item code into a store product ID. On Android,
 * RequestPurchaseProduct accepts only codes with High 7 and Middle 2 and maps Low 1 to 6 onto the
 * gem product IDs. It writes the ID into the shared DHMyInfoManager purchase info, then calls the
 * web server's ItemBuyGenKey. Initialize and Release do no work.
 */
using UnityEngine;

public class DHInAppPurchaseEvent_Google : DHInAppPurchaseEvent
{
    public const string PRODUCTID_SOUL_100 = "100gem"; // 상품 ID
    public const string PRODUCTID_SOUL_550 = "550gem"; // 상품 ID
    public const string PRODUCTID_SOUL_1200 = "1200gem"; // 상품 ID
    public const string PRODUCTID_SOUL_3900 = "3900gem"; // 상품 ID
    public const string PRODUCTID_SOUL_7000 = "7000gem"; // 상품 ID
    public const string PRODUCTID_SOUL_15000 = "15000gem"; // 상품 ID

    public DHInAppPurchaseEvent_Google(DHScene_MainMenu MainMenuScene)
    {
        marketType = Market.Google;
        ownerScene = MainMenuScene;

    }

    DHInAppPurchaseEvent_Google()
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

        // Low 3 selects "1200gem"; a Low outside 1 to 6 matches no case, so this empty starting
        // value is what gets stored.
        string priductID = string.Empty;
        switch (ProductCode.Low)
        {
            case 1: priductID = PRODUCTID_SOUL_100; break;
            case 2: priductID = PRODUCTID_SOUL_550; break;
            case 3: priductID = PRODUCTID_SOUL_1200; break;
            case 4: priductID = PRODUCTID_SOUL_3900; break;
            case 5: priductID = PRODUCTID_SOUL_7000; break;
            case 6: priductID = PRODUCTID_SOUL_15000; break;
        }

        // The ID is passed through the shared purchaseInfo rather than as an argument, so it has
        // to be set before ItemBuyGenKey runs.
        DHMyInfoManager.Singleton.purchaseInfo.pid = priductID;
        DHNetworkManager.Singleton.webServer.ItemBuyGenKey();
    }

}
