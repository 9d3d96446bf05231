/*
 * Shows a help message while the button is held. A press looks up a GUIMainMessage text by lowCode
 * and shows both the label panel and the sibling Boost_explain object; releasing hides both. Awake
 * clears and hides the label, and Start finds and hides Boost_explain under this object's parent.
 */
using UnityEngine;
public class DHUIButton_ScrollAccount : MonoBehaviour
{
    public Transform skillAccountPanel;
    public int lowCode;
    private NGUILabel skillAccountLabel;
    private Transform Boost_Explain;
    private float OnPress_Time;
    public void Start()
    {
        this.Boost_Explain = base.transform.parent.FindChild("Boost_explain");
        this.Boost_Explain.gameObject.SetActive(false);
    }
    public void Awake()
    {
        if(this.skillAccountLabel == null)
        {
            this.skillAccountLabel = this.skillAccountPanel.GetComponent<NGUILabel>();
        }
        this.skillAccountLabel.text = string.Empty;
        this.skillAccountPanel.gameObject.SetActive(false);
    }
    public void OnPress(bool isPress)
    {
        // Without a panel, the press is ignored completely, Boost_explain included.
        if(this.skillAccountPanel == null)
        {
            return;
        }
        if(!isPress)
        {
            this.Boost_Explain.gameObject.SetActive(false);
            this.skillAccountPanel.gameObject.SetActive(false);
            return;
        }
        DHResInfoTable_GUIMainMessage infoTable_GUIMainMessage = DHResourceInfoManager.Singleton.infoTable_GUIMainMessage;
        // The table key combines the GUIPanel asset type, a fixed middle value of 4 and lowCode as
        // the low part, so each button's lowCode selects its own message.
        DHResInfo_GUIMainMessage resInfo_GUIMainMessage = infoTable_GUIMainMessage.contResourceInfo[(int)DHUniqueCodeInfo.MakeUniqueCode((int)eAssetType.GUIPanel, 4, (ushort)this.lowCode)];
        this.skillAccountLabel.text = resInfo_GUIMainMessage.Message;
        this.skillAccountPanel.gameObject.SetActive(true);
        this.Boost_Explain.gameObject.SetActive(true);
    }
}
