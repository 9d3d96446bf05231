/*
 * Passes a click to the main menu scene's AIPlayerMenu with this button's slot number and menu
 * choice. Update switches the component off after its first frame.
 */
using UnityEngine;
public class DHUIButton_AIRoom_HeroMenu : MonoBehaviour
{
    public int playerSlotNumber;
    public DHUIEvent_MainMenu_1_Main_AIRoom.HeroMenu selectMenu;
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
        scene.AIPlayerMenu(this.playerSlotNumber, this.selectMenu);
    }
}
