/*
 * Shows a surrender vote as a row of sprites, one per voter, colored white for no vote, green for
 * accept and red for deny. Two buttons send the local player's choice through DHSlaveTurnClient
 * and then hide themselves. The live instance is exposed through a static singleton that is set in
 * Awake and cleared in OnDestroy. Awake resets the panel to four undecided marks with the buttons
 * showing, and Start hides the panel.
 */
using UnityEngine;

public class DHUIPanel_RetireVote : MonoBehaviour 
{
    public enum Vote : int
    {
        NoComment,
        Accept,
        Denied,
    }

    /// <summary>
    /// This stays null before Awake and after destruction, so callers must check it.
    /// </summary>
    public static DHUIPanel_RetireVote singleton = null;

    public NGUISprite[] spriteList;
    public Transform[] buttons;

    private int currentIndex;

    private void Awake()
    {
        Init();

        singleton = this;
    }
    void Start()
    {
        HideRetireVote();
    }

    private void OnDestroy()
    {
        singleton = null;    
    }

	public void Init()
    {
        // The array has four fixed entries, and SetVoteStatus colors spriteList by position, so
        // spriteList needs at least four sprites.
        DHUIPanel_RetireVote.Vote[] VoteArr = new DHUIPanel_RetireVote.Vote[4];
        VoteArr[0] = Vote.NoComment;
        VoteArr[1] = Vote.NoComment;
        VoteArr[2] = Vote.NoComment;
        VoteArr[3] = Vote.NoComment;

        SetVoteStatus(VoteArr);
        SetButtonVisual(true);
    }

    /// <summary>
    /// Shows the first Count sprites in white and deactivates the rest, then rewinds currentIndex
    /// so AddVote starts from the first mark. For example, Count 3 with five sprites shows sprites
    /// 0 to 2.
    /// </summary>
    public void SetVoterCount(int Count)
    {
        int i = 0;
        foreach (NGUISprite SP in spriteList)
        {
            if (i < Count)
            {
                SP.gameObject.SetActive(true);
                SP.color = new Color(1, 1, 1);
            }
            else
            {
                SP.gameObject.SetActive(false);
            }

            ++i;
        }

        currentIndex = 0;
    }

    /// <summary>
    /// Colors the next mark in order, whoever cast the vote. currentIndex advances with no bound,
    /// so after SetVoterCount this must be called at most once per sprite.
    /// </summary>
    public void AddVote(bool Value)
    {
        NGUISprite SP = spriteList[currentIndex];

        if (Value)
        {
            SP.color = new Color(0.0f, 1.0f, 0.0f);
        }
        else
        {
            SP.color = new Color(1.0f, 0.0f, 0.0f);
        }

        ++currentIndex;
    }

    public void ShowRetireVote()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        else
        {
        }
    }

    public void HideRetireVote()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    public void SetButtonVisual(bool Value)
    {
        foreach (Transform go in buttons)
        {
            go.gameObject.SetActive(Value);
        }
    }

    /// <summary>
    /// Recolors the marks by position only; it changes neither which sprites are active nor
    /// currentIndex.
    /// </summary>
    public void SetVoteStatus(DHUIPanel_RetireVote.Vote[] VoteValues)
    {
        int index = 0;

        foreach (Vote VT in VoteValues)
        {
            NGUISprite SP = spriteList[index];

            switch (VT)
            {
                case Vote.NoComment:
                    {
                        SP.color = new Color(1, 1, 1);
                    }
                    break;

                case Vote.Accept:
                    {
                        SP.color = new Color(0, 1, 0);
                    }
                    break;

                case Vote.Denied:
                    {
                        SP.color = new Color(1, 0, 0);
                    }
                    break;
            }

            ++index;
        }
    }

    /// <summary>
    /// The buttons are hidden before the vote is sent, which limits the local player to one choice
    /// until SetButtonVisual(true) or Init shows them again.
    /// </summary>
    public void OnAccept(GameObject GO)
    {
        SetButtonVisual(false);
        DHSlaveTurnClient.Singleton.SendSurrenderMessage(DHSlaveTurnClient.Vote.Accept);
    }

    public void OnDeny(GameObject GO)
    {
        SetButtonVisual(false);
        DHSlaveTurnClient.Singleton.SendSurrenderMessage(DHSlaveTurnClient.Vote.Denied);
    }
}
