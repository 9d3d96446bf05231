/*
 * Toggle handler that opens the main menu's game-start panel when activated; deactivation, or any
 * scene other than the main menu, does nothing.
 */
using UnityEngine;

public class DHButton_MainMenu_OpenGameStart : MonoBehaviour
{

    public void Awake ()
    {

    }

    public void Start ()
    {

    }

    public void Update ()
    {

    }
    
    public void OnActivate(bool active)
    {
        DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;

        if (null == scene)
        {
            return;
        }
        else if (active)
        {
            scene.OpenGameStartPanel(active);
        }
    }

}
