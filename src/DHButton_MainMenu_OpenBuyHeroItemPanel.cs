/*
 * Button that asks the main-menu scene to open the hero-item purchase panel, passing buyGold;
 * outside the main-menu scene it does nothing.
 */
using UnityEngine;

/// <summary>
/// 메인메뉴 스킨샵에서 선택한 영웅스킨을 구매하기위한 버튼.
/// </summary>
public class DHButton_MainMenu_OpenBuyHeroItemPanel : MonoBehaviour
{
    public Transform Skin_Manager;
    /// <summary>
    /// Passed unchanged to BuyHeroItemPanel.
    /// </summary>
    public bool buyGold = true;

    public void Awake()
    {
    }

    public void Start()
    {
    }

    public void Update()
    {
    }

    public void OnClick()
    {
        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;

        if (null == scene)
        {
            return;
        }
        else if (Skin_Manager.GetComponent<DHSkin_Manager>().CurrSelectSkin())
        {
            // CurrSelectSkin runs first; the panel opens with buyGold whatever it returns.
            scene.BuyHeroItemPanel(buyGold);
        }
        else
        {
            scene.BuyHeroItemPanel(buyGold);
        }
    }
}
