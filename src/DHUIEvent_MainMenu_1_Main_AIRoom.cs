using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The room of a single play against an AI hero (Panel_AIRoom): the player's hero, the AI's hero, the two spell
/// scrolls bought for the match with gold, and the start. The match itself is played without the game server.
/// </summary>
public class DHUIEvent_MainMenu_1_Main_AIRoom
{
	/// <summary>
	/// The room's buttons. HeroChange has the value of DHUIEvent_MainMenu_1_Main_PvPRoom.RoomMenu.HeroChange: the hero
	/// buttons serve both rooms.
	/// </summary>
	public enum RoomMenu
	{
		Invalid = -1,
		Exit,
		GameStart,
		HeroChange,
	}

	/// <summary>
	/// The buttons of the AI player's slot: its previous or next hero.
	/// </summary>
	public enum HeroMenu
	{
		Invalid = -1,
		PrevHero,
		NextHero,
	}

	DHUIEvent_MainMenu ownerEvent;
	Transform panel_AIRoom;

	private DHUIEvent_MainMenu_1_Main_AIRoom() {}
	public DHUIEvent_MainMenu_1_Main_AIRoom(DHUIEvent_MainMenu Owner)
	{
		ownerEvent = Owner;
	}

	public bool Initialize()
	{
		panel_AIRoom = ownerEvent.panel_Center.FindChild("Panel_AIRoom");
		return true;
	}

	/// <summary>
	/// The room opens with the heroes and the scrolls' prices; the AI takes another hero than the player's.
	/// </summary>
	public void Open()
	{
		DHMyInfoManager myInfo = DHMyInfoManager.Singleton;
		List<uint> heroes = Heroes();
		if (false == heroes.Contains(myInfo.selectedEnemyAIHero))
			myInfo.selectedEnemyAIHero = heroes.Find(hero => hero != DHNetworkManager.Singleton.ClientData.UserData.Hero);
		ShowHeroes();

		foreach (DHButton_SelectBoost scroll in panel_AIRoom.FindChild("Scrolls").GetComponentsInChildren<DHButton_SelectBoost>(true))
			scroll.BoostInit();
		ShowScrolls();
	}

	static List<uint> Heroes()
	{
		List<uint> heroes = new List<uint>(DHMyInfoManager.Singleton.ItemManager.GetItemList(DHItemManager.Mode_Shop.Heroes).Keys);
		heroes.Sort();
		return heroes;
	}

	void ShowHeroes()
	{
		ShowHero(panel_AIRoom.FindChild("MyHero"), DHNetworkManager.Singleton.ClientData.UserData.Hero);
		ShowHero(panel_AIRoom.FindChild("EnemyHero"), DHMyInfoManager.Singleton.selectedEnemyAIHero);
	}

	static void ShowHero(Transform Slot, uint Hero)
	{
		int index = (int)DHUniqueCodeInfo.GetMiddleCode(Hero) - 3;
		bool valid = 0 <= index && index < DHHeroDataDefine.Heros.GetLength(0);
		Slot.FindChild("Hero").GetComponent<NGUISprite>().spriteName = valid ? DHHeroDataDefine.Heros[index, (int)DHHeroUtility.eSting.WithOuterLine] : string.Empty;
		Slot.FindChild("Name").GetComponent<NGUILabel>().text = valid ? DHHeroDataDefine.Heros[index, (int)DHHeroUtility.eSting.Name] : string.Empty;
	}

	/// <summary>
	/// The two scroll slots of the single play.
	/// </summary>
	void ShowScrolls()
	{
		ScrollInfo scrolls = DHMyInfoManager.Singleton.scrollInfo;
		panel_AIRoom.FindChild("SingleBoost1").GetComponent<NGUISprite>().spriteName = scrolls.SingleScrollSprName(scrolls.scroll1);
		panel_AIRoom.FindChild("SingleBoost2").GetComponent<NGUISprite>().spriteName = scrolls.SingleScrollSprName(scrolls.scroll2);
	}

	/// <summary>
	/// The AI player's hero, one of the shop's heroes in turn.
	/// </summary>
	public void AIPlayerMenu(int playerSlotNumber, HeroMenu selectMenu)
	{
		List<uint> heroes = Heroes();
		int index = heroes.IndexOf(DHMyInfoManager.Singleton.selectedEnemyAIHero);
		if (HeroMenu.PrevHero == selectMenu)
			index--;
		else if (HeroMenu.NextHero == selectMenu)
			index++;
		DHMyInfoManager.Singleton.selectedEnemyAIHero = heroes[(index + heroes.Count) % heroes.Count];
		ShowHeroes();
	}

	/// <summary>
	/// Leaving gives back the gold of the scrolls chosen; the start starts the single play; a hero button (value: the
	/// hero's middle code) takes that hero when the player owns it.
	/// </summary>
	public void AIRoomMenuSelect(RoomMenu selectMenu, int value)
	{
		switch (selectMenu)
		{
		case RoomMenu.Exit:
			string noScroll = DHMyInfoManager.Singleton.scrollInfo.SingleScrollSprName(ScrollInfo.ScrollType.Invalid);
			foreach (DHButton_SelectBoost scroll in panel_AIRoom.FindChild("Scrolls").GetComponentsInChildren<DHButton_SelectBoost>(true))
			{
				if (noScroll != scroll.AI_CurrentSelectSpellItem())
					scroll.SendMessage("OnClick");
				scroll.RoomExit();
			}
			ownerEvent.OpenPanel(DHUIEvent_MainMenu.Panel_Main.Main);
			break;

		case RoomMenu.GameStart:
			ownerEvent.ownerScene.StartGame(false, BattleFieldCommon.Operations.ROOM_WARINFO.Type_Normal);
			break;

		case RoomMenu.HeroChange:
			uint hero = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.HERO, (uint)value, 0u);
			DHItemData item = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, hero);
			if (null == item || 1 > item.Count)
				break;
			DHUserData user = DHNetworkManager.Singleton.ClientData.UserData;
			user.Hero = hero;
			if (DHUniqueCodeInfo.GetMiddleCode(DHMyInfoManager.Singleton.SelectHeroSkinItem) == (uint)value)
				user.Skin = DHMyInfoManager.Singleton.SelectHeroSkinItem;
			else
				user.Skin = 0;
			user.HeroSkin = (int)DHUniqueCodeInfo.GetLowCode(user.Skin);
			ShowHeroes();
			break;
		}
	}

	/// <summary>
	/// The single play starts: the loading scene loads the match.
	/// </summary>
	public void StartGame()
	{
		DHNetworkManager.Singleton.isNetworkPlay = false;
		DHMyInfoManager.Singleton.skin = DHNetworkManager.Singleton.ClientData.UserData.HeroSkin;
		DHGameManager.Singleton.RegisterLoadingScene(DHSceneBase.Type.GamePlay, DHSceneBase.SCENENAME_GAMEPLAY, null);
		Application.LoadLevel(DHSceneBase.SCENENAME_LOADING);
	}
}
