using UnityEngine;

public class DHUILabel_PlayMessage : MonoBehaviour
{
    #region PUBLIC_ATTRIBUTE

    public enum NoticeType
    {
        SystemNotice,
        WarningAtCheated,
        PlayNotice,
    }

    /// <summary>
    /// Frame timer for the current message: 0 means idle, and Update advances it while it lies
    /// strictly between 0 and displayTime.
    /// </summary>
    public float timeValue;

    public NGUILabel Sprite_Label;
    public NGUILabel Notice_Label;

    public GameObject playMessagePanel;
    public Transform playMessageNoticePanel;

    public float displayTime = 0.0f;

    #endregion

    #region PRIVATE_ATTRIBUTE

    /// <summary>
    /// Set after the first Update runs Initialize, so Sprite_Label stays unassigned until that
    /// frame.
    /// </summary>
    private bool Initialized = false;

    #endregion


    #region UNITY

    public void Awake()
    {
        
    }

    public void Start()
    {
    }

    public void Initialize()
    {
        playMessagePanel = transform.FindChild("NGUIPanel_Information").gameObject;
        Sprite_Label = playMessagePanel.transform.FindChild("Sprite_Label").GetComponent<NGUILabel>();
        Sprite_Label.text = string.Empty;
    }

    public void Update()
    {

        // Lazy setup on the first frame finds the information panel and its label, then clears any
        // text left in it.
        if (Initialized != true)
        {
            Initialize();
            Initialized = true;
        }


        // A message started at 0.01 with displayTime 3 is advanced by deltaTime each frame until
        // it reaches 3. The next frame then takes the else branch, which resets the timer and
        // blanks the label. If displayTime is 0.01 or less, the text clears on the very next
        // frame.
        if (timeValue > 0.0f &&
          timeValue < displayTime)
        {
            timeValue += Time.deltaTime;
        }
        else
        {

            timeValue = 0f;

            Sprite_Label.text = string.Empty;
        }
    }

    #endregion

    #region FUNCTIONS


    /// <summary>
    /// 기본 출력 메시지 호출
    /// 스트링 테이블에서 가져온다.
    /// </summary>
    public void PlayMessage(int Code, params object[] Parameters)
    {
        DHResInfoTable_GUIPlayMessage messageTable = DHResourceInfoManager.Singleton.infoTable_GUIPlayMessage;

        // Looks up the entry by Code in the message table, which also supplies the display time,
        // text and sound.
        DHResInfo_GUIPlayMessage message = messageTable.contResourceInfo[Code];

        // Passes PlayNotice, which no switch case handles, so the label keeps whatever colour an
        // earlier notice set.
        PlayMessageText(NoticeType.PlayNotice, message.displayTime, message.content, Parameters);

        PlayMessageSound(message);
      
    }

    
    /// <summary>
    /// 메시지 출력
    /// </summary>
    public void PlayMessageText(NoticeType Type, float DisplayTime, string Text, params object[] Parameters)
    {

        string playText = string.Empty;

        switch (Type)
        {

            case NoticeType.SystemNotice:
                Sprite_Label.color = Color.green;
                
                playText = string.Format(Text, Parameters);
                break;

            case NoticeType.WarningAtCheated:
                Sprite_Label.color = Color.red;

                playText = string.Format(Text, Parameters);

                break;
        }

        // Formats again after the switch, so every type, PlayNotice included, ends up with the
        // formatted text.
        playText = string.Format(Text, Parameters);

        displayTime = DisplayTime;
        // A small positive value puts the timer inside the range Update advances, starting the
        // countdown.
        timeValue = 0.01f;
        Sprite_Label.text = playText;

    }

    /// <summary>
    /// 메시지 사운드 출력
    /// </summary>
    public void PlayMessageSound(DHResInfo_GUIPlayMessage MessageInfo)
    {

        if (null == MessageInfo)
        {
            return;
        }

        // Entries with no sound type return before either table lookup.
        if (DHResources.SoundType.Sound_Type_None == MessageInfo.soundType)
        {
            return;
        }

        DHResInfoTable_Sound soundTable = DHResourceInfoManager.Singleton.infoTable_Sound;

        DHResInfo_Sound info = soundTable.contResourceInfo[MessageInfo.soundType];

        // The sound is fetched by the type stored in the sound table entry; a null wrapper is
        // skipped, so no sound plays.
        DHSoundWrapper soundWrapper = DHSoundContainer.singleton.GetSound(info.type);

        //PlaySound
        if(null != soundWrapper)
        {
            soundWrapper.StartSound(1.0f);
        }
    }


    public void SetTextOnScreen(string TextData)
    {
        if (null == Sprite_Label)
        {
            return;
        }

        // Keeps the existing displayTime, so the text lasts as long as the previous message's
        // duration.
        Sprite_Label.text = TextData;
        timeValue = 0.01f;
    }

    public void SetTextOnScreen(string TextData, float TimeValue)
    {
        // Stored before the null check, so the duration is kept even when the label is not yet
        // found.
        displayTime = TimeValue;

        if (null == Sprite_Label)
        {
            return;
        }

        Sprite_Label.text = TextData;
        timeValue = 0.01f;
    }

    public void SetNoticeScreen(string TextData)
    {
        // The notice panel and its label are found and cleared on the first call only.
        if (null == playMessageNoticePanel)
        {
            playMessageNoticePanel = transform.FindChild("NGUIPanel_Notice").transform;
            Notice_Label = playMessageNoticePanel.transform.FindChild("NGUILabel").GetComponent<NGUILabel>();
            Notice_Label.text = string.Empty;
        }

        // Non-empty text is shown unless the game is in RejoinStart. In that state the call
        // changes nothing. The notice has no timer, so only an empty string hides it again.
        if(DHGlobalData.Singleton.gameState != DHGlobalData.GameState.RejoinStart &&
            TextData != string.Empty)
        {
            Notice_Label.text = TextData;
            playMessageNoticePanel.gameObject.SetActive(true);
        }
        else if(playMessageNoticePanel.gameObject.activeSelf == true && TextData == string.Empty)
        {
            Notice_Label.text = TextData;
            playMessageNoticePanel.gameObject.SetActive(false);
        }
    }
     
    #endregion


}
