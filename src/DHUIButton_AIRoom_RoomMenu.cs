/*
 * Sends the menu choice set in the inspector to the main menu scene's AIRoomMenuSelect; the
 * current scene has to be a DHScene_MainMenu.
 */
using UnityEngine;
public class DHUIButton_AIRoom_RoomMenu : MonoBehaviour
{
    public DHUIEvent_MainMenu_1_Main_AIRoom.RoomMenu selectMenu;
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
        scene.AIRoomMenuSelect(this.selectMenu);
    }
}
