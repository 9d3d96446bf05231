using UnityEngine;
public class DHUIButton_HeroChange : MonoBehaviour
{
    public DHUIEvent_MainMenu_1_Main_AIRoom.RoomMenu selectMenu;
    public byte heroType;
    public void OnClick()
    {
        if(DHNetworkManager.Singleton.currRoom == null)
        {
            if((int)this.heroType > 0)
            {
                DHScene_MainMenu dHScene_MainMenu = DHGameManager.Singleton.currScene as DHScene_MainMenu;
                dHScene_MainMenu.AIRoomMenuSelect(this.selectMenu, (int)this.heroType);
            }
        }
        else
        {
            if((int)this.heroType > 0)
            {
                DHScene_MainMenu dHScene_MainMenu2 = DHGameManager.Singleton.currScene as DHScene_MainMenu;
                dHScene_MainMenu2.RoomMenuSelect((DHUIEvent_MainMenu_1_Main_PvPRoom.RoomMenu)this.selectMenu, (int)this.heroType);
            }
        }
    }
}
