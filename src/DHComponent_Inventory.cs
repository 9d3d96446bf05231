using UnityEngine;

/// <summary>
/// A hero's in-match gold and items: the gold that the mission gives at the start and the income of each interval
/// (global settings), the items bought (INVENTORY_CAPACITY_MAX slots, each with its count) and the sum of their status.
/// </summary>
public class DHComponent_Inventory : DHComponentBase
{
	public int Money;
	public DHStatusData sumOfStatus = new DHStatusData();
	public DHHeroItemBase[] contItem = new DHHeroItemBase[DHGameDataDefine.INVENTORY_CAPACITY_MAX];
	public int[] contItemCount = new int[DHGameDataDefine.INVENTORY_CAPACITY_MAX];

	float elapsedIncomeTime;

	public override bool Initialize()
	{
		Money = DHGameWorld.Singleton.mission.givenMoneyAtStarted;
		return true;
	}

	public override void UpdateStep(float FixedTime)
	{
		DHGameDataDefine.Settings settings = DHGlobalData.Singleton.gameData.settings;

		elapsedIncomeTime += FixedTime;
		while (settings.gainInPlayMoneyTimeInterval > 0f && elapsedIncomeTime >= settings.gainInPlayMoneyTimeInterval)
		{
			elapsedIncomeTime -= settings.gainInPlayMoneyTimeInterval;
			Money = System.Math.Min(settings.inPlayMoneyMax, Money + (int)settings.gainInPlayMoneyPerTick);
		}
	}

	/// <summary>
	/// Buys an item of the HeroItem table onto a slot of the same item that has room (InventorySlotCapacityMax), else
	/// into the first free slot as an item of its own: not when the gold is short, the hero's level is below the
	/// item's, the hero has as many as it may (EnablePossessionCountMax), or no slot has room. -1: no limit.
	/// </summary>
	public bool BuyItem(uint ItemCode)
	{
		DHResInfo_HeroItem info;
		if (false == DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo.TryGetValue(ItemCode, out info))
			return false;

		int price = info.data.getSoulToBuy();
		if (Money < price || unitEntity.level < info.data.trade.requiredHeroLevel)
			return false;

		DHHeroItemBase.Trade trade = info.data.trade;
		int owned = 0;
		int slot = -1;
		for (int i = 0; i < contItem.Length; ++i)
		{
			if (null == contItem[i] || contItem[i].code != ItemCode)
				continue;
			owned += contItemCount[i];
			if (slot < 0 && (trade.maxInventorySlotCapacity < 0 || contItemCount[i] < trade.maxInventorySlotCapacity))
				slot = i;
		}
		if (trade.maxEnablePossessionCount >= 0 && owned >= trade.maxEnablePossessionCount)
			return false;

		if (slot < 0)
			slot = System.Array.IndexOf(contItem, null);
		if (slot < 0)
			return false;

		Money -= price;
		if (null == contItem[slot])
		{
			contItem[slot] = DHHeroItemBase.Create(info.type, ItemCode);
			contItem[slot].trade = trade;
			contItem[slot].status = (DHStatusData)info.data.status.Clone();
		}
		++contItemCount[slot];
		sumOfStatus = sumOfStatus + info.data.status;
		unitEntity.Combat.RefreshStatus();
		return true;
	}
}
