/*
 * KT store variant for Android. RequestPurchaseProduct filters codes to High 7 and Middle 2,
 * stores the product ID for Low in the shared purchase info, then starts the purchase through
 * DHAndroidManager.
 */
using UnityEngine;

public class DHInAppPurchaseEvent_KT : DHInAppPurchaseEvent
{
    /// <summary>
    /// Slot 0 is empty so that ProductCode.Low indexes the array directly: Low 2 gives "0002", and
    /// a Low outside 0 to 6 throws IndexOutOfRangeException.
    /// </summary>
    public string[] PRODUCT_ID = new string[] {string.Empty, "0001","0002", "0003", "0004", "0005", "0006"};

    public DHInAppPurchaseEvent_KT(DHScene_MainMenu MainMenuScene)
    {
        marketType = Market.KT;
        ownerScene = MainMenuScene;

    }

    DHInAppPurchaseEvent_KT()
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


        DHAndroidManager.Singleton.Purchase();
    }

}
