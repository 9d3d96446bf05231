/*
 * Main-menu button with two roles chosen by openType: OpenMessage_Friend asks the main-menu scene
 * to open or close the friend view according to isOpen, and OpenSound_Option switches between the
 * Info, Sound and Option sibling panels by tabType. Choosing the Info tab also resets the nickname
 * editor through nickInit. Inviled does nothing on click.
 */
using UnityEngine;

public class DHButton_MainMenu_OpenMessage_Friend : MonoBehaviour 
{
    public enum OpenType
    {
        Inviled = -1,

        OpenMessage_Friend,
        OpenSound_Option,
    }

    public bool isOpen = false;
    /// <summary>
    /// 0 shows Info, 1 Sound and 2 Option; any other value, including the default -1, changes
    /// nothing.
    /// </summary>
    public int tabType = -1;
    public OpenType openType = OpenType.Inviled;

    public void Awake() 
	{

	}

	public void Start () 
	{
	
	}

	public void Update () 
	{
	
	}

	public void OnClick()
	{
        if (openType == OpenType.OpenMessage_Friend)
        {
            DHScene_MainMenu scene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
            if (null == scene)
            {
                return;
            }
            else
            {
                scene.OpenFriend(isOpen);
            }
        }
        else if(openType == OpenType.OpenSound_Option)
        {
            switch(tabType)
            {
                case 0:
                    // The three panels are siblings of this button; each case leaves exactly one
                    // of them active.
                    transform.parent.FindChild("Info").gameObject.SetActive(true);
                    transform.parent.FindChild("Sound").gameObject.SetActive(false);
                    transform.parent.FindChild("Option").gameObject.SetActive(false);

                    nickInit();
                    break;
                case 1:
                    transform.parent.FindChild("Info").gameObject.SetActive(false);
                    transform.parent.FindChild("Sound").gameObject.SetActive(true);
                    transform.parent.FindChild("Option").gameObject.SetActive(false);
                    break;
                case 2:
                    transform.parent.FindChild("Info").gameObject.SetActive(false);
                    transform.parent.FindChild("Sound").gameObject.SetActive(false);
                    transform.parent.FindChild("Option").gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

        }
	}

    /// <summary>
    /// Locks the nickname field by disabling its collider and hiding its background, clears the
    /// confirm button's change flag, and writes the stored nickname over any unconfirmed edit.
    /// </summary>
    public void nickInit()
    {
        Transform input_t = transform.parent.FindChild("Info").FindChild("Input");
        input_t.GetComponent<BoxCollider>().enabled = false;
        input_t.FindChild("LabelBackground").gameObject.SetActive(false);

        transform.parent.FindChild("Info").FindChild("NickConfirm").GetComponent<DHButton_MainMenu_Option>().nickChangeFlag = false;
        transform.parent.FindChild("Info").FindChild("Input").FindChild("Nickname").GetComponent<NGUILabel>().text = DHNetworkManager.Singleton.ClientData.UserData.Nickname;

    }
}
