/*
 * Runs the gem reinforce screen of the main menu: four slots (center, top, left, right) that take
 * gems from a popup inventory grid, a success-chance label, and a reinforce request sent to the
 * web server. Initialize caches the UI transforms, then rebuilds the grid from the StatusGem item
 * list and clears the slots. Slot clicks go through SelectReinforceItem, which opens the popup,
 * and gem clicks go through SelectReinforcePopupItem, which fills a slot. Slotted gems are taken
 * off the local item counts, and addItemCount or addAllItemCount puts them back. A gem's rank is
 * its low code modulo 5, and the slot rules, sorting and chance all work on that rank.
 */
using System.Collections.Generic;

using UnityEngine;

public class DHUIEvent_MainMenu_1_Main_Reinforce : DHUIEventBase
{
	/// <summary>
	/// The private constructor sets uiType; the public constructor only stores the owner, whose
	/// panels Initialize and the result handler read.
	/// </summary>
	private DHUIEvent_MainMenu_1_Main_Reinforce() { uiType = MainType.MainMenu_Reinforce; }

	public DHUIEvent_MainMenu_1_Main_Reinforce(DHUIEvent_MainMenu Owner) { ownerEvent = Owner; }

	public DHUIEvent_MainMenu ownerEvent;

	public enum SelectTypeFilter
	{
		Invailed = -1,
		Attack,
		Assist,
		Defense
	}

	public enum SoulStoneType
	{
		Invailed = -1,
		allAttack,
		force,
		speed,
		force_through,
		magic_through,
		magic,
		fatal,
		allDefense,
		strength,
		evasion,
		force_defense,
		magic_defense,
		mana,
		allAssist,
		strength_recover,
		movement,
		delay,
		mana_recover
	}

	public enum selectedSlotType
	{
		Invailed = -1,
		Center,
		Top,
		Left,
		Right,
		Sort,
		Separately
	}

	/// <summary>
	/// The slot the popup is currently filling; SelectReinforcePopupItem branches on it.
	/// </summary>
	public selectedSlotType selectedSlot = selectedSlotType.Invailed;
	/// <summary>
	/// Remembers the slot that was active before a Sort request, so the sort knows which rules to
	/// use and selectedSlot can be set back afterwards.
	/// </summary>
	public selectedSlotType beforeTypeState = selectedSlotType.Invailed;

	#region ==========Reinforce Button Image==========
	public Transform panel_Reinforce;
	public Transform panel_Reinforce_Popup;
	public Transform panel_item_inven;
	public Transform panel_Item_Grid;
	public Transform panel_Item_Grid_Deactivation;
	public Transform panel_Button_Reinforce;


	private Transform panel_Reinforce_Slot;
	private Transform panel_Reinforce_Slot_Center;
	private Transform panel_Reinforce_Slot_Side;
	private Transform panel_Reinforce_Slot_Top;
	private Transform panel_Reinforce_Slot_Left;
	private Transform panel_Reinforce_Slot_Right;
	private Transform panel_Reinforce_Active_Center;
	private Transform panel_Reinforce_Active_Top;
	private Transform panel_Reinforce_Active_Left;
	private Transform panel_Reinforce_Active_Right;

	private NGUISprite centerSprite;
	private NGUISprite topSprite;
	private NGUISprite leftSprite;
	private NGUISprite rightSprite;

	/// <summary>
	/// Item codes of the gems in each slot; 0 means the slot is empty, and every slot check and
	/// calcChance treat it that way.
	/// </summary>
	public uint centerSlotCode = 0;
	public uint topSlotCode = 0;
	public uint leftSlotCode = 0;
	public uint rightSlotCode = 0;

	private Transform noticePopup;
	private NGUILabel explain;
	/// <summary>
	/// Stat-name prefixes that Deactivation compares against the start of each grid item's ItemInfo
	/// text, so they must match the text that InitializePoupItem writes there.
	/// </summary>
	private const string FORCE_THROUGH = "물리관통력";
	private const string MAGIC_THROUGHT = "마법관통력";
	private const string FORCE = "물리공격력";
	private const string SPEED = "공격속도";
	private const string MAGIC = "마법공격력";
	private const string FATAL = "치명타";
	private const string FORCE_DEFENSE = "물리방어력";
	private const string MAGIC_DEFENSE = "마법방어력";
	private const string STRENGTH = "체력";
	private const string EVASION = "회피";
	private const string MANA = "마나";
	private const string STRENGTH_RECOVER = "체력회복";
	private const string MANA_RECOVER = "마나회복";
	private const string MOVEMENT = "이동속도";
	private const string DELAY = "쿨타임감소";


	private NGUILabel ConfirmMessage;
	/// <summary>
	/// Set from the center gem's rank in SelectReinforcePopupItem and checked against the soul
	/// stone balance in ReincorceItemCheck.
	/// </summary>
	private int soulCost;

	private NGUILabel reinforce_Chance;
	#endregion
	#region ==========Reinforce Popup Image==========
	public Transform reinforcePopup;
	public bool Priority = false;
	/// <summary>
	/// Current sort direction; a Sort request flips it, and opening the popup for a slot sets it
	/// from the caller's Priority argument.
	/// </summary>
	public bool BeforePriorityState = false;

	private Transform ReinforceInven_Sort;

	private NGUICheckbox AssistItemButton;
	private NGUICheckbox AttacItemButton;
	private NGUICheckbox SheldItemButton;
	private NGUICheckbox AllItemButton;

	private Transform Scroll_Bar;
	#endregion

	/// <summary>
	/// The transform lookups run only on the first call, while panel_Reinforce is still null. Every
	/// call rebuilds the grid and returns slotted gems to the counts before clearing the slots,
	/// because addAllItemCount needs the slot codes that ReinforceSlotInit zeroes. Always returns
	/// true.
	/// </summary>
	public bool Initialize()
	{
		if (panel_Reinforce == null)
		{
			// 강화 버튼이미지
			panel_Reinforce = ownerEvent.panel_Center.FindChild("Panel_GemControl").FindChild("Panel_Reinforce");
			panel_Reinforce_Popup = panel_Reinforce.FindChild("Panel_Popup");
			Scroll_Bar = panel_Reinforce_Popup.FindChild("Scroll Bar");
			ReinforceInven_Sort = panel_Reinforce_Popup.FindChild("ReinforceInven_Sort");
			panel_item_inven = panel_Reinforce_Popup.FindChild("Panel_ItemInven");
			panel_Item_Grid = panel_item_inven.FindChild("ItemGrid");
			panel_Item_Grid_Deactivation = panel_Reinforce_Popup.FindChild("Panel_ItemInven").FindChild("ItemGrid_Deactivation");
			AllItemButton = panel_Reinforce_Popup.FindChild("AllItemButton").GetComponent<NGUICheckbox>();
			AssistItemButton = panel_Reinforce_Popup.FindChild("AssistItemButton").GetComponent<NGUICheckbox>();
			AttacItemButton = panel_Reinforce_Popup.FindChild("AttacItemButton").GetComponent<NGUICheckbox>();
			SheldItemButton = panel_Reinforce_Popup.FindChild("SheldItemButton").GetComponent<NGUICheckbox>();

			panel_Button_Reinforce = panel_Reinforce.FindChild("ButtonReinforce");

			panel_Reinforce_Slot = panel_Reinforce.FindChild("Reinforce");
			panel_Reinforce_Slot_Center = panel_Reinforce_Slot.FindChild("ReinforceCenter");
			panel_Reinforce_Slot_Side = panel_Reinforce_Slot.FindChild("ReinforceSide");
			panel_Reinforce_Slot_Top = panel_Reinforce_Slot_Side.FindChild("ReinforceTop");
			panel_Reinforce_Slot_Left = panel_Reinforce_Slot_Side.FindChild("ReinforceLeft");
			panel_Reinforce_Slot_Right = panel_Reinforce_Slot_Side.FindChild("ReinforceRight");
			panel_Reinforce_Active_Center = panel_Reinforce_Slot_Center.FindChild("Active");
			panel_Reinforce_Active_Top = panel_Reinforce_Slot_Top.FindChild("Active");
			panel_Reinforce_Active_Left = panel_Reinforce_Slot_Left.FindChild("Active");
			panel_Reinforce_Active_Right = panel_Reinforce_Slot_Right.FindChild("Active");

			centerSprite = panel_Reinforce_Slot_Center.FindChild("Reinforce_Slot").FindChild("ItemIcon").GetComponent<NGUISprite>();
			topSprite = panel_Reinforce_Slot_Top.FindChild("Reinforce_Slot").FindChild("ItemIcon").GetComponent<NGUISprite>();
			leftSprite = panel_Reinforce_Slot_Left.FindChild("Reinforce_Slot").FindChild("ItemIcon").GetComponent<NGUISprite>();
			rightSprite = panel_Reinforce_Slot_Right.FindChild("Reinforce_Slot").FindChild("ItemIcon").GetComponent<NGUISprite>();

			noticePopup = ownerEvent.panel_Center.FindChild("Panel_Popup_NoticeMessage");
			explain = panel_Reinforce_Slot.FindChild("Explain").GetComponent<NGUILabel>();

			// 강화 팝업 이미지
			reinforcePopup = panel_Reinforce.FindChild("Panel_Popup_Reinforce");
			ConfirmMessage = reinforcePopup.FindChild("ConfirmMessage").GetComponent<NGUILabel>();
			reinforce_Chance = panel_Reinforce.FindChild("Reinforce_Chance").GetComponent<NGUILabel>();
		}

		InitializePoupItem();
		InitGrid();
		addAllItemCount();
		ReinforceSlotInit();
		// With no center gem this sets the chance to 0 and hides the label.
		calcChance();

		panel_Reinforce_Popup.gameObject.SetActive(false);
		panel_Button_Reinforce.gameObject.SetActive(false);

		return true;
	}

	private void InitializePoupItem()
	{

		// i is never incremented. Each pass moves child 0 into the deactivation pool, which
		// shrinks childCount until the loop ends with an empty grid.
		for (int i = 0; i < panel_Item_Grid.childCount; )
		{
			Transform item = panel_Item_Grid.GetChild(0);
			item.parent = panel_Item_Grid_Deactivation;
		}


		// Returns without rebuilding when there is no list, which leaves the grid empty.
		Dictionary<uint, DHItemData> itemList = DHMyInfoManager.Singleton.ItemManager.GetItemList(DHItemManager.Mode_Shop.StatusGem);
		if (itemList == null)
			return;

		foreach (KeyValuePair<uint, DHItemData> pairValue in itemList)
		{
			DHItemData gemItem = pairValue.Value;

			if (gemItem == null)
				continue;

			//젬 스탯 리소스 정보를 검색한다.
			DHResInfo_GemStatus gemResStatus = DHResourceInfoManager.Singleton.infoTable_GemStatus.contResourceInfo[gemItem.Code];

			if (gemResStatus == null)
				continue;

			// Gems whose resource entry has enable set to "X" get no grid item.
			if (gemResStatus.enable == "X")
				continue;

			Transform item = null;

			// Reuses a pooled item when one exists and only loads the prefab when the pool is
			// empty.
			if (panel_Item_Grid_Deactivation.childCount > 0)
				item = panel_Item_Grid_Deactivation.GetChild(0);
			else
				item = ownerEvent.ownerScene.GetGameObject("Base/UI/Prefabs/MainMenu_Main/ReinforceItem").transform;

			item.parent = panel_Item_Grid;
			item.localPosition = Vector3.zero;
			item.localScale = DHUtility.SCALE_NORMAL;

			// 아이템 이름 넣기
			string itemName = "Item_" + gemItem.HighCode.ToString() + "_" + gemItem.MiddleCode.ToString() + "_" + (gemItem.LowCode / 50).ToString() + "_" + ((10000 - gemItem.LowCode).ToString());
			item.name = itemName;
			// 젬 테두리 끄기
			Transform ActiveItem = item.FindChild("Active");
			ActiveItem.gameObject.SetActive(false);

			// 아이템 갯수 표시
			NGUILabel itemCount = item.FindChild("ItemCount").GetComponent<NGUILabel>();
			itemCount.text = gemItem.Count.ToString();
			// 젬 정보 넣기

			NGUILabel itemInfo = item.FindChild("ItemInfo").GetComponent<NGUILabel>();
			DHResInfoTable_GemStatus infoTable_GemStatus = DHResourceInfoManager.Singleton.infoTable_GemStatus;
			DHResInfo_GemStatus gemResInfoData = infoTable_GemStatus.contResourceInfo[gemItem.Code];

			// Indices whose value is near zero are skipped, and so are 4, 5 and 7. Each remaining
			// stat overwrites the label, so the last non-zero one is what Deactivation later
			// matches by prefix.
			for (int i = 0; i < 22; ++i)
			{
				float statusReal = gemResInfoData.data.status.GetStatusReal(i);

				if (DHUtility.EqualEpsilon(statusReal, 0.0f))
					continue;

				switch (i)
				{
					case 4:
					case 5:
					case 7:
						break;
					default:
						{
							string name = DHStatusData.TempConvertStatusName(i);
							string StatusString = name + " +" + gemResInfoData.data.status.GetStringForGUI(i);
							itemInfo.text = StatusString;
						}
						break;
				}
			}
			// 아이템 스프라이트 넣기
			string itemSpriteName = gemItem.HighCode.ToString() + "_" + gemItem.MiddleCode.ToString() + "_" + gemItem.LowCode.ToString();
			NGUISprite itemSprite = item.FindChild("ItemIcon").GetComponent<NGUISprite>();
			itemSprite.spriteName = itemSpriteName;
			// 아이템 타입명 넣기

			NGUILabel itemName1 = item.FindChild("ItemType").GetComponent<NGUILabel>();
			itemName1.text = gemResStatus.ItemName;

			DHUIButton_SelectReinforcePopupItem popupItem = item.GetComponent<DHUIButton_SelectReinforcePopupItem>();
			// gemType holds the middle code, which Deactivation compares with the attack, defense
			// or assist filter value.
			popupItem.gemType = gemItem.MiddleCode;
			popupItem.ItemCode = gemResStatus.code;
		}
		refreshPoupItem();
	}

	/// <summary>
	/// Shows or hides each grid item from its displayed count, so it must run after the count
	/// labels are written.
	/// </summary>
	private void refreshPoupItem()
	{
		for (int i = 0; i < panel_Item_Grid.childCount; i++)
		{
			Transform item = panel_Item_Grid.GetChild(i);
			NGUILabel itemCount = item.FindChild("ItemCount").GetComponent<NGUILabel>();

			if (int.Parse(itemCount.text) == 0)
			{
				item.gameObject.SetActive(false);
			}
			else
			{
				item.gameObject.SetActive(true);
			}
		}
		panel_Item_Grid.GetComponent<NGUIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Opens the cash shop popup on the soul stone tab when soulCost is more than the balance;
	/// otherwise opens the reinforce confirm popup.
	/// </summary>
	public void ReincorceItemCheck()
	{
		if (soulCost > DHMyInfoManager.Singleton.MoneyManager.SoulStone)
		{
			Transform noGold = ownerEvent.panel_Center.FindChild("Panel_PopupGoCashShop");
			noGold.gameObject.SetActive(true);

			noGold.FindChild("Yes").GetComponent<DHButton_MainMenu_OpenMainPanel>().cashTabName = DHButton_MainMenu_OpenMainPanel.cashTabType.SoulSton;
			NGUILabel noGoldLabel = noGold.FindChild("NGUILabel").GetComponent<NGUILabel>();
			noGoldLabel.text = DHLocalization.getString("soul1");
			return;
		}
		reinforcePopup.gameObject.SetActive(true);
	}
	/// <summary>
	/// 젬 합성 요청
	/// </summary>
	public void RegisterReinforceItemToWeb()
	{
		DHNetworkManager.Singleton.webServer.ItemReinforce(DHNetworkManager.Singleton.ClientData.UserData.UserIDStr, centerSlotCode.ToString(),
		topSlotCode.ToString(), leftSlotCode.ToString(), rightSlotCode.ToString());
		panel_Reinforce_Slot.GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// 젬 합성 결과
	/// </summary>
	public override void WebServerPacketResult(DHWebServerRequest.WebServerRequestCode code, int result)
	{
		// Compares the enum value's name with the request name.
		if (code.ToString() == "item_reinforce")
		{
			// A non-200 result only adds the notice popup; the slot, grid and money refresh below
			// runs in either case.
			if (result != 200)
			{
				NGUILabel noticeMsg = noticePopup.FindChild("NoticeMessage").GetComponent<NGUILabel>();
				noticeMsg.text = DHLocalization.getString("msg2");
				noticePopup.gameObject.SetActive(true);
			}
			// Side gems are cleared without going back to the counts, and the grid is then rebuilt
			// from the item manager's counts.
			ReinforceSideSlotInit();
			InitializePoupItem();

			DHUIButton_SelectReinforce Reinforce = panel_Reinforce_Slot.GetComponent<DHUIButton_SelectReinforce>();
			Reinforce.ReinforceResult();

			NGUILabel GemLabel = ownerEvent.panel_Top.FindChild("Panel_Info").FindChild("Gem_Label").GetComponent<NGUILabel>();
			GemLabel.text = DHMyInfoManager.Singleton.MoneyManager.SoulStone.ToString();

			NGUILabel GoldLabel = ownerEvent.panel_Top.FindChild("Panel_Info").FindChild("Gold_Label").GetComponent<NGUILabel>();
			GoldLabel.text = DHMyInfoManager.Singleton.MoneyManager.Gold.ToString();

			panel_Button_Reinforce.gameObject.SetActive(false);
			calcChance();
			// Must come after ReinforceResult, which is where the success value that failRefresh
			// reads is produced.
			failRefresh();
		}
		if (code.ToString() == "user_info_get")
		{
			InitializePoupItem();
		}

	}

	/// <summary>
	/// With an empty success value all slots are cleared. With "F", the grid item whose ItemCode
	/// matches the result's itemId goes back into the center slot through the normal selection
	/// path; if nothing matches, coreSlot stays null.
	/// </summary>
	public void failRefresh()
	{
		DHUIButton_SelectReinforce Reinforce = panel_Reinforce_Slot.GetComponent<DHUIButton_SelectReinforce>();

		if (Reinforce.success == string.Empty)
		{
			ReinforceSlotInit();
		}
		else if (Reinforce.success == "F")
		{
			int coreCode = Reinforce.itemId;
			Transform coreSlot = null;
			for (int i = 0; i < panel_Item_Grid.childCount; i++)
			{
				if (coreCode == panel_Item_Grid.GetChild(i).GetComponent<DHUIButton_SelectReinforcePopupItem>().ItemCode)
				{
					coreSlot = panel_Item_Grid.GetChild(i).transform;
					break;
				}
			}

			ReinforceCenterSlotInit();
			selectedSlot = selectedSlotType.Center;
			SelectReinforcePopupItem((uint)coreCode, coreSlot);
		}
	}

	/// <summary>
	/// Zeroes every slot code without returning gems to the counts, so callers that must keep
	/// counts correct call addAllItemCount first. Also hides the reinforce button and resets the
	/// explain text.
	/// </summary>
	public void ReinforceSlotInit()
	{
		centerSlotCode = 0;
		centerSprite.spriteName = "01_gem_information_01";

		topSlotCode = 0;
		topSprite.spriteName = "5_1_a";

		leftSlotCode = 0;
		leftSprite.spriteName = "5_1_a";

		rightSlotCode = 0;
		rightSprite.spriteName = "5_1_a";

		panel_Button_Reinforce.gameObject.SetActive(false);

		explain.text = DHLocalization.getString("soul4");
	}

	/// <summary>
	/// Clears only the side slots, for after a reinforce result, when those gems are not returned.
	/// </summary>
	private void ReinforceSideSlotInit()
	{
		topSlotCode = 0;
		topSprite.spriteName = "01_gem_information_01";

		leftSlotCode = 0;
		leftSprite.spriteName = "01_gem_information_01";

		rightSlotCode = 0;
		rightSprite.spriteName = "01_gem_information_01";
	}

	private void ReinforceCenterSlotInit()
	{
		centerSlotCode = 0;
		centerSprite.spriteName = "01_gem_information_01";
	}

	/// <summary>
	/// A Sort request flips the sort direction, sorts using the slot that was open before, and
	/// restores selectedSlot. A center click returns all slotted gems, clears the slots and opens
	/// the popup. A side click returns that slot's gem, and opens the popup only when a center gem
	/// exists.
	/// </summary>
	public void SelectReinforceItem(selectedSlotType type, bool Priority)
	{
		if (type == selectedSlotType.Sort)
			beforeTypeState = selectedSlot;

		selectedSlot = type;
		// When no type filter is on, the All filter is checked so one filter is always active.
		if (!AttacItemButton.isChecked && !AssistItemButton.isChecked && !SheldItemButton.isChecked)
		{
			panel_Reinforce_Popup.FindChild("AllItemButton").GetComponent<NGUICheckbox>().isChecked = true;
		}
		switch (type)
		{
			case selectedSlotType.Sort:
				if (BeforePriorityState)
					BeforePriorityState = false;
				else
					BeforePriorityState = true;

				SelectSlotSort(BeforePriorityState, beforeTypeState);
				selectedSlot = beforeTypeState;
				break;
			case selectedSlotType.Center:
				addItemCount(centerSlotCode, selectedSlotType.Center);
				ReinforceSlotInit();
				for (int i = 0; i < panel_Item_Grid.childCount; i++)
				{
					uint itemCode = panel_Item_Grid.GetChild(i).GetComponent<DHUIButton_SelectReinforcePopupItem>().ItemCode;
					uint lowCode = DHUniqueCodeInfo.GetLowCode(itemCode);
					// Rank-0 gems, whose low code is a multiple of 5, are greyed out for the
					// center slot, matching the rejection in SelectReinforcePopupItem.
					if(lowCode % 5 == 0)
						panel_Item_Grid.GetChild(i).FindChild("Deactive").gameObject.SetActive(true);
					else
						panel_Item_Grid.GetChild(i).FindChild("Deactive").gameObject.SetActive(false);
				}
				BeforePriorityState = Priority;
				panel_Reinforce_Popup.gameObject.SetActive(true);
				break;
			case selectedSlotType.Top:
				addItemCount(topSlotCode, selectedSlotType.Top);
				//center슬롯이 null값이 아니면
				if (centerSlotCode == 0)
				{
					break;
				}
				else
				{
					//top슬롯을 null값으로 만들고 스프라이트 초기화
					topSlotCode = 0;
					topSprite.spriteName = "01_gem_information_01";
					panel_Button_Reinforce.gameObject.SetActive(false);

					// Greys out gems that the side slot would reject, based on the current center
					// rank.
					InvenDeactive();

					BeforePriorityState = Priority;
					panel_Reinforce_Popup.gameObject.SetActive(true);
				}
				break;
			case selectedSlotType.Left:
				addItemCount(leftSlotCode, selectedSlotType.Left);
				if (centerSlotCode == 0)
				{
					break;
				}
				else
				{
					leftSlotCode = 0;
					leftSprite.spriteName = "01_gem_information_01";
					panel_Button_Reinforce.gameObject.SetActive(false);

					InvenDeactive();

					BeforePriorityState = Priority;
					panel_Reinforce_Popup.gameObject.SetActive(true);
				}
				break;
			case selectedSlotType.Right:

				addItemCount(rightSlotCode, selectedSlotType.Right);
				if (centerSlotCode == 0)
				{
					break;
				}
				else
				{
					rightSlotCode = 0;
					rightSprite.spriteName = "01_gem_information_01";
					panel_Button_Reinforce.gameObject.SetActive(false);

					InvenDeactive();

					BeforePriorityState = Priority;
					panel_Reinforce_Popup.gameObject.SetActive(true);
				}
				break;
		}
		panel_Item_Grid.GetComponent<NGUIGrid>().repositionNow = true;

	}

	/// <summary>
	/// Center and side slots use different marking before the shared Sort; any other slot type does
	/// not sort.
	/// </summary>
	private void SelectSlotSort(bool Priority, selectedSlotType type)
	{
		if (type == selectedSlotType.Center)
			CenterSlotSort(Priority);
		else if (type == selectedSlotType.Top || type == selectedSlotType.Left || type == selectedSlotType.Right)
			SideSlotSort(Priority);
	}

	/// <summary>
	/// Maps a stat type to its name prefix and filters the grid. allAttack, allDefense, allAssist
	/// and Invailed have no case and leave the grid unchanged.
	/// </summary>
	public void SeparatelySort(SoulStoneType type)
	{
		switch (type)
		{
			case SoulStoneType.magic:
				Deactivation(MAGIC);
				break;
			case SoulStoneType.speed:
				Deactivation(SPEED);
				break;
			case SoulStoneType.force:
				Deactivation(FORCE);
				break;
			case SoulStoneType.fatal:
				Deactivation(FATAL);
				break;
			case SoulStoneType.force_through:
				Deactivation(FORCE_THROUGH);
				break;
			case SoulStoneType.magic_through:
				Deactivation(MAGIC_THROUGHT);
				break;
			case SoulStoneType.strength:
				Deactivation(STRENGTH);
				break;
			case SoulStoneType.evasion:
				Deactivation(EVASION);
				break;
			case SoulStoneType.force_defense:
				Deactivation(FORCE_DEFENSE);
				break;
			case SoulStoneType.magic_defense:
				Deactivation(MAGIC_DEFENSE);
				break;
			case SoulStoneType.mana:
				Deactivation(MANA);
				break;
			case SoulStoneType.movement:
				Deactivation(MOVEMENT);
				break;
			case SoulStoneType.delay:
				Deactivation(DELAY);
				break;
			case SoulStoneType.mana_recover:
				Deactivation(MANA_RECOVER);
				break;
			case SoulStoneType.strength_recover:
				Deactivation(STRENGTH_RECOVER);
				break;
		}
	}
	/// <summary>
	/// Shows only items whose info text starts with the given stat name, whose gemType matches the
	/// checked filter (attack 1, defense 2, assist 3, otherwise 0), and whose count is above zero.
	/// The scroll bar is reset to the top first.
	/// </summary>
	private void Deactivation(string sout_type)
	{
		Transform item = null;
		byte itemType = 0;

		if (AttacItemButton.isChecked)
			itemType = 1;
		else if (SheldItemButton.isChecked)
			itemType = 2;
		else if (AssistItemButton.isChecked)
			itemType = 3;
		else
			itemType = 0;

		Scroll_Bar.GetComponent<NGUIScrollBar>().scrollValue = 0;

		for (int i = 0; i < panel_Item_Grid.childCount; i++)
		{
			item = panel_Item_Grid.GetChild(i);

			string itemInfo = item.FindChild("ItemInfo").GetComponent<NGUILabel>().text;
			string itemCount = item.FindChild("ItemCount").GetComponent<NGUILabel>().text;

			if (itemInfo.Substring(0, sout_type.Length) == sout_type && item.GetComponent<DHUIButton_SelectReinforcePopupItem>().gemType == itemType && int.Parse(itemCount) > 0)
				item.gameObject.SetActive(true);
			else
				item.gameObject.SetActive(false);
		}
		panel_Item_Grid.GetComponent<NGUIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Puts "Best_" once in front of the names of rank-0 gems that are in stock, which keeps them
	/// out of Sort's renaming.
	/// </summary>
	private void CenterSlotSort(bool priority)
	{
		Transform item = null;
		string SortSign = string.Empty;
		uint place = 0;
		int ea = 0;

		SortSign = "Best_";

		for (int i = 0; i < panel_Item_Grid.childCount; i++)
		{
			item = panel_Item_Grid.GetChild(i);
			place = item.GetComponent<DHUIButton_SelectReinforcePopupItem>().ItemCode;
			place = DHUniqueCodeInfo.GetLowCode(place);
			string strCount = item.FindChild("ItemCount").GetComponent<NGUILabel>().text;
			ea = int.Parse(strCount);
			if (place % 5 == 0 && ea > 0 && item.name.Substring(0, 5) != "Best_")
				item.name = SortSign + item.name;
		}

		Sort(priority);
	}

	/// <summary>
	/// Refreshes the greyed-out state first, then puts "upper_" once in front of greyed-out gems so
	/// Sort skips them.
	/// </summary>
	private void SideSlotSort(bool priority)
	{
		InvenDeactive();

		Transform item = null;
		uint place = 0;

		for (int i = 0; i < panel_Item_Grid.childCount; i++)
		{
			item = panel_Item_Grid.GetChild(i);
			place = item.GetComponent<DHUIButton_SelectReinforcePopupItem>().ItemCode;
			place = DHUniqueCodeInfo.GetLowCode(place);

			if (panel_Item_Grid.GetChild(i).FindChild("Deactive").gameObject.activeSelf && item.name.Substring(0, 6) != "upper_")
				item.name = "upper_" + item.name;
		}

		Sort(priority);
	}

	/// <summary>
	/// Gives each unmarked gem in stock a numeric prefix from its rank. With priority, rank 4 gets
	/// 1 and rank 1 gets 4; without it the order is reversed. For example, rank 2 becomes "3_" with
	/// priority and "2_" without.
	/// </summary>
	private void Sort(bool priority)
	{
		Transform item = null;
		uint place = 0;
		byte moveSpeed = (byte)0;
		byte unmoveSpeed = (byte)0;
		int ea = 0;

		for (int i = 0; i < panel_Item_Grid.childCount; i++)
		{
			item = panel_Item_Grid.GetChild(i);
			place = item.GetComponent<DHUIButton_SelectReinforcePopupItem>().ItemCode;

			place = DHUniqueCodeInfo.GetLowCode(place);
			string strCount = item.FindChild("ItemCount").GetComponent<NGUILabel>().text;
			ea = int.Parse(strCount);

			if (priority && item.name.Substring(0, 6) != "upper_"
			&& item.name.Substring(0, 5) != "Best_" && ea > 0)
			{
				// 가장 낮은자리부터 느리고, 빠른순으로
				switch (place % 5)
				{
					case 4:
						moveSpeed = 1;
						Organize(moveSpeed, item);
						break;
					case 3:
						moveSpeed = 2;
						Organize(moveSpeed, item);
						break;
					case 2:
						moveSpeed = 3;
						Organize(moveSpeed, item);
						break;
					case 1:
						moveSpeed = 4;
						Organize(moveSpeed, item);
						break;
				}
			}
			else if (!priority && item.name.Substring(0, 6) != "upper_"
			&& item.name.Substring(0, 5) != "Best_" && ea > 0)
			{
				switch (place % 5)
				{
					case 1:
						unmoveSpeed = 1;
						Organize(unmoveSpeed, item);
						break;
					case 2:
						unmoveSpeed = 2;
						Organize(unmoveSpeed, item);
						break;
					case 3:
						unmoveSpeed = 3;
						Organize(unmoveSpeed, item);
						break;
					case 4:
						unmoveSpeed = 4;
						Organize(unmoveSpeed, item);
						break;
				}
			}
			else
				continue;
		}
	}

	/// <summary>
	/// Names that do not start with "It" already carry a one-digit prefix and underscore, which are
	/// removed before the new one is added; for example, "3_Item_..." becomes "1_Item_...".
	/// </summary>
	private void Organize(byte Org, Transform item)
	{
		if (item.name.Substring(0, 2) != "It")
		{
			item.name = item.name.Substring(2, item.name.Length - 2);
		}
		item.name = Org + "_" + item.name;
	}

	/// <summary>
	/// An item is greyed out when its rank is above the center gem's rank or is 0. For example,
	/// with a center of rank 3, rank 4 is greyed out and rank 2 stays available.
	/// </summary>
	private void InvenDeactive()
	{
		for (int i = 0; i < panel_Item_Grid.childCount; i++)
		{
			uint itemCode = panel_Item_Grid.GetChild(i).GetComponent<DHUIButton_SelectReinforcePopupItem>().ItemCode;

			uint centerGrade = DHUniqueCodeInfo.GetLowCode(centerSlotCode) % 5;
			uint itemPoupGrade = DHUniqueCodeInfo.GetLowCode(itemCode) % 5;

			if (centerGrade < itemPoupGrade || itemPoupGrade == 0)
				panel_Item_Grid.GetChild(i).FindChild("Deactive").gameObject.SetActive(true);
			else
				panel_Item_Grid.GetChild(i).FindChild("Deactive").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// For the center slot, a rank-0 gem is rejected before any state changes. Otherwise the cost
	/// is the rank, so a low code of 12 costs 2 soul stones.
	/// </summary>
	public void SelectReinforcePopupItem(uint ItemCode, Transform PopupItem)
	{
		uint itemRank = DHUniqueCodeInfo.GetLowCode(ItemCode);

		if (selectedSlot == selectedSlotType.Center)
		{
			if (itemRank % 5 == 0)
			{
				NGUILabel noticeMsg1 = noticePopup.FindChild("NoticeMessage").GetComponent<NGUILabel>();
				noticeMsg1.text = DHLocalization.getString("soul5");
				noticePopup.gameObject.SetActive(true);

				return;
			}
			else
			{
				soulCost = (int)itemRank % 5;
				ConfirmMessage.text = string.Format(DHLocalization.getString("soul7"), soulCost);
			}
		}

		string spriteName = PopupItem.FindChild("ItemIcon").GetComponent<NGUISprite>().spriteName;  // 젬 종류 확인
		// The selected gem's local count is lowered below when it is placed, so the rebuilt grid
		// shows one fewer.
		DHItemData reinforceItem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, ItemCode);
		switch (selectedSlot)
		{
			case selectedSlotType.Center:
				// Putting a gem in the center returns every slotted gem first, through
				// addAllItemCount.
				addItemCount(centerSlotCode, selectedSlotType.Center);
				centerSlotCode = ItemCode;
				centerSprite.spriteName = spriteName;
				topSprite.spriteName = "01_gem_information_01";
				leftSprite.spriteName = "01_gem_information_01";
				rightSprite.spriteName = "01_gem_information_01";
				explain.text = DHLocalization.getString("soul8");
				reinforceItem.Count = reinforceItem.Count - 1;
				break;

			case selectedSlotType.Top:
				// Side gems must have a rank from 1 up to the center's rank; otherwise the notice
				// is shown and the slot is unchanged.
				if (itemRank % 5 > DHUniqueCodeInfo.GetLowCode(centerSlotCode) % 5 || (itemRank % 5) == 0)
				{
					NGUILabel noticeMsg2 = noticePopup.FindChild("NoticeMessage").GetComponent<NGUILabel>();
					noticeMsg2.text = DHLocalization.getString("soul9");
					noticePopup.gameObject.SetActive(true);
				}
				else
				{
					addItemCount(topSlotCode, selectedSlotType.Top);
					topSlotCode = ItemCode;
					topSprite.spriteName = spriteName;
					reinforceItem.Count = reinforceItem.Count - 1;
				}
				break;

			case selectedSlotType.Left:
				if (itemRank % 5 > DHUniqueCodeInfo.GetLowCode(centerSlotCode) % 5 || (itemRank % 5) == 0)
				{
					NGUILabel noticeMsg3 = noticePopup.FindChild("NoticeMessage").GetComponent<NGUILabel>();
					noticeMsg3.text = DHLocalization.getString("soul9");
					noticePopup.gameObject.SetActive(true);
				}
				else
				{
					addItemCount(leftSlotCode, selectedSlotType.Left);
					leftSlotCode = ItemCode;
					leftSprite.spriteName = spriteName;
					reinforceItem.Count = reinforceItem.Count - 1;
				}
				break;
			case selectedSlotType.Right:
				if (itemRank % 5 > DHUniqueCodeInfo.GetLowCode(centerSlotCode) % 5 || (itemRank % 5) == 0)
				{
					NGUILabel noticeMsg4 = noticePopup.FindChild("NoticeMessage").GetComponent<NGUILabel>();
					noticeMsg4.text = DHLocalization.getString("soul9");
					noticePopup.gameObject.SetActive(true);
				}
				else
				{
					addItemCount(rightSlotCode, selectedSlotType.Right);
					rightSlotCode = ItemCode;
					rightSprite.spriteName = spriteName;
					reinforceItem.Count = reinforceItem.Count - 1;
				}
				break;
		}
		// Every path that gets here, rejected ones included, recalculates the chance, rebuilds the
		// grid and closes the popup.
		calcChance();
		InitializePoupItem();
		panel_Reinforce_Popup.gameObject.SetActive(false);

		// The reinforce button appears only when all four slots hold a gem.
		if (centerSlotCode != 0 && topSlotCode != 0 && leftSlotCode != 0 && rightSlotCode != 0)
		{
			panel_Button_Reinforce.gameObject.SetActive(true);
			explain.text = DHLocalization.getString("soul10");
		}
	}

	/// <summary>
	/// Each filled side slot adds 33 minus 10 per rank below the center, and a full set adds 1. For
	/// example, a center of 4 with sides 3, 3 and 2 gives 23 + 23 + 13 + 1 = 60%, and four rank-4
	/// gems give 100%. Empty slots count as -1 and add nothing.
	/// </summary>
	private void calcChance()
	{
		int Percent = 0;
		int centerSlot = -1;
		int topSlot = -1;
		int leftSlot = -1;
		int rightSlot = -1;

		if (centerSlotCode != 0)
			centerSlot = (int)DHUniqueCodeInfo.GetLowCode(centerSlotCode) % 5;
		if (topSlotCode != 0)
			topSlot = (int)DHUniqueCodeInfo.GetLowCode(topSlotCode) % 5;
		if (leftSlotCode != 0)
			leftSlot = (int)DHUniqueCodeInfo.GetLowCode(leftSlotCode) % 5;
		if (rightSlotCode != 0)
			rightSlot = (int)DHUniqueCodeInfo.GetLowCode(rightSlotCode) % 5;

		if (centerSlot > 0)
		{
			if (topSlot > 0)
				Percent = Percent + 33 - (centerSlot - topSlot) * 10;

			if (leftSlot > 0)
				Percent = Percent + 33 - (centerSlot - leftSlot) * 10;

			if (rightSlot > 0)
				Percent = Percent + 33 - (centerSlot - rightSlot) * 10;

			if (topSlot >= 1 && leftSlot >= 1 && rightSlot >= 1)
				Percent = Percent + 1;

			if (topSlot < 1 && leftSlot < 1 && rightSlot < 1)
				Percent = 0;

			reinforce_Chance.gameObject.SetActive(true);
		}
		else
		{
			Percent = 0;
			reinforce_Chance.gameObject.SetActive(false);
		}

		reinforce_Chance.text = Percent + "%";
	}

	/// <summary>
	/// A center request returns all four slotted gems. A side request returns only that slot's gem,
	/// and only when the slot is filled.
	/// </summary>
	private void addItemCount(uint slotCode, selectedSlotType slotType)
	{
		if (slotType == selectedSlotType.Center)
		{
			addAllItemCount();
		}
		else
		{
			if (slotCode != 0)
			{
				DHItemData addItem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, slotCode);
				addItem.Count = addItem.Count + 1;
			}
		}
	}

	private void addAllItemCount()
	{
		if (centerSlotCode != 0)
		{
			DHItemData addItem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, centerSlotCode);
			addItem.Count = addItem.Count + 1;
		}
		if (topSlotCode != 0)
		{
			DHItemData addItem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, topSlotCode);
			addItem.Count = addItem.Count + 1;
		}
		if (leftSlotCode != 0)
		{
			DHItemData addItem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, leftSlotCode);
			addItem.Count = addItem.Count + 1;
		}
		if (rightSlotCode != 0)
		{
			DHItemData addItem = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.StatusGem, rightSlotCode);
			addItem.Count = addItem.Count + 1;
		}
	}

	private void InitGrid()
	{
		// Fixed position and clip size for the scrolling inventory panel.
		panel_item_inven.transform.localPosition = new Vector3(-209, -66, -2);
		panel_item_inven.GetComponent<NGUIPanel>().clipRange = new Vector4(0, 0, 900, 470);
	}
}
