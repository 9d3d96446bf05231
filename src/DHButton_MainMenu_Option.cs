/*
 * Runs one button in the main-menu options box; the public type field picks what OnClick does,
 * from toggling sound, vibration or invites to opening the nickname, record-reset, equipment and
 * logout popups. Actions that cost gold (nickname change, single and PvP record reset) check the
 * player's gold first, show alertPopup's NoticeMessage label when it is short, and otherwise send
 * a web-server request. Nickname change takes two steps: OpenTextbox unlocks the Input field and
 * sets nickChangeFlag, and the next NicnameOption click checks the typed text and submits it.
 * NameRefresh, failNickChange, GoldRefresh, ResetLog and SetInfo redraw labels from client data,
 * and NameRefresh also relocks the input through nickInit.
 */
using UnityEngine;
using System; // String class.
using System.Text.RegularExpressions;


public class DHButton_MainMenu_Option : MonoBehaviour
{
	/// <summary>
	/// Invalid matches no case in OnClick, so a button left at this default does nothing when
	/// clicked.
	/// </summary>
	public DHButton_MainMenu_Option.OptionType type = DHButton_MainMenu_Option.OptionType.Invalid;

	public enum OptionType : int
	{
		Invalid = -1,
		BgmOption,		
		EffectOption,
		NicnameOption,
		SingleReset,
		PvpReset,
		EquipOpen,
		VibOption,
		InviteOption,
		LogOut,
	}

	DHScene_MainMenu OwnerScene;
	
	public Transform alertPopup;
	
	/// <summary>
	/// 옵션 팝업 내에서 테두리, 스탯 정보를 가진 객체
	/// </summary>
	public Transform panel_Info;
	
	/// <summary>
	/// 옵션박스 내의 패널들
	/// </summary>
	Transform info;
	public Transform panel_Option;
	Transform panel_Popup_NickChange;
	Transform panel_Popup_SingleReset;
	Transform panel_Popup_PvpReset;
	NGUILabel message;
	
	/// <summary>
	/// True once OpenTextbox has unlocked the input; it decides whether a NicnameOption click opens
	/// the popup or submits the typed name, and nickInit clears it.
	/// </summary>
	public bool nickChangeFlag = false;
	

	public void Awake()
	{
			
	}

	public void Start()
	{
		if (panel_Option != null)
		{
			panel_Popup_NickChange = panel_Option.FindChild("panel_Popup_NickChange");
			panel_Popup_SingleReset = panel_Option.FindChild("panel_Popup_SingleReset");
			panel_Popup_PvpReset = panel_Option.FindChild("panel_Popup_PvpReset");
		}
		
		// The parent holds the Input field and the record labels that OpenTextbox, nickInit and
		// SetInfo look up by child name.
		info = transform.parent;
		
		// message stays null when no alertPopup is assigned, and every alert path below writes to
		// it.
		if (alertPopup != null)
			message = alertPopup.FindChild( "NoticeMessage" ).GetComponent< NGUILabel >();
	}

	public void Update()
	{
		
	}

	public void OnClick()
	{
		// Looked up on each click rather than cached in Start, so a click while another scene is
		// current returns without acting.
		OwnerScene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null == OwnerScene)
		{
			return;
		}
		
		switch (type)
		{
			case OptionType.BgmOption: //배경음악 ON, OFF
			{
				// The bool picks the channel: true for background music, false for effect sounds.
				OwnerScene.SetSound(true);
			}
			break;
			
			case OptionType.EffectOption: //이펙트사운드 ON, OFF
			{
				OwnerScene.SetSound(false);
			}
			break;
			
			case OptionType.VibOption: //진동
			{
				OwnerScene.SetVib();
			}
			break;
			
			case OptionType.InviteOption://초대요청 수신거부
			{
				OwnerScene.SetInvite();
			}
			break;

			case OptionType.NicnameOption: //닉네임 수정 팝업창 On
			{
				// The first click opens the popup; once OpenTextbox has set the flag, the same
				// click submits the name instead.
				if (!nickChangeFlag)
				{
					panel_Popup_NickChange.gameObject.SetActive(true);
				}
				else
				{
					NickNameChange();
				}
			}
			break;
			
			case OptionType.SingleReset: //싱글 전적기록 초기화 팝업창
			{
				panel_Popup_SingleReset.gameObject.SetActive(true);
			}
			break;
			
			case OptionType.PvpReset: // Pvp 전적기록 초기화 팝업창
			{
				panel_Popup_PvpReset.gameObject.SetActive(true);
			}
			break;
			
			case OptionType.EquipOpen: // 장비 리스트 팝업
			{
				if(DHNetworkManager.Singleton.ClientData.UserData.Hero == 51118080u)
					break;
				
				// Walks three parents up to reach the shop panel, so this depends on where the
				// button sits in the hierarchy.
				transform.parent.parent.parent.FindChild("NGUIPanel_Shop").gameObject.SetActive(true);	
				
				DHUIEvent_MainMenu_1_InGameShop shopScript = new DHUIEvent_MainMenu_1_InGameShop(OwnerScene);
				shopScript.ChangeHeroInit();
			}
			break;
			
			case OptionType.LogOut: // 로그아웃 팝업
			{
				panel_Option.FindChild("panel_Popup_Logout").gameObject.SetActive(true);
			}
			break;
		}		
	}
	
	public void OpenTextbox()
	{
		// Nickname change needs at least 5000 gold, so at 4999 the alert shows and the input stays
		// locked; no gold is deducted here.
		if (DHMyInfoManager.Singleton.MoneyManager.Gold < 5000)
		{
			message.text = DHLocalization.getString("gold2");
			alertPopup.gameObject.SetActive(true);
			return;
		}
		
		Transform trs_Input = info.FindChild("Input");
		
		trs_Input.GetComponent<BoxCollider>().enabled = true;
		trs_Input.FindChild("LabelBackground").gameObject.SetActive(true);
		
		nickChangeFlag = true;
	}
	
	public void NickNameChange()
	{
		// Reads the same Input/Nickname label that nickInit resets, reached through
		// transform.parent, which Start also stores as info.
		string changeNick = transform.parent.FindChild("Input").FindChild("Nickname").GetComponent<NGUILabel>().text;
		
		if( CheckNickname( changeNick ) )
		{
			// The request is sent only when CheckNickname passes, because on failure it has
			// already shown its own alert.
			DHNetworkManager.Singleton.webServer.RequestChangeNickname(changeNick);
		}
	}
	
	public void SingleReset()
	{
		// Single reset needs 1500 gold and PvP reset 3000; passing true to RequestResetLog selects
		// the single-player record.
		if (DHMyInfoManager.Singleton.MoneyManager.Gold < 1500)
		{
			message.text = DHLocalization.getString("gold2");
			alertPopup.gameObject.SetActive(true);
			return;
		}

		DHNetworkManager.Singleton.webServer.RequestResetLog(true);
	}
	
	public void PvpReset()
	{
		if (DHMyInfoManager.Singleton.MoneyManager.Gold < 3000)
		{
			message.text = DHLocalization.getString("gold2");
			alertPopup.gameObject.SetActive(true);
			return;
		}
		
		DHNetworkManager.Singleton.webServer.RequestResetLog(false);
	}
	
	/// <summary>
	/// 로그아웃: 저장된 로그인을 지우고 게임서버에서 나가 인트로로
	/// </summary>
	public void LogOut()
	{
		// The stored credentials are overwritten with empty strings before disconnecting and
		// loading the intro scene.
		PlayerPrefs.SetString("USERID", string.Empty);
		PlayerPrefs.SetString("PASSWORD", string.Empty);
		DHNetworkManager.Singleton.GameServer_Logout();
		Application.LoadLevel(DHSceneBase.SCENENAME_INTRO);
	}
	
	#region Nickname Function
	
	public bool CheckNickname(string nickname)
	{
		// Builds a display width in which characters of the Unicode OtherLetter category, such as
		// Hangul syllables, count 2 and all others count 1. The width must be 4 to 10, so "가나" (4)
		// and "abcd" (4) pass, "abc" (3) fails and six Hangul syllables (12) fail. An empty name
		// fails the length check first.
		char[] buff = nickname.ToCharArray();
		
		int wordLength = 0;

		for (int i = 0; i < buff.Length; i++)
		{
			if (char.GetUnicodeCategory(buff[i]) == System.Globalization.UnicodeCategory.OtherLetter)
			{
				wordLength += 2;
			}
			else
			{
				wordLength ++;
			}
		}		
		
		if (wordLength < 4) {
			message.text = DHLocalization.getString("login6");
			alertPopup.gameObject.SetActive(true);
			return false;
		}
		if (wordLength > 10) {
			message.text = DHLocalization.getString("login7");
			alertPopup.gameObject.SetActive(true);
			return false;
		}
		
		//문자 확인
		if( ! IsVaildStr( nickname ) )
		{
			message.text = DHLocalization.getString("login8");
			alertPopup.gameObject.SetActive(true);
			return false;
		}
		
		return true;
	}
	
	bool IsVaildStr(string strText)
	{
		// Allows only ASCII letters, digits and precomposed Hangul syllables; the * lets the empty
		// string match, but CheckNickname has already rejected it by length.
		string pattern = @"^[a-zA-Z0-9가-힣]*$";
		Regex empNo = new Regex(pattern);
		return empNo.IsMatch(strText);			
	}
	#endregion
	
	#region Update Infomation
	
	public void failNickChange()
	{
		message.text = DHLocalization.getString("login10");
		alertPopup.gameObject.SetActive( true );
	}
	
	public void NameRefresh()
	{
		if(panel_Info != null)
		{
			panel_Info.FindChild("Nick_Label").GetComponent<NGUILabel>().text = DHNetworkManager.Singleton.ClientData.UserData.Nickname;
			GoldRefresh();
			message.text = DHLocalization.getString("login24");
			alertPopup.gameObject.SetActive( true );
			// nickInit relocks the input, clears nickChangeFlag and writes the confirmed nickname
			// back into the field.
			nickInit();
		}
	}
	
	public void nickInit()
	{
		Transform trs_Input = info.FindChild("Input");
		
		// Reverses what OpenTextbox did, so the next NicnameOption click opens the popup again.
		trs_Input.GetComponent<BoxCollider>().enabled = false;
		trs_Input.FindChild("LabelBackground").gameObject.SetActive(false);
		
		nickChangeFlag = false;
		
		info.FindChild("Input").FindChild("Nickname").GetComponent<NGUILabel>().text = DHNetworkManager.Singleton.ClientData.UserData.Nickname;
	}
	
	public void GoldRefresh()
	{
		if(panel_Info != null)
		{
			panel_Info.FindChild("Gold_Label").GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.MoneyManager.Gold.ToString();
			panel_Info.FindChild("Gem_Label").GetComponent<NGUILabel>().text = DHMyInfoManager.Singleton.MoneyManager.SoulStone.ToString();
		}
	}

	/// <summary>
	/// 전적기록 초기화
	/// </summary>
	public void ResetLog()
	{
		// Redraws both win/loss records and the gold and soul-stone labels from client data.
		SetInfo();
		GoldRefresh();
	}
	
	public void SetInfo()
	{
		int swin = DHNetworkManager.Singleton.ClientData.swin;
		int pwin = DHNetworkManager.Singleton.ClientData.pwin;
		int slose = DHNetworkManager.Singleton.ClientData.slose;
		int plose = DHNetworkManager.Singleton.ClientData.plose;
		
		int srate = 0;
		int prate = 0;
		
		// A zero win count shows 0% and also keeps the division from running when there are no
		// games. Example: swin 3 and slose 1 give 300 / 4 = 75%; swin 1 and slose 2 give 33%
		// because integer division truncates.
		if (swin == 0)
			srate = 0;
		else
			srate = swin * 100 / ( swin + slose );
		
		if (pwin == 0)
			prate = 0;
		else
			prate = pwin * 100 / ( pwin + plose );

		info.FindChild("stotal").GetComponent<NGUILabel>().text = (swin+slose).ToString();
		info.FindChild("ptotal").GetComponent<NGUILabel>().text = (pwin+plose).ToString();
		info.FindChild("swin").GetComponent<NGUILabel>().text = swin.ToString();
		info.FindChild("pwin").GetComponent<NGUILabel>().text = pwin.ToString();
		info.FindChild("slose").GetComponent<NGUILabel>().text = slose.ToString();
		info.FindChild("plose").GetComponent<NGUILabel>().text = plose.ToString();
		info.FindChild("srate").GetComponent<NGUILabel>().text = srate.ToString() + "%";
		info.FindChild("prate").GetComponent<NGUILabel>().text = prate.ToString() + "%";		
	}
	#endregion
}
