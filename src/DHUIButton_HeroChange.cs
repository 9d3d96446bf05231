/*
 * Applies a hero choice to whichever room the player is in. With no network room it goes to the AI
 * room menu; otherwise it goes to the PvP room menu. A heroType of 0 counts as no choice and is
 * ignored.
 */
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
                DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
                scene.AIRoomMenuSelect(this.selectMenu, (int)this.heroType);
            }
        }
        else
        {
            if((int)this.heroType > 0)
            {
                DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
                // selectMenu is typed with the AI room's RoomMenu enum and cast to the PvP one, so
                // only its numeric value carries over.
                scene.RoomMenuSelect((DHUIEvent_MainMenu_1_Main_PvPRoom.RoomMenu)this.selectMenu, (int)this.heroType);
            }
        }
    }
}
