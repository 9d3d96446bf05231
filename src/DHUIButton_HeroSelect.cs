/*
 * When its toggle turns on, copies heroType into the linked DHUIButton_HeroChange, refreshes the
 * skin picker if it is showing, and then fires that button's OnClick. Turning the toggle off does
 * nothing.
 */
using UnityEngine;
public class DHUIButton_HeroSelect : MonoBehaviour
{
    public byte heroType;
    public DHUIButton_HeroChange heroChange;
    public DHPvPRoom_SelectSkin SelectSkin;
    public void OnActivate(bool ischecked)
    {
        if(ischecked)
        {
            this.heroChange.heroType = this.heroType;
            if(this.SelectSkin != null && this.SelectSkin.gameObject.activeSelf)
            {
                this.SelectSkin.RoomMenuSelect_RoomMenu_Skin(this.heroType);
            }
            // Called last so that HeroChange sees the heroType set above.
            this.heroChange.OnClick();
        }
    }
}
