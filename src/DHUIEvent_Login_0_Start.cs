/*
 * Runs the login start screen of the intro scene. Initialize binds the UI panels under the owner's
 * main panel and sends the user info version request. Update then polls the web server every frame
 * and passes each finished response through WebServerPacketResult to a handler for that request.
 * The chain goes: version check, optional asset bundle download and resource info load, notices,
 * policy web pages, ID login or account creation, promotion info, user info, and finally the next
 * scene once the network layer reports ready. Button presses come in through SelectItem.
 * Block_Button is shown while a login, password or account request is pending, and most result
 * handlers hide it again.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

public class DHUIEvent_Login_0_Start : DHUIEventBase
{
	/// <summary>
	/// Button identifiers passed to SelectItem; Invalid and Kind have no case there, so selecting
	/// them does nothing.
	/// </summary>
	public enum Item
	{
		Invalid = -1,
		Provision_OK,
		Login_Smart,
		Nickname,
		Notice,
		Event,
		PolicyEvent,
		Login_ID,
		Find_Pass,
		New_Account,
		Auto_Login,
		Contract,
		Kind,
	}

	public enum Mode
	{
		Invalid = -1,
		Version,
		Provision,
		Kind,
	}

	/// <summary>
	/// The private constructor sets uiType; the public one chains to it, so uiType is set before
	/// ownerEvent is assigned.
	/// </summary>
	DHUIEvent_Login_0_Start ()
	{
		uiType = MainType.Login_Start;
	}

	public DHUIEvent_Login_0_Start (DHUIEvent_Intro Owner) : this ()
	{
		ownerEvent = Owner;
	}

	/// <summary>
	/// Index into DHNetworkManager.Singleton.notices of the notice on screen, or -1 when none is
	/// open; NoticeOK and EventOK do nothing while it is negative.
	/// </summary>
	int curNotice = -1;
	/// <summary>
	/// Set right before each LoginID call, by SelectItem, PolicyEventOKForIDLogin or
	/// NewAccountResult; it decides where LoginID reads the account and password from.
	/// </summary>
	LoginType loginType = LoginType.Invalid;

	private enum LoginType
	{
		Invalid = -1,
		Login,
		NewAccount,
		AutoLogin
	}

	public DHUIEvent_Intro ownerEvent;
	public UnityEngine.Transform panel_Center;
	bool Check = false;
	public UnityEngine.Transform panel_Wait;
	public UnityEngine.Transform panel_Start;
	public UnityEngine.Transform panel_Login;

	public NGUILabel panel_Login_ID_Label;
	public NGUILabel panel_Login_Pass_Label;
	public UnityEngine.Transform panel_Login_AlertView;
	public NGUILabel panel_Login_AlertView_Label;

	public UnityEngine.Transform panel_Account;

	public NGUILabel panle_Account_Label;
	public NGUILabel panel_Account_ID_Label;
	public NGUILabel panel_Account_Pass_Label;
	public NGUILabel panel_Account_PassConfirm_Label;
	public UnityEngine.Transform panel_Account_AlertView;
	public NGUILabel panel_Account_AlertView_Label;

	public UnityEngine.Transform LogOut_Button;
	public UnityEngine.Transform Block_Button;
	public UnityEngine.Transform panel_AlertView;
	public NGUILabel panel_AlertView_Label;
	private NGUILabel stateMsg;
	public string passwordConfirm;
	/// <summary>
	/// Created anew by StartOK or ContractConfirm; the two content coroutines dereference it, so
	/// they may only run after one of those has assigned it.
	/// </summary>
	DHUIEvent_Login_0_Start_1_Provision uiProvision = null;
	public Mode currMode;
	public bool provisioning = false;
	/// <summary>
	/// Guards StartOK so its body runs at most once.
	/// </summary>
	bool isStart = false;
	/// <summary>
	/// Set by UserInfoGetResult when the ad is not ready yet; Update then polls for the StandbyAD
	/// event each frame and loads the next scene when it fires.
	/// </summary>
	bool isWait = false;

	/// <summary>
	/// Must run before Update or any handler, because they all use the fields filled here. Children
	/// are found by exact name, so a renamed child makes FindChild return null and the next member
	/// access throws. The closing version request starts the whole login chain; its answer comes
	/// back through Update as user_info_version.
	/// </summary>
	public bool Initialize ()
	{
		panel_Center = ownerEvent.panel_Main.FindChild ("Panel_0_Start");
		panel_Wait = ownerEvent.panel_Main.FindChild ("Panel_Popup_Wait");
		panel_Wait.gameObject.SetActive (false);
		
		panel_Start = panel_Center.FindChild ("Smart_Button");
		panel_Start.gameObject.SetActive (false);

		LogOut_Button = panel_Center.FindChild ("LogOut");
		LogOut_Button.gameObject.SetActive (false);

		panel_Login = ownerEvent.panel_Main.FindChild ("Panel_Popup_Login");
		panel_Login_ID_Label = panel_Login.FindChild ("AccountInput").FindChild ("label").GetComponent<NGUILabel> ();
		panel_Login_Pass_Label = panel_Login.FindChild ("PassInput").FindChild ("label").GetComponent<NGUILabel> ();
		panel_Login_AlertView = panel_Login.FindChild ("AlertView");
		panel_Login_AlertView_Label = panel_Login_AlertView.FindChild ("NGUILabel").GetComponent<NGUILabel> ();

		panel_Account = ownerEvent.panel_Main.FindChild ("Panel_Popup_Account");
		panel_Account_ID_Label = panel_Account.FindChild ("EmailInput").FindChild ("label").GetComponent<NGUILabel> ();
		panel_Account_Pass_Label = panel_Account.FindChild ("PassInput").FindChild ("label").GetComponent<NGUILabel> ();
		panel_Account_PassConfirm_Label = panel_Account.FindChild ("PassConfirmInput").FindChild ("label").GetComponent<NGUILabel> ();
		panel_Account_AlertView = panel_Account.FindChild ("AlertView");
		panle_Account_Label = panel_Account.FindChild ("label").GetComponent<NGUILabel> ();
		panel_Account_AlertView_Label = panel_Account_AlertView.FindChild ("NGUILabel").GetComponent<NGUILabel> ();

		panel_AlertView = ownerEvent.panel_Main.FindChild ("AlertView");
		panel_AlertView_Label = panel_AlertView.FindChild ("NGUILabel").GetComponent<NGUILabel> ();

		stateMsg = panel_Center.FindChild ("Label").GetComponent<NGUILabel> ();

		Block_Button = ownerEvent.panel_Main.FindChild ("Block_Button");

		DHNetworkManager.Singleton.webServer.UserInfoVersion ();
		return true;
	}

	/// <summary>
	/// wait shows the wait panel. Any code other than wait or Inviled means a response is ready:
	/// ReceivePacket reads it, and a result of RESULT_NONE skips dispatch.
	/// </summary>
	public void Update ()
	{
		DHWebServerRequest.WebServerRequestCode code = DHNetworkManager.Singleton.webServer.isResponse ();
		if (code == DHWebServerRequest.WebServerRequestCode.wait) {
			panel_Wait.gameObject.SetActive (true);
		} else if (code != DHWebServerRequest.WebServerRequestCode.Inviled) {
			int result = DHNetworkManager.Singleton.webServer.ReceivePacket ();
			if (result != DHWebServerRequest.RESULT_NONE) {
				WebServerPacketResult (code, result);
			}
			panel_Wait.gameObject.SetActive (false);
		} else {
			// With no request in flight, the wait panel is hidden only when no status message is
			// showing.
			if (stateMsg.text == string.Empty) {
				panel_Wait.gameObject.SetActive (false);
			}
		}

		if (isWait) {
			if (DHNetworkManager.Singleton.isEvent (DHNetworkManager.GS_Event.StandbyAD)) {
				ownerEvent.ownerScene.LoadNextScene ();
			}
		}
	}

	/// <summary>
	/// Login_Smart skips the ID login and goes straight to LoginSuccess. Auto_Login and Login_ID
	/// both go through LoginID but set a different loginType first.
	/// </summary>
	public void SelectItem (Item item)
	{
		switch (item) {
		case Item.Notice:
			NoticeOK ();
			break;

		case Item.Event:
			EventOK ();
			break;

		case Item.PolicyEvent:
			PolicyEventOKForIDLogin ();
			break;

		case Item.Login_Smart:
			stateMsg.text = DHLocalization.getString ("login1");
			LoginSuccess ();
			break;

		case Item.Nickname:
			CheckNickname ();
			break;

		// Only opens the account panel; the account request itself is sent later by New_Account.
		case Item.Provision_OK:
			panel_Account.gameObject.SetActive (true);
			break;

		case Item.Auto_Login:
			loginType = LoginType.AutoLogin;
			LoginID ();
			break;

		case Item.Login_ID:
			loginType = LoginType.Login;
			LoginID ();
			break;

		case Item.Find_Pass:
			FindPassword ();
			break;

		case Item.New_Account:
			NewAccount ();
			break;

		case Item.Contract:
			ContractConfirm ();
			break;
		}
	}

	/// <summary>
	/// Clears the status text before dispatch so each handler sets its own; codes not listed here
	/// are ignored. A 200 for auth sends the smart-id request, whose answer arrives as user_smartid
	/// and goes to LoginResult.
	/// </summary>
	public override void WebServerPacketResult (DHWebServerRequest.WebServerRequestCode code, int result)
	{
		stateMsg.text = string.Empty;
		switch (code) {
		case DHWebServerRequest.WebServerRequestCode.user_info_version:
			VersionResult (result);
			break;
		case DHWebServerRequest.WebServerRequestCode.user_notice:
			NoticeResult (result);
			break;
		case DHWebServerRequest.WebServerRequestCode.auth:
			if (result == 200) {
				stateMsg.text = DHLocalization.getString ("login1");
				DHNetworkManager.Singleton.webServer.UserSmartid (DHMyInfoManager.Singleton.smartAccount, true);
			}
			break;
		case DHWebServerRequest.WebServerRequestCode.user_smartid:
			LoginResult (result);
			break;
		case DHWebServerRequest.WebServerRequestCode.user_nickname_set:
			NicknameResult (result);
			break;
		case DHWebServerRequest.WebServerRequestCode.user_info_get:
			UserInfoGetResult (result);
			break;
		case DHWebServerRequest.WebServerRequestCode.user_promotion:
			PromotionResult (result);
			break;
		case DHWebServerRequest.WebServerRequestCode.user_login:
			UserLoginResult (result);
			break;
		case DHWebServerRequest.WebServerRequestCode.find_pass:
			FindPassResult (result);
			break;
		case DHWebServerRequest.WebServerRequestCode.new_account:
			NewAccountResult (result);
			break;
		}
	}

	/// <summary>
	/// A 200 loads the game data bundle; any other value is treated as flags by UpdateSequence. The
	/// current scene is cast to DHScene_Intro to host the coroutine, so this assumes the intro
	/// scene is active.
	/// </summary>
	public void VersionResult (int result)
	{
		if (result == 200) {
			// 버전 검사에 성공했으면 게임데이터 에셋을 로드합니다.

			DHScene_Intro sceneIntro = DHGameManager.Singleton.currScene as DHScene_Intro;
			sceneIntro.StartCoroutine (LoadGameDataAssetBundle ());
		} else {
			DHScene_Intro sceneIntro_UpdateSequence = DHGameManager.Singleton.currScene as DHScene_Intro;
			sceneIntro_UpdateSequence.StartCoroutine (UpdateSequence (result));
		}
	}

	/// <summary>
	/// Opens the store page on iPhone or Android and then ends the game; on other platforms nothing
	/// happens.
	/// </summary>
	public void OpenUpdateURL ()
	{
		switch (UnityEngine.Application.platform) {
		case UnityEngine.RuntimePlatform.IPhonePlayer:
			UnityEngine.Application.OpenURL ("https://itunes.apple.com/kr/app/idYOUR_APP_STORE_ID?mt=8");
			DHGameManager.Singleton.EndGame ();
			break;

		case UnityEngine.RuntimePlatform.Android:
			UnityEngine.Application.OpenURL ("market://details?id=YOUR_PACKAGE_NAME");
			DHGameManager.Singleton.EndGame ();
			break;
		}
	}

	/// <summary>
	/// Loads resource info from what is already present and requests notices, with no bundle
	/// download.
	/// </summary>
	public IEnumerator NormalGameSequence_LoadDataFromLocal ()
	{
		yield return DHResourceInfoManager.Singleton.StartLoadResourceInfo ();
		stateMsg.text = DHLocalization.getString ("login2");
		DHNetworkManager.Singleton.webServer.RequestNotice ();
	}

	/// <summary>
	/// LoadFromCacheOrDownload uses newestDataVersion as the cache version, so a bundle already
	/// cached under that version is reused. A download error raises an alert only when no bundle is
	/// loaded yet. If a bundle already exists, the error is ignored, the new download is not
	/// assigned, resource info is not reloaded, and the chain still moves on to notices.
	/// </summary>
	private IEnumerator LoadGameDataAssetBundle ()
	{
		string Path = DHGlobalData.Singleton.GetGameDataURL (DHBuildOptionDefine.Production.Publish);
		UnityEngine.WWW TABundle = UnityEngine.WWW.LoadFromCacheOrDownload (Path, DHGlobalData.Singleton.newestDataVersion);

		yield return TABundle;

		if (DHGlobalData.Singleton.targetAssetBundle == null && !string.IsNullOrEmpty (TABundle.error)) {
			DHUIAlertView AV = DHUIAlertView.GetAlertView ();
			AV.SetTitle (DHUIAlertView.TitleType.Announcement);
			AV.SetInterfaceType (DHUIAlertView.InputInterfaceType.OneButton);
			AV.SetMainText (DHLocalization.getString ("update2"));
			AV.SetMainTextSize (0.7f);
			AV.SetVisible (true);
			// Disposed before yield break, because the disposal at the end of the method is
			// skipped on this path.
			TABundle.Dispose ();
			yield break;
		}
		if (DHGlobalData.Singleton.targetAssetBundle == null) {
			DHGlobalData.Singleton.targetAssetBundle = TABundle.assetBundle;
			yield return DHResourceInfoManager.Singleton.StartLoadResourceInfo ();
		}
		TABundle.Dispose ();
		stateMsg.text = DHLocalization.getString ("login2");
		DHNetworkManager.Singleton.webServer.RequestNotice ();
	}

	/// <summary>
	/// Result is tested as flags with DHBitField.BitCheck. Flag 1 wins: it shows a store-link alert
	/// and stops the chain. Flag 2 forces a bundle download and a resource info reload. With
	/// neither flag set, the method goes straight to notices.
	/// </summary>
	public IEnumerator UpdateSequence (int Result)
	{
		// 플래그 체크. 우선 순위에 따라 처리해줌.
		if (DHBitField.BitCheck (Result, 1)) {
			
			// 앱 업데이트 해야야 한다고 알림 & 앱 업데이트 할 수 있도록, 링크 걸어주기.
			DHUIAlertView AV = DHUIAlertView.GetAlertView ();
			if (AV == null) {
				UnityEngine.Debug.Log ("Cannot Find AlertView!");
				yield break;
			}
			AV.SetTitle (DHUIAlertView.TitleType.Announcement);
			AV.SetInterfaceType (DHUIAlertView.InputInterfaceType.OneButton);
			AV.SetMainText (DHLocalization.getString ("update3"));
			AV.SetMainTextSize (0.8f);
			AV.SetButtonText (new string[]{ DHLocalization.getString ("msg1") });
			AV.SetCallback (new DHUIAlertView.CallBack[]{ OpenUpdateURL });
			AV.SetVisible (true);

			yield break;
		}

		// 검사 성공시 에셋번들 최신화 검사.
		// 애셋번들 최신화 & 리소스 정보 읽어와야.
		if (DHBitField.BitCheck (Result, 2)) {
			DHUIAlertView AV = DHUIAlertView.GetAlertView ();
			AV.SetTitle (DHUIAlertView.TitleType.Announcement);
			// Read before the download, so the key is written only after a successful first
			// update.
			bool IsFirstTime = !UnityEngine.PlayerPrefs.HasKey ("FirstTimeUpdate");
			stateMsg.text = DHLocalization.getString ("update1");
			string Path = DHGlobalData.Singleton.GetGameDataURL (DHBuildOptionDefine.Production.Publish);
			UnityEngine.WWW TABundle = UnityEngine.WWW.LoadFromCacheOrDownload (Path, DHGlobalData.Singleton.newestDataVersion);

			yield return TABundle;

			if (!string.IsNullOrEmpty(TABundle.error)) {
				// 실패했다고 알림.
				AV.SetInterfaceType (DHUIAlertView.InputInterfaceType.OneButton);
				AV.SetMainText (DHLocalization.getString ("update2"));
				AV.SetMainTextSize (0.7f);
				AV.SetVisible (true);
				// After a failed download it waits for the alert to close and ends without
				// requesting notices, so the login chain stops here.
				yield return AV.WaitForDispose ();
				yield break;
			}
			DHGlobalData.Singleton.targetAssetBundle = TABundle.assetBundle;
			TABundle.Dispose ();
			yield return DHResourceInfoManager.Singleton.StartLoadResourceInfo ();
		
			AV.SetVisible (false);
		
			if (IsFirstTime) {
				UnityEngine.PlayerPrefs.SetInt ("FirstTimeUpdate", 1);
			}
			// Records the data version that was just loaded.
			UnityEngine.PlayerPrefs.SetInt ("CurrentDV", DHGlobalData.Singleton.newestDataVersion);
		}
		stateMsg.text = DHLocalization.getString ("login2");
		DHNetworkManager.Singleton.webServer.RequestNotice ();
	}

	/// <summary>
	/// Anything other than 200 stops the chain. With no notices, or when the last session ended
	/// with a wrong-password logout, it goes straight to the policy pages. Otherwise it opens
	/// notice 0, and NoticeOK steps through the rest.
	/// </summary>
	public void NoticeResult (int result)
	{
		if (result != 200) {
			return;
		}
		if (DHNetworkManager.Singleton.notices.Count == 0) {
			PolicyEventResult ();
		} else if (DHNetworkManager.Singleton.webServer.LogOut == DHWebServerRequest.OverlapLogOut.WrongPass) {
			PolicyEventResult ();
		} else {
			curNotice = 0;
			ownerEvent.ownerScene.OpenNotice (curNotice);
		}
	}

	/// <summary>
	/// A notice of type "C" ends the game. Otherwise it advances: with 3 notices curNotice goes 0,
	/// 1, 2, and OK on 2 resets it to -1, calls OpenNotice(-1), clears the list and moves on to the
	/// policy pages.
	/// </summary>
	public void NoticeOK ()
	{
		if (curNotice < 0)
			return;

		Notice notice = DHNetworkManager.Singleton.notices [curNotice];
		if (notice.type == "C") {
			curNotice = -1;
			DHGameManager.Singleton.EndGame ();
		} else {
			// 다음 공지가 있는가?
			if (curNotice + 1 < DHNetworkManager.Singleton.notices.Count) {
				curNotice++;
				ownerEvent.ownerScene.OpenNotice (curNotice);
			} else {
				curNotice = -1;
				ownerEvent.ownerScene.OpenNotice (curNotice);
				DHNetworkManager.Singleton.notices.Clear ();
				PolicyEventResult ();
			}
		}
	}

	/// <summary>
	/// Opens the current notice's link when it is not empty; curNotice is unchanged, so the same
	/// notice stays open.
	/// </summary>
	public void EventOK ()
	{
		if (curNotice < 0)
			return;

		Notice notice = DHNetworkManager.Singleton.notices [curNotice];
		if (notice.link != string.Empty) {
			UnityEngine.Application.OpenURL (notice.link);
		}
	}

	/// <summary>
	/// With a saved USERID it logs in automatically with the stored credentials. The stored
	/// password is the already hashed value saved by UserInfoGetResult, so it is sent without
	/// rehashing. Otherwise it opens the login popup, first showing a message for an overlap or
	/// wrong-password logout and resetting that state so the message appears only once.
	/// </summary>
	public void PolicyEventOKForIDLogin ()
	{
		string UserID = UnityEngine.PlayerPrefs.GetString ("USERID");
		if (!string.IsNullOrEmpty (UserID)) {
			DHMyInfoManager.Singleton.userAccount = UserID;
			DHMyInfoManager.Singleton.userPassword = UnityEngine.PlayerPrefs.GetString ("PASSWORD");
			loginType = LoginType.AutoLogin;
			LoginID ();
		} else {
			if (DHNetworkManager.Singleton.webServer.LogOut == DHWebServerRequest.OverlapLogOut.OverLap) {
				panel_Login_AlertView.gameObject.SetActive (true);
				panel_Login_AlertView_Label.text = DHLocalization.getString ("login3");
				DHNetworkManager.Singleton.webServer.LogOut = DHWebServerRequest.OverlapLogOut.Inviled;
			} else if (DHNetworkManager.Singleton.webServer.LogOut == DHWebServerRequest.OverlapLogOut.WrongPass) {
				panel_Login_AlertView.gameObject.SetActive (true);
				panel_Login_AlertView_Label.text = DHLocalization.getString ("login4");
				DHNetworkManager.Singleton.webServer.LogOut = DHWebServerRequest.OverlapLogOut.Inviled;
			}
			LoginPopup ();
		}
	}

	/// <summary>
	/// With no web pages, or on a platform outside iPhone, Android, OSX editor and OSX player, it
	/// goes straight to the PolicyEvent item. Otherwise it opens the web view at its current index
	/// and does not continue the chain itself.
	/// </summary>
	private void PolicyEventResult ()
	{
		string[] page = DHNetworkManager.Singleton.webpages.ToArray ();
		if (page == null) {
			SelectItem (Item.PolicyEvent);
			return;
		}
		
		if (page.Length <= 0) {
			SelectItem (Item.PolicyEvent);
			return;
		}
		
		// Web View Not Support Exception.
		if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.IPhonePlayer &&
		    UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android &&
		    UnityEngine.Application.platform != UnityEngine.RuntimePlatform.OSXEditor &&
		    UnityEngine.Application.platform != UnityEngine.RuntimePlatform.OSXPlayer) {
			SelectItem (Item.PolicyEvent);
			return;
		}
		
		DHWebView_PolicyEvent webView = ownerEvent.ownerScene.uiEvent.webView_PolicyEvent;
		webView.Initialize (page);
		webView.OpenWebView (webView.CurrentViewIndex);
	}

	/// <summary>
	/// Sends the auth request; a 200 answer leads to the smart-id login in WebServerPacketResult.
	/// </summary>
	private void PolicyEventOK ()
	{
		stateMsg.text = DHLocalization.getString ("login5");
		DHNetworkManager.Singleton.webServer.RequestAuth ();
	}

	/// <summary>
	/// Shows the login popup and sets the account panel's label from the main message table entry
	/// keyed by MakeUniqueCode(16, 3, 3).
	/// </summary>
	private void LoginPopup ()
	{
		panel_Login.gameObject.SetActive (true);

		DHResInfoTable_GUIMainMessage messageInfoTable = DHResourceInfoManager.Singleton.infoTable_GUIMainMessage;
		DHResInfo_GUIMainMessage messageInfo = null;

		messageInfo = messageInfoTable.contResourceInfo [(int)DHUniqueCodeInfo.MakeUniqueCode (16, 3, 3)];

		panle_Account_Label.text = messageInfo.Message;
	}

	/// <summary>
	/// When the "Provision" preference is 1 nothing more happens here. Otherwise it builds the
	/// provision UI and starts both text downloads side by side before showing the panel.
	/// </summary>
	public void StartOK ()
	{
		if (isStart)
			return;
		isStart = true;
		panel_Start.gameObject.SetActive (false);

		if (UnityEngine.PlayerPrefs.GetInt ("Provision") == 1) {
		} else {
			uiProvision = new DHUIEvent_Login_0_Start_1_Provision (this);
			uiProvision.Initialize ();
			ownerEvent.ownerScene.StartCoroutine (LoadContent_Contract ());
			ownerEvent.ownerScene.StartCoroutine (LoadContent_AgreeToCollectPersonalInfo ());
			uiProvision.OnOffPanel (true);
		}
	}

	/// <summary>
	/// Same as the provision path of StartOK, but with no once-only guard or preference check, so
	/// each call builds a new provision UI.
	/// </summary>
	public void ContractConfirm ()
	{
		panel_Start.gameObject.SetActive (false);
		uiProvision = new DHUIEvent_Login_0_Start_1_Provision (this);
		uiProvision.Initialize ();
		ownerEvent.ownerScene.StartCoroutine (LoadContent_Contract ());
		ownerEvent.ownerScene.StartCoroutine (LoadContent_AgreeToCollectPersonalInfo ());
		uiProvision.OnOffPanel (true);
	}

	/// <summary>
	/// True when the text contains any listed punctuation character anywhere; an empty string gives
	/// false.
	/// </summary>
	public bool CheckingSpecialText (string txt)
	{
		string pattern = @"[~!@\#$%^&*\()\=+|\\/:;?""<>']"; // 검사할 특수문자 범위
		Regex engine = new Regex (pattern);
		return engine.IsMatch (txt); // 특수문자가 포함 되었다면...true* 
	}

	/// <summary>
	/// The whole string must be ASCII letters, digits or Hangul syllables. The * also accepts an
	/// empty string, but CheckNickname runs its minimum-length check first.
	/// </summary>
	private bool IsVaildStr (string strText)
	{
		string pattern = @"^[a-zA-Z0-9가-힣]*$"; // 검사할 범위
		Regex engine = new Regex (pattern);
		return engine.IsMatch (strText);
	}

	/// <summary>
	/// Counts a weighted length: characters in the OtherLetter category, Hangul syllables among
	/// them, count 2 and all others count 1. For example "ab가나" counts 1+1+2+2 = 6, which is then
	/// compared with NICKNAME_LENGTH_MIN and NICKNAME_LENGTH_MAX. The checks run in order (minimum,
	/// maximum, charset), and the first failure shows a message without sending a request.
	/// </summary>
	public void CheckNickname ()
	{
		string name = ownerEvent.ownerScene.GetNickname ().Trim ();

		char[] charNickname = name.ToCharArray ();

		int length = 0;
		foreach (char temp in charNickname) {
			if (char.GetUnicodeCategory (temp) == UnicodeCategory.OtherLetter) {
				length = length + 2;
			} else {
				length++;
			}
		}

		if (length < DHGameDataDefine.NICKNAME_LENGTH_MIN) {
			ownerEvent.ownerScene.SetNicknameLabel (DHLocalization.getString ("login6"));
			return;
		} else if (length > DHGameDataDefine.NICKNAME_LENGTH_MAX) {
			ownerEvent.ownerScene.SetNicknameLabel (DHLocalization.getString ("login7"));
			return;
		} else if (!IsVaildStr (name)) {
			ownerEvent.ownerScene.SetNicknameLabel (DHLocalization.getString ("login8"));
			return;
		}

		DHNetworkManager.Singleton.webServer.NicknameSet (name);
	}

	/// <summary>
	/// A 200 closes the nickname panel, shows a confirmation and continues as a login success. 302
	/// and 306 show a message and leave the panel open; other codes do nothing.
	/// </summary>
	public void NicknameResult (int result)
	{
		if (result == 200) {
			ownerEvent.ownerScene.OpenNicknamePanel (false);
			panel_AlertView.gameObject.SetActive (true);
			panel_AlertView_Label.text = DHLocalization.getString ("login9");
			LoginSuccess ();
		} else if (result == 302) {
			ownerEvent.ownerScene.SetNicknameLabel (DHLocalization.getString ("login10"));
		} else if (result == 306) {
			ownerEvent.ownerScene.SetNicknameLabel (DHLocalization.getString ("login11"));
		}
	}

	/// <summary>
	/// Also called by UserLoginResult. -2 means a nickname is needed: it opens the nickname panel,
	/// and the chain resumes from NicknameResult. 336 shows an alert whose only button ends the
	/// game. Only 200 goes on to LoginSuccess.
	/// </summary>
	public void LoginResult (int result)
	{
		if (result == -1) {
		} else if (result == -2) {
			ownerEvent.ownerScene.OpenNicknamePanel (true);
		} else if (result == 401) {
		} else if (result == 336) {
			DHUIAlertView AV = DHUIAlertView.GetAlertView ();
			if (AV == null) {
				UnityEngine.Debug.Log ("Cannot Find AlertView!");
				return;
			}
			AV.SetTitle (DHUIAlertView.TitleType.Notice);
			AV.SetInterfaceType (DHUIAlertView.InputInterfaceType.OneButton);
			AV.SetMainText (DHLocalization.getString ("login12"));
			AV.SetMainTextSize (0.8f);
			AV.SetButtonText (new string[]{ DHLocalization.getString ("msg1") });
			AV.SetCallback (new DHUIAlertView.CallBack[]{ DHGameManager.Singleton.EndGame });
			AV.SetVisible (true);
		}

		if (result != 200) {
			return;
		}
		LoginSuccess ();
	}

	public void Exit ()
	{
		UnityEngine.Application.Quit ();
	}

	/// <summary>
	/// Marks the web login and requests promotion info. PromotionResult then requests user info
	/// whatever the promotion result was.
	/// </summary>
	public void LoginSuccess ()
	{
		DHMyInfoManager.Singleton.isWebLogin = true;
		stateMsg.text = DHLocalization.getString ("login13");
		// 데이터를 받아오면 게임을 시작
		DHNetworkManager.Singleton.webServer.RequestPromotionInfo ();
	}

	public void PromotionResult (int result)
	{
		DHNetworkManager.Singleton.webServer.UserInfoGet ();
	}

	/// <summary>
	/// A 200 closes the login popup and continues through LoginResult. -2 goes to the nickname path
	/// in LoginResult. 303 keeps the popup open with a message. 304 also clears the stored
	/// credentials so auto-login does not retry them.
	/// </summary>
	public void UserLoginResult (int result)
	{
		if (result == 200) {
			stateMsg.text = DHLocalization.getString ("login1");
			panel_Login.gameObject.SetActive (false);
			LoginResult (result);
		}

		if (result == -2) {
			panel_Login.gameObject.SetActive (false);
			Block_Button.gameObject.SetActive (false);
			LoginResult (result);
		} else if (result == 303) {
			panel_Login.gameObject.SetActive (true);
			panel_Login_AlertView.gameObject.SetActive (true);
			panel_Login_AlertView_Label.text = DHLocalization.getString ("login4");
			Block_Button.gameObject.SetActive (false);
		} else if (result == 304) {
			LoginPopup ();
			panel_Login_AlertView.gameObject.SetActive (true);
			panel_Login_AlertView_Label.text = DHLocalization.getString ("login4");
			Block_Button.gameObject.SetActive (false);
			UnityEngine.PlayerPrefs.SetString ("USERID", string.Empty);
			UnityEngine.PlayerPrefs.SetString ("PASSWORD", string.Empty);
		}
	}

	/// <summary>
	/// 200 and 303 show different messages; in every case Block_Button is hidden afterwards.
	/// </summary>
	public void FindPassResult (int result)
	{
		if (result == 200) {
			panel_Login_AlertView.gameObject.SetActive (true);
			panel_Login_AlertView_Label.text = DHLocalization.getString ("login14");
		} else if (result == 303) {
			panel_Login_AlertView.gameObject.SetActive (true);
			panel_Login_AlertView_Label.text = DHLocalization.getString ("login15");
		}
		Block_Button.gameObject.SetActive (false);
	}

	/// <summary>
	/// 200 and 201 both close the account panel and log in with the credentials just entered. 300,
	/// 301, 306 and 400 show a message on the account panel, and 300 and 400 share the same text.
	/// </summary>
	public void NewAccountResult (int result)
	{
		if (result == 200) {
			panel_Account.gameObject.SetActive (false);
			loginType = LoginType.NewAccount;
			LoginID ();
		} else if (result == 201) {
			//로그인 필요
			panel_Account.gameObject.SetActive (false);
			loginType = LoginType.NewAccount;
			LoginID ();
		} else if (result == 300) {
			panel_Account_AlertView.gameObject.SetActive (true);
			panel_Account_AlertView_Label.text = DHLocalization.getString ("login16");
		} else if (result == 301) {
			panel_Account_AlertView.gameObject.SetActive (true);
			panel_Account_AlertView_Label.text = DHLocalization.getString ("login17");
		} else if (result == 306) {
			panel_Account_AlertView.gameObject.SetActive (true);
			panel_Account_AlertView_Label.text = DHLocalization.getString ("login18");
		} else if (result == 400) {
			panel_Account_AlertView.gameObject.SetActive (true);
			panel_Account_AlertView_Label.text = DHLocalization.getString ("login16");
		}
		Block_Button.gameObject.SetActive (false);
	}

	/// <summary>
	/// Anything other than 200 stops the chain. A Hero of 0 is replaced with the default form. The
	/// credentials are saved for the next auto-login, and the next scene loads now if the ad is
	/// ready; otherwise isWait hands over to Update.
	/// </summary>
	public void UserInfoGetResult (int result)
	{
		if (result != 200) {
			return;
		}
		if (DHNetworkManager.Singleton.ClientData != null &&
		    DHNetworkManager.Singleton.ClientData.UserData.Hero == 0) {
			DHNetworkManager.Singleton.ClientData.UserData.Hero =
				DHGlobalData.Singleton.ConvertBasicEntityFromForm (DHGameDataDefine.EntityForm.Hero_Lucal);
		}

		UnityEngine.PlayerPrefs.SetString ("USERID", DHMyInfoManager.Singleton.userAccount);
		UnityEngine.PlayerPrefs.SetString ("PASSWORD", DHMyInfoManager.Singleton.userPassword);
		stateMsg.text = DHLocalization.getString ("login25");
		if (DHNetworkManager.Singleton.isReadyAD ()) {
			ownerEvent.ownerScene.LoadNextScene ();
		} else {
			isWait = true;
		}
	}

	/// <summary>
	/// Trimming '/' from baseURL means a base with or without a trailing slash gets exactly one
	/// slash before the page name. On error it disposes the request and throws from inside the
	/// coroutine. On success the text goes into the Consent_Panel label of uiProvision.
	/// </summary>
	private IEnumerator LoadContent_Contract ()
	{
		string URL = DHWebServerRequest.baseURL.TrimEnd ('/') + "/terms_text.php";
		UnityEngine.WWW www = new UnityEngine.WWW (URL);
		yield return www;

		if (www.error != null) {
			www.Dispose ();
			throw new Exception (("Failed link URL : " + URL));
		}
		NGUILabel ContractLabel =
			uiProvision.panel_Provision.FindChild ("Consent_Panel").FindChild ("NGUILabel").GetComponent<NGUILabel> ();
		ContractLabel.text = www.text;
		www.Dispose ();

		yield return null;
	}

	/// <summary>
	/// Same steps as LoadContent_Contract, but it fetches the personal info text and writes it into
	/// the ProvisionInfo_Panel label.
	/// </summary>
	private IEnumerator LoadContent_AgreeToCollectPersonalInfo ()
	{
		string URL = DHWebServerRequest.baseURL.TrimEnd ('/') + "/personal_text.php";
		UnityEngine.WWW www = new UnityEngine.WWW (URL);
		yield return www;

		if (www.error != null) {
			www.Dispose ();
			throw new Exception (("Failed link URL : " + URL));
		}
		NGUILabel ContractLabel =
			uiProvision.panel_Provision.FindChild ("ProvisionInfo_Panel")
				.FindChild ("NGUILabel").GetComponent<NGUILabel> ();
		ContractLabel.text = www.text;
		www.Dispose ();

		yield return null;
	}

	/// <summary>
	/// Login and NewAccount read the typed labels and hash the password with MD5; AutoLogin reads
	/// the stored values, which are already hashed. With Invalid, whatever DHMyInfoManager already
	/// holds is used. An empty account shows login19 and an empty password shows login20; when both
	/// are set, the request is sent and Block_Button is shown.
	/// </summary>
	private void LoginID ()
	{
		if (loginType == LoginType.Login) {
			DHMyInfoManager.Singleton.userAccount = panel_Login_ID_Label.text;
			DHMyInfoManager.Singleton.userPassword = DHUtility.GetMD5String (panel_Login_Pass_Label.text);
		} else if (loginType == LoginType.NewAccount) {
			DHMyInfoManager.Singleton.userAccount = panel_Account_ID_Label.text;
			DHMyInfoManager.Singleton.userPassword = DHUtility.GetMD5String (panel_Account_Pass_Label.text);
		} else if (loginType == LoginType.AutoLogin) {
			DHMyInfoManager.Singleton.userAccount = UnityEngine.PlayerPrefs.GetString ("USERID");
			DHMyInfoManager.Singleton.userPassword = UnityEngine.PlayerPrefs.GetString ("PASSWORD");
		}

		if (DHMyInfoManager.Singleton.userAccount == string.Empty) {
			panel_Login_AlertView.gameObject.SetActive (true);
			panel_Login_AlertView_Label.text = DHLocalization.getString ("login19");
		} else if (DHMyInfoManager.Singleton.userAccount != string.Empty && DHMyInfoManager.Singleton.userPassword == string.Empty) {
			panel_Login_AlertView.gameObject.SetActive (true);
			panel_Login_AlertView_Label.text = DHLocalization.getString ("login20");
		} else if (DHMyInfoManager.Singleton.userAccount != string.Empty && DHMyInfoManager.Singleton.userPassword != string.Empty) {
			DHNetworkManager.Singleton.webServer.LoginID (DHMyInfoManager.Singleton.userAccount, DHMyInfoManager.Singleton.userPassword);
			Block_Button.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Reads the account from the login ID label. Block_Button is shown first and hidden again when
	/// the account is empty.
	/// </summary>
	private void FindPassword ()
	{
		DHMyInfoManager.Singleton.userAccount = panel_Login_ID_Label.text;
		Block_Button.gameObject.SetActive (true);
		if (DHMyInfoManager.Singleton.userAccount == string.Empty) {
			panel_Login_AlertView.gameObject.SetActive (true);
			panel_Login_AlertView_Label.text = DHLocalization.getString ("login19");
			Block_Button.gameObject.SetActive (false);
		} else if (DHMyInfoManager.Singleton.userAccount != string.Empty) {
			DHNetworkManager.Singleton.webServer.FindPass (DHMyInfoManager.Singleton.userAccount);
		}
	}

	/// <summary>
	/// Checks run in order: raw password length against ACCOUNT_PASSWORD_MIN (before hashing),
	/// empty account, empty hashes, password and confirmation hashes that differ, then email
	/// format. Only an address that passes every check is sent, and every failure hides
	/// Block_Button again.
	/// </summary>
	private void NewAccount ()
	{
		DHMyInfoManager.Singleton.userAccount = panel_Account_ID_Label.text;
		Block_Button.gameObject.SetActive (true);
		if (panel_Account_Pass_Label.text.Length < DHGameDataDefine.ACCOUNT_PASSWORD_MIN) {
			panel_Account_AlertView.gameObject.SetActive (true);
			panel_Account_AlertView_Label.text = DHLocalization.getString ("login21");
			Block_Button.gameObject.SetActive (false);
			return;
		}
		DHMyInfoManager.Singleton.userPassword = DHUtility.GetMD5String (panel_Account_Pass_Label.text);
		passwordConfirm = DHUtility.GetMD5String (panel_Account_PassConfirm_Label.text);
		if (DHMyInfoManager.Singleton.userAccount == string.Empty) {
			panel_Account_AlertView.gameObject.SetActive (true);
			panel_Account_AlertView_Label.text = DHLocalization.getString ("login19");
			Block_Button.gameObject.SetActive (false);
		} else if (DHMyInfoManager.Singleton.userAccount != string.Empty && (DHMyInfoManager.Singleton.userPassword == string.Empty || passwordConfirm == string.Empty)) {
			panel_Account_AlertView.gameObject.SetActive (true);
			panel_Account_AlertView_Label.text = DHLocalization.getString ("login20");
			Block_Button.gameObject.SetActive (false);
		} else if (DHMyInfoManager.Singleton.userAccount != string.Empty && DHMyInfoManager.Singleton.userPassword != passwordConfirm) {
			panel_Account_AlertView.gameObject.SetActive (true);
			panel_Account_AlertView_Label.text = DHLocalization.getString ("login22");
			Block_Button.gameObject.SetActive (false);
		} else if (DHMyInfoManager.Singleton.userAccount != string.Empty && DHMyInfoManager.Singleton.userPassword == passwordConfirm) {
			if (IsValidEmail (DHMyInfoManager.Singleton.userAccount)) {
				DHNetworkManager.Singleton.webServer.NewAccount (DHMyInfoManager.Singleton.userAccount, DHMyInfoManager.Singleton.userPassword);
			} else {
				panel_Account_AlertView.gameObject.SetActive (true);
				panel_Account_AlertView_Label.text = DHLocalization.getString ("login23");
				Block_Button.gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Returns the result of Popub_Check and also keeps it in Check.
	/// </summary>
	public bool Intro_Main ()
	{
		Check = Popub_Check ();
		return Check;
	}

	/// <summary>
	/// Closes one popup per call, checking them in a fixed order, and returns false when it closed
	/// one; it returns true only when none is open. For example, with the login alert and the
	/// provision panel both open, the first call closes the alert, and the second closes the
	/// provision panel, unchecks both checkboxes and shows the login panel.
	/// </summary>
	private bool Popub_Check ()
	{
		if (panel_Login_AlertView.gameObject.activeSelf) {
			panel_Login_AlertView.gameObject.SetActive (false);
			return false;
		}
		if (uiProvision != null && uiProvision.panel_Provision.gameObject.activeSelf) {
			uiProvision.panel_Provision.gameObject.SetActive (false);
			uiProvision.panel_Provision.FindChild ("Consent_Checkbox").GetComponent<NGUICheckbox> ().isChecked = false;
			uiProvision.panel_Provision.FindChild ("ProvisionInfo_Checkbox").GetComponent<NGUICheckbox> ().isChecked = false;
			panel_Login.gameObject.SetActive (true);
			return false;
		}
		if (panel_Account.gameObject.activeSelf) {
			if (panel_Account_AlertView.gameObject.activeSelf) {
				panel_Account_AlertView.gameObject.SetActive (false);
				return false;
			}
			panel_Account.gameObject.SetActive (false);
			// Invokes the Cancel child's DHInitAccount.OnClick, as if the button had been pressed.
			panel_Account.FindChild ("Cancel").GetComponent<DHInitAccount> ().OnClick ();
			panel_Login.gameObject.SetActive (true);
			return false;
		}
		if (ownerEvent.panel_Nickname.FindChild ("AlertView").gameObject.activeSelf) {
			ownerEvent.panel_Nickname.FindChild ("AlertView").gameObject.SetActive (false);
			return false;
		}
		if (ownerEvent.Anchor_Center_AlertView.FindChild ("ButtonPack").gameObject.activeSelf) {
			// An alert whose button pack is visible is dismissed through its second button.
			ownerEvent.Anchor_Center_AlertView.GetComponent<DHUIAlertView> ().SecondBtnClicked ();
			return false;
		}
		if (ownerEvent.panel_Main.FindChild ("AlertView").gameObject.activeSelf) {
			ownerEvent.panel_Main.FindChild ("AlertView").gameObject.SetActive (false);
			return false;
		}
		return true;
	}

	bool IsValidEmail (string strIn)
	{
		return Regex.IsMatch (strIn, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{1,4}|[0-9]{1,3})(\]?)$");
	}
}
