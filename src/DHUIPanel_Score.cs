/*
 * Keeps the score panel hidden from Start; Unity calls OnEnable before Start, so it runs once
 * before the panel is hidden. On each later enable during gameplay, it refreshes the shop's item
 * slot images. If ModalView is open, it also reinitializes the score window on the
 * DHGamePlay_UserState component attached to this same object.
 */
using UnityEngine;

public class DHUIPanel_Score : MonoBehaviour
{
    public Transform ModalView;
    public DHUIPanel_Score()
    {
    }

    public void Awake()
    {
    }
    public void Start()
    {
        //  시작시 감추어 둔다.
        transform.gameObject.SetActive(false);
    }

    public void Update()
    {
    }

    public void OnEnable()
    {
        DHScene_GamePlay GP = DHGameManager.Singleton.currScene as DHScene_GamePlay;
        if (GP == null)
        {
            return;
        }

        if (GP.uiShopEvent == null)
        {
            return;
        }

        GP.uiShopEvent.UpdateItemSlotImage();

        if (ModalView.gameObject.activeSelf)
        {
            //	ScoreWindow 를 초기화 시킨다.
            transform.GetComponent<DHGamePlay_UserState>().InitScoreWindow();
        }
    }
}
