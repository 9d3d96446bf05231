using UnityEngine;

public class DHButton_TargetClosePanel : MonoBehaviour
{
    public Transform TargetPanel;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Only ever hides the panel and never re-shows it; TargetPanel must be assigned.
    /// </summary>
    void OnClick()
    {
        if (TargetPanel.gameObject.activeSelf != false)
        {
            TargetPanel.gameObject.SetActive(false);
        }
    }
}
