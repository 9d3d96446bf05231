/*
 * Watches a cover-flow carousel. Whenever the carousel reports a touch event, the centred skin
 * becomes the player's selected hero skin and is passed to the main menu scene. A unique code of 0
 * means the hero's default look: SkinEventImage under CoverFlow is hidden, the selection is
 * cleared, and CurrSelectSkin then returns false. Start must run first, since it caches the
 * controller and the scene.
 */
using UnityEngine;
public class DHSkin_Manager : MonoBehaviour
{
    public NGUISprite skinName;
    public Transform CoverFlow;
    private DHHeroSkin_Controller HeroSkin;
    private DHScene_MainMenu OwnerScene;
    private DHCoverFlow_Controller SkinManager;
    private bool HeroOrSkin;
    private Transform DragDoMain;
    private bool UpdateControl;
    private void Start()
    {
        this.SkinManager = this.CoverFlow.GetComponent<DHCoverFlow_Controller>();
        this.OwnerScene = (DHGameManager.Singleton.currScene as DHScene_MainMenu);
        this.DragDoMain = base.transform.FindChild("CoverFlow").FindChild("Drag_DoMain");
    }
    private void Update()
    {
        // Both the TouchEvent_OnOff flag and EventCheck() must be true. Because of short-circuit
        // evaluation, EventCheck runs only when the flag is already set.
        if(this.SkinManager.TouchEvent_OnOff && this.SkinManager.EventCheck())
        {
            this.HeroSkin = this.SkinManager.SelectSkinUniqueCode();
            if(this.HeroSkin.currentSkinUniqueCode != 0u)
            {
                DHMyInfoManager.Singleton.SelectHeroSkinItem = this.HeroSkin.currentSkinUniqueCode;
                this.OwnerScene.SelectSkinItem(DHMyInfoManager.Singleton.SelectHeroSkinItem);
                this.HeroOrSkin = true;
            }
            else
            {
                this.CoverFlow.FindChild("SkinEventImage").gameObject.SetActive(false);
                DHMyInfoManager.Singleton.SelectHeroSkinItem = 0u;
                this.OwnerScene.SelectSkinItem(0u);
                this.HeroOrSkin = false;
            }
        }
    }
    private bool Promotionjudgment()
    {
        return false;
    }
    public bool CurrSelectSkin()
    {
        return this.HeroOrSkin;
    }
}
