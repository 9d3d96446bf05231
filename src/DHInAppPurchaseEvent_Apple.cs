/*
 * Apple App Store variant of DHInAppPurchaseEvent. The public constructor records Market.Apple and
 * the owning main-menu scene. Initialize reports success on every platform, Release does nothing,
 * and RequestPurchaseProduct returns at once, so no purchase request leaves this class.
 */
using UnityEngine;

public class DHInAppPurchaseEvent_Apple : DHInAppPurchaseEvent
{
    /// <summary>
    /// These are the same product ID strings as the Google variant, and no code in this class reads
    /// them.
    /// </summary>
    public const string PRODUCTID_SOUL_100 = "100gem"; // 상품 ID
    public const string PRODUCTID_SOUL_550 = "550gem"; // 상품 ID
    public const string PRODUCTID_SOUL_1200 = "1200gem"; // 상품 ID
    public const string PRODUCTID_SOUL_3900 = "3900gem"; // 상품 ID
    public const string PRODUCTID_SOUL_7000 = "7000gem"; // 상품 ID
    public const string PRODUCTID_SOUL_15000 = "15000gem"; // 상품 ID

    public DHInAppPurchaseEvent_Apple(DHScene_MainMenu MainMenuScene)
    {
        marketType = Market.Apple;
        ownerScene = MainMenuScene;

    }

    DHInAppPurchaseEvent_Apple()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
            return;

    }

    public override bool Initialize()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
            return true;


        return true;
    }

    public override void Release()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
            return;


    }
    public override void RequestPurchaseProduct(DHUniqueCodeInfo ProductCode, int Count)
    {
        return;
    }

}
