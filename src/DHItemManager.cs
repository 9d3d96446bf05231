using System.Collections.Generic;

/// <summary>
/// The main menu's shop: heroes, their skins and the status gems, built from the design tables (UnitStatus, GemStatus),
/// with how many of each the player owns; and the spell scrolls' sale, from the web server's promotion.
/// </summary>
public class DHItemManager
{
	public enum Mode_Shop
	{
		Heroes,
		Costume,
		StatusGem,
	}

	/// <summary>
	/// The kind of an item: the high code of its unique code. The promotion's sale table is read by it.
	/// </summary>
	public enum KIND_OF_ITEM
	{
		HERO = 3,
		SKIN = 4,
		GEM = 5,
		SPELL = 12,
	}

	Dictionary<Mode_Shop, Dictionary<uint, DHItemData>> contShop;
	DHResInfoTable_UnitStatus builtFrom;

	#region Shop items
	/// <summary>
	/// The items of a shop, by code; null while the design tables are not loaded.
	/// </summary>
	public Dictionary<uint, DHItemData> GetItemList(Mode_Shop Mode)
	{
		DHResourceInfoManager tables = DHResourceInfoManager.Singleton;
		if (null == tables.infoTable_UnitStatus || null == tables.infoTable_GemStatus)
			return null;
		if (null == contShop || builtFrom != tables.infoTable_UnitStatus)
			Build(tables);
		return contShop[Mode];
	}

	public DHItemData GetShopItemData(Mode_Shop Mode, uint Code)
	{
		Dictionary<uint, DHItemData> items = GetItemList(Mode);
		DHItemData item;
		if (null == items || false == items.TryGetValue(Code, out item))
			return null;
		return item;
	}

	/// <summary>
	/// How many heroes the player owns.
	/// </summary>
	public int GetHeroCount()
	{
		int count = 0;
		Dictionary<uint, DHItemData> heroes = GetItemList(Mode_Shop.Heroes);
		if (null != heroes)
		{
			foreach (DHItemData hero in heroes.Values)
			{
				if (0 < hero.Count)
					count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Sets what the player owns (the web server's user info): the listed counts, and 0 for every other item.
	/// </summary>
	public void SetOwnedItems(IEnumerable<KeyValuePair<uint, int>> Owned)
	{
		foreach (Mode_Shop mode in new Mode_Shop[] { Mode_Shop.Heroes, Mode_Shop.Costume, Mode_Shop.StatusGem })
		{
			Dictionary<uint, DHItemData> items = GetItemList(mode);
			if (null == items)
				return;
			foreach (DHItemData item in items.Values)
				item.Count = 0;
		}

		foreach (KeyValuePair<uint, int> owned in Owned)
		{
			DHItemData item = GetShopItemData(ModeOf(owned.Key), owned.Key);
			if (null != item)
				item.Count = owned.Value;
		}
	}

	static Mode_Shop ModeOf(uint Code)
	{
		switch ((KIND_OF_ITEM)DHUniqueCodeInfo.GetHighCode(Code))
		{
		case KIND_OF_ITEM.SKIN:	return Mode_Shop.Costume;
		case KIND_OF_ITEM.GEM:	return Mode_Shop.StatusGem;
		}
		return Mode_Shop.Heroes;
	}

	/// <summary>
	/// Heroes from UnitStatus (with their event prices), each hero's skins (rated NORMAL up, one fewer than its looks:
	/// the first look is the hero's own), and the gems of GemStatus.
	/// </summary>
	void Build(DHResourceInfoManager Tables)
	{
		Dictionary<uint, DHItemData> heroes = new Dictionary<uint, DHItemData>();
		Dictionary<uint, DHItemData> skins = new Dictionary<uint, DHItemData>();
		Dictionary<uint, DHItemData> gems = new Dictionary<uint, DHItemData>();

		foreach (KeyValuePair<uint, DHResInfo_UnitStatus> pair in Tables.infoTable_UnitStatus.contResourceInfo)
		{
			if ((uint)KIND_OF_ITEM.HERO != DHUniqueCodeInfo.GetHighCode(pair.Key))
				continue;

			DHResInfo_UnitStatus unit = pair.Value;
			heroes.Add(pair.Key, new DHItemData(pair.Key, unit.Cost_EventGameMoney, unit.Cost_GUIEventGameCash, (uint)unit.SkinItemAmount));

			for (int rating = (int)DHHeroCommon.RATINGS.NORMAL; rating < unit.SkinItemAmount; rating++)
			{
				uint skinCode = DHUniqueCodeInfo.MakeUniqueCode((uint)KIND_OF_ITEM.SKIN, DHUniqueCodeInfo.GetMiddleCode(pair.Key), (uint)rating);
				skins.Add(skinCode, new DHItemData(skinCode, 0, 0, 0));
			}
		}

		foreach (uint code in Tables.infoTable_GemStatus.contResourceInfo.Keys)
			gems.Add(code, new DHItemData(code, 0, 0, 0));

		contShop = new Dictionary<Mode_Shop, Dictionary<uint, DHItemData>>();
		contShop[Mode_Shop.Heroes] = heroes;
		contShop[Mode_Shop.Costume] = skins;
		contShop[Mode_Shop.StatusGem] = gems;
		builtFrom = Tables.infoTable_UnitStatus;
	}
	#endregion

	#region Spell scroll sale
	/// <summary>
	/// A discount on every spell scroll: the promotion's sale percent for the kind SPELL.
	/// </summary>
	public bool All_DisCountSpell
	{
		get { return 0 != DisCountSpell_Percent; }
	}

	public uint DisCountSpell_Percent
	{
		get
		{
			DHClientData client = DHNetworkManager.Singleton.ClientData;
			return null == client ? 0u : client.promotion.GetSale((int)KIND_OF_ITEM.SPELL);
		}
	}

	/// <summary>
	/// Whether a scroll (its SkillStatus code) sells at its event price: during the shop's event, when the table gives
	/// it an event price below its price.
	/// </summary>
	public bool SpellPromotionJudgMent(uint ScrollCode)
	{
		DHClientData client = DHNetworkManager.Singleton.ClientData;
		if (null == client || false == client.isShopEventImage)
			return false;

		DHSkillStatusBase status = ScrollStatus(ScrollCode);
		return null != status && 0f < status.eventScrollPrice && status.eventScrollPrice < status.scrollPrice;
	}

	/// <summary>
	/// The sale of a scroll (by its low code), or null when it has none.
	/// </summary>
	public PromotionSpellScroll GetPromotionSpellData(uint LowCode)
	{
		uint scrollCode = DHUniqueCodeInfo.MakeUniqueCode((uint)KIND_OF_ITEM.SPELL, ScrollInfo.MIDDLECODE_SCROLL, LowCode);
		if (false == SpellPromotionJudgMent(scrollCode))
			return null;
		return new PromotionSpellScroll((int)ScrollStatus(scrollCode).eventScrollPrice);
	}

	/// <summary>
	/// A scroll's status at level 1, where its prices are.
	/// </summary>
	static DHSkillStatusBase ScrollStatus(uint ScrollCode)
	{
		DHResInfoTable_SkillStatus table = DHResourceInfoManager.Singleton.infoTable_SkillStatus;
		DHResInfo_SkillStatus info;
		if (null == table || false == table.contResourceInfo.TryGetValue(ScrollCode, out info))
			return null;
		return info.contStatusPerLevel[1];
	}
	#endregion
}
