/*
 * Runs one spell-scroll selection button. Start resolves the scroll's name and skill-status row
 * from scrollLowCode. EventController sets price from the normal, global-discount or per-scroll
 * promotion price, and PositionRevision moves the event-price labels to suit the number of digits.
 * OnClick toggles the selection: it deducts or refunds price from gold, fills or clears a slot in
 * scrollInfo, and then either notifies the game server in network play or redraws the
 * SingleBoost1/2 sprites. BoostInit reapplies selections saved in PlayerPrefs under Spell1 and
 * Spell2, and RoomExit clears the selection.
 */
using UnityEngine;

public class DHButton_SelectBoost : MonoBehaviour 
{
	public ScrollInfo.ScrollType type;

	Transform SelectImage;
	Transform CheckImage;
	
	public Transform alertPopup;
	
	Transform MoneyImage;
	
	public Transform SingleBoost1;
	public Transform SingleBoost2;
	public Transform MyMoney;
	
	NGUILabel message;
	public NGUILabel priceLabel;
	
	NGUILabel BoostName;
	
	
	bool Click;//아이템 선택을 파악하기 위한 변수
	/// <summary>
	/// Passed to GetScroll as its second argument before being incremented, decremented on
	/// deselect, and starting at 0 for each button.
	/// </summary>
	int Count;

	/// <summary>
	/// The amount charged on select and refunded on deselect; EventController sets it, and
	/// BoostInit calls EventController.
	/// </summary>
	int price;
	int EventPrice;
	
	enum Figure
	{
		Single,
		Double,
		Three,
	}
	
	//Event 가격 0에서 900이상 이하의 구분을 위함.
	Vector3 EventpriceSingleFigure = new Vector3(26,-53,-20);
	Vector3 EventpriceDoubleFigure = new Vector3(21,-53,-20);
	Vector3 EventpriceThreeFigure = new Vector3(16,-53,-20);
	
	Vector3 ExistingSingleFigure = new Vector3(-11.5f,-53,-20);
	Vector3 ExistingDoubleFigure = new Vector3(-17,-53,-20);
	Vector3 ExistingThreeFigure = new Vector3(-22,-53,-20);
	
	Vector3 MoneySingleFigure = new Vector3(-29,-49,-13);
	Vector3 MoneyDoubleFigure = new Vector3(-34.5f,-49,-13);
	Vector3 MoneyThreeFigure = new Vector3(-40,-49,-13);
	
	Vector3 Event0_SingleFigure 	= new Vector3(19,-53,-1);
	Vector3 Event0_DoubleFigure 	= new Vector3(15,-53,-1);
	Vector3 Event0_ThreeFigure 		= new Vector3(9,-53,-1);
	
	Vector3 Event1_SingleFigure 	= new Vector3(0,-53,-20);
	Vector3 Event1_DoubleFigure 	= new Vector3(-4,-53,-20);
	Vector3 Event1_ThreeFigure 		= new Vector3(-10,-53,-20);
	
	
	public int scrollLowCode;
	
	DHUniqueCodeInfo codeInfo = new DHUniqueCodeInfo();
	
	Transform SpellEvent;
	DHResInfo_SkillStatus SkillStatData;
	
	bool EventJudgMent;		
	
	Transform ObjEventPrice;
	Transform Existing;
	Transform Money;
	Transform Event0;
	Transform Event1;
	
	// Use this for initialization
	void Start () 
	{
		SelectImage = transform.FindChild("SelectImage");
		CheckImage = transform.FindChild("CheckImage");

		Count = 0;
		// 주문서 이름 표시
		BoostName = transform.FindChild("Name").GetComponent<NGUILabel>();


		DHResInfoTable_GUIMainMessage infoTable_GUIMainMessage = DHResourceInfoManager.Singleton.infoTable_GUIMainMessage;
		// The same scrollLowCode keys this name lookup and the skill-status lookup below, so one
		// value ties the button to both rows.
		DHResInfo_GUIMainMessage ResInfo = infoTable_GUIMainMessage.contResourceInfo[ (int)DHUniqueCodeInfo.MakeUniqueCode( 16, 5,(ushort)scrollLowCode ) ];
		BoostName.text = ResInfo.Message;
		
		if (alertPopup != null)
			message = alertPopup.FindChild( "NoticeMessage" ).GetComponent< NGUILabel >();
			
		SpellEvent = transform.FindChild("Event_Image");
		MoneyImage = transform.FindChild("Money");
		
		ObjEventPrice = SpellEvent.FindChild("Eventprice");
		Existing = SpellEvent.FindChild("Label");
		
		Event0 = SpellEvent.FindChild("shop_event_00");
		Event1 = SpellEvent.FindChild("shop_event_01");
		Money = SpellEvent.FindChild("Money");
		
		codeInfo = new DHUniqueCodeInfo( ( sbyte )12, 1, ( ushort )scrollLowCode );
		
		// Every price below is read from this row at level index 1.
		SkillStatData = DHResourceInfoManager.Singleton.infoTable_SkillStatus.contResourceInfo[codeInfo.Code];
	}
	
	void EventController()
	{
		MoneyImage.gameObject.SetActive(true);
		priceLabel.gameObject.SetActive(true);
		SpellEvent.gameObject.SetActive(false);
		
		price = (int)SkillStatData.contStatusPerLevel[1].eventScrollPrice;
		
		// The global discount is checked first and wins over a per-scroll promotion; when neither
		// applies, the normal scrollPrice is shown.
		if(DHMyInfoManager.Singleton.ItemManager.All_DisCountSpell)
		{
			MoneyImage.gameObject.SetActive(false);
			priceLabel.gameObject.SetActive(false);
			SpellEvent.gameObject.SetActive(true);
			
			float RealPrice = SkillStatData.contStatusPerLevel[1].scrollPrice;
			
			// Takes the percent off the whole-number scrollPrice and truncates the result: 500 at
			// 20% gives 500 - 100 = 400, and 333 at 10% gives 299.7, shown as 299.
			SpellEvent.FindChild("Eventprice").GetComponent<NGUILabel>().text = ((int)((int)RealPrice - ((int)RealPrice *(DHMyInfoManager.Singleton.ItemManager.DisCountSpell_Percent/100.0f)))).ToString();
			SpellEvent.FindChild("Label").GetComponent<NGUILabel>().text      = (SkillStatData.contStatusPerLevel[1].scrollPrice).ToString();
			
			// price is parsed back from the label, so the amount charged equals the amount shown.
			price = int.Parse(SpellEvent.FindChild("Eventprice").GetComponent<NGUILabel>().text);
			PositionRevision(price);
			
		}
		else if(DHMyInfoManager.Singleton.ItemManager.SpellPromotionJudgMent(DHMyInfoManager.Singleton.scrollInfo.ReturnScrollCode(type)))
		{
			SpellScrollEvent(ref SkillStatData, codeInfo.Code);			
			// SpellScrollEvent has already set price from the promotion, so the layout follows
			// that value.
			PositionRevision(price);
		}
		else
		{
			priceLabel.gameObject.SetActive(true);
			SpellEvent.gameObject.SetActive(false);
			MoneyImage.gameObject.SetActive(true);
			
			price = (int)SkillStatData.contStatusPerLevel[1].scrollPrice;
			
			if( priceLabel != null )
				priceLabel.text = price.ToString();
		}		
	}
	
	void PositionRevision(int price)
	{
		// Branches on the number of decimal digits: 7 picks the single-digit set, 45 the two-digit
		// set and 250 the three-digit set. A price of 1000 or more matches no branch and keeps
		// whatever positions are already set.
		if(price < 10)
		{
			ObjEventPrice.transform.localPosition = EventpriceSingleFigure;
			Existing.transform.localPosition 	  = ExistingSingleFigure;
			Event0.transform.localPosition		  = Event0_SingleFigure;
			Event1.transform.localPosition		  = Event1_SingleFigure;
			Money.transform.localPosition		  = MoneySingleFigure;
		}
		else if(price >= 10 && price < 100)
		{
			ObjEventPrice.transform.localPosition = EventpriceDoubleFigure;
			Existing.transform.localPosition 	  = ExistingDoubleFigure;
			Event0.transform.localPosition		  = Event0_DoubleFigure;
		    Event1.transform.localPosition		  = Event1_DoubleFigure;
			Money.transform.localPosition		  = MoneyDoubleFigure;
		}
		else if(price >= 100 && price < 1000)
		{
		    ObjEventPrice.transform.localPosition = EventpriceThreeFigure;
			Existing.transform.localPosition 	  = ExistingThreeFigure;
			Event0.transform.localPosition		  = Event0_ThreeFigure;
			Event1.transform.localPosition		  = Event1_ThreeFigure;
			Money.transform.localPosition		  = MoneyThreeFigure;
		}
	}

	void SpellScrollEvent(ref DHResInfo_SkillStatus SkillStatData, uint Key)
	{
	    MoneyImage.gameObject.SetActive(false);
		priceLabel.gameObject.SetActive(false);
		SpellEvent.gameObject.SetActive(true);
		
		// The promotion is looked up by the low part of Key, as GetLowCode extracts it.
		PromotionSpellScroll Spell_Data = DHMyInfoManager.Singleton.ItemManager.GetPromotionSpellData(DHUniqueCodeInfo.GetLowCode(Key));
			
		SpellEvent.FindChild("Eventprice").GetComponent<NGUILabel>().text = Spell_Data.GetPrice();
		SpellEvent.FindChild("Label").GetComponent<NGUILabel>().text      = (SkillStatData.contStatusPerLevel[1].scrollPrice).ToString();
		
		// int.Parse throws if GetPrice returns text that is not a plain integer.
		price = int.Parse( Spell_Data.GetPrice());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnEnable()
	{
		
	}

	//외부스크립트 호출용:AI캐릭터가 스크롤을 고를 때 필요한 문자열 리턴
	public string AI_CurrentSelectSpellItem()
	{
		string retValue = string.Empty;
		// Returns this scroll's sprite name while it is selected, and otherwise whatever
		// SingleScrollSprName gives for Invalid.
		if(Click)
			retValue = DHMyInfoManager.Singleton.scrollInfo.SingleScrollSprName(type);
		else
			retValue = DHMyInfoManager.Singleton.scrollInfo.SingleScrollSprName(ScrollInfo.ScrollType.Invalid);

		return retValue;

	}
	
	//스킬스크롤 선택 및 리셋 선택
	public void BoostInit()
	{
		// Refreshes price first, so a saved selection is charged at the current normal, discount
		// or promotion price.
		EventController();
		
		if( ( (int)type == PlayerPrefs.GetInt( "Spell1" ) ) || ( (int)type == PlayerPrefs.GetInt( "Spell2" ) ) )
		{
			// With enough gold, both slots are restored from the saved keys, not only this
			// button's slot. Without it, this scroll is dropped from scrollInfo and from whichever
			// saved key held it.
			if(DHMyInfoManager.Singleton.MoneyManager.Gold >= price)
			{
				DHMyInfoManager.Singleton.scrollInfo.scroll1 = (ScrollInfo.ScrollType)PlayerPrefs.GetInt( "Spell1" );
				DHMyInfoManager.Singleton.scrollInfo.scroll2 = (ScrollInfo.ScrollType)PlayerPrefs.GetInt( "Spell2" );
				
				DHMyInfoManager.Singleton.MoneyManager.Gold -= price;
				Click = true;
				SelectImage.gameObject.SetActive(true);
				CheckImage.gameObject.SetActive(true);
				
				// In network play the server is told of the change; unlike OnClick, this method
				// does not redraw the SingleBoost sprites.
				if(DHNetworkManager.Singleton.isNetworkPlay)
					DHNetworkManager.Singleton.gameServer.Send_Game_SpellItem(DHNetworkManager.Singleton.currRoom.ChannelNumber, DHNetworkManager.Singleton.currRoom.RoomNumber);
			}
			else
			{
				Click = false;
				SelectImage.gameObject.SetActive(false);
				CheckImage.gameObject.SetActive(false);
				
				DHMyInfoManager.Singleton.scrollInfo.InitScroll((int)type);
				
				if(PlayerPrefs.GetInt( "Spell1" ) == (int)type)
				{
					PlayerPrefs.DeleteKey("Spell1");
				}
				
				if(PlayerPrefs.GetInt( "Spell2" ) == (int)type)
				{
					PlayerPrefs.DeleteKey("Spell2");
				}
				
				if(DHNetworkManager.Singleton.isNetworkPlay)
					DHNetworkManager.Singleton.gameServer.Send_Game_SpellItem(DHNetworkManager.Singleton.currRoom.ChannelNumber, DHNetworkManager.Singleton.currRoom.RoomNumber);
			}
		}
		
		// Runs on every call, even when this button matched neither saved spell.
		MyMoney.GetComponent<DHUI_MyMoney>().InitMymoney();
	}

	public void RoomExit()
	{
		// Clears this button's selection and sets both scrollInfo slots to Invalid, whichever
		// button filled them.
		Click = false;
		SelectImage.gameObject.SetActive(false);
		CheckImage.gameObject.SetActive(false);
		
		DHMyInfoManager.Singleton.scrollInfo.scroll1 = ScrollInfo.ScrollType.Invalid;
		DHMyInfoManager.Singleton.scrollInfo.scroll2 = ScrollInfo.ScrollType.Invalid;
	}
	
	void OnClick()
	{
		//Click이 true이면 Click 토글
		if(Click)
		{
			// The deselect path refunds price, clears this scroll's slot and decrements Count.
			Click = false;
			SelectImage.gameObject.SetActive(false);
			CheckImage.gameObject.SetActive(false);
			
			DHMyInfoManager.Singleton.scrollInfo.InitScroll((int)type);
			Count--;
			
			DHMyInfoManager.Singleton.MoneyManager.Gold += price;
			
			if(DHNetworkManager.Singleton.isNetworkPlay)
			{
				DHNetworkManager.Singleton.gameServer.Send_Game_SpellItem(DHNetworkManager.Singleton.currRoom.ChannelNumber, DHNetworkManager.Singleton.currRoom.RoomNumber);
			}
			else
			{
				// Offline, the two SingleBoost sprites are redrawn from the slots so the change
				// shows at once.
				SingleBoost1.GetComponent<NGUISprite>().spriteName = DHMyInfoManager.Singleton.scrollInfo.SingleScrollSprName(DHMyInfoManager.Singleton.scrollInfo.scroll1);
				SingleBoost2.GetComponent<NGUISprite>().spriteName = DHMyInfoManager.Singleton.scrollInfo.SingleScrollSprName(DHMyInfoManager.Singleton.scrollInfo.scroll2);
			}
			
			MyMoney.GetComponent<DHUI_MyMoney>().InitMymoney();
		}
		//Click이 false이면 수정하여 첫번째 선택은 공란, 두번째 선택은 수정 된 이미지에 할당하여 Click함수 진행
		else if(DHMyInfoManager.Singleton.scrollInfo.ScrollCheck())
		{
			// A new selection goes ahead only when ScrollCheck passes; otherwise the click does
			// nothing.
			if(DHMyInfoManager.Singleton.MoneyManager.Gold < price)
			{
				// The alert puts the shortfall before the localized text: a price of 500 with 320
				// gold shows 180.
				int gold = price - DHMyInfoManager.Singleton.MoneyManager.Gold;
				message.text = gold.ToString() + DHLocalization.getString("gold2");
				alertPopup.gameObject.SetActive( true );
				return;
			}
			
			DHMyInfoManager.Singleton.MoneyManager.Gold -= price;
			Click = true;
			SelectImage.gameObject.SetActive(true);
			CheckImage.gameObject.SetActive(true);
			
			// Count is passed before it is incremented, so the first selection from this button
			// passes 0.
			DHMyInfoManager.Singleton.scrollInfo.GetScroll((int)type, Count);

			Count++;
			
			if(DHNetworkManager.Singleton.isNetworkPlay)
				DHNetworkManager.Singleton.gameServer.Send_Game_SpellItem(DHNetworkManager.Singleton.currRoom.ChannelNumber, DHNetworkManager.Singleton.currRoom.RoomNumber);
			else
			{
				SingleBoost1.GetComponent<NGUISprite>().spriteName = DHMyInfoManager.Singleton.scrollInfo.SingleScrollSprName(DHMyInfoManager.Singleton.scrollInfo.scroll1);
				SingleBoost2.GetComponent<NGUISprite>().spriteName = DHMyInfoManager.Singleton.scrollInfo.SingleScrollSprName(DHMyInfoManager.Singleton.scrollInfo.scroll2);
			}
			
			MyMoney.GetComponent<DHUI_MyMoney>().InitMymoney();
		}
	}
}
