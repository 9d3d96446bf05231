/*
 * Passes this button's gemType to the main menu scene's BuyGemShopItem on click. Update switches
 * the component off after its first frame.
 */
using UnityEngine;
public class DHUIButton_BuyGemItem : MonoBehaviour
{
    public DHUIEvent_MainMenu_1_Main_CashShop.GemType gemType = DHUIEvent_MainMenu_1_Main_CashShop.GemType.Inviled;
    public void Awake()
    {
    }
    public void Start()
    {
    }
    public void Update()
    {
        base.enabled = false;
    }
    public void OnClick()
    {
        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
        scene.BuyGemShopItem(this.gemType);
    }
}
