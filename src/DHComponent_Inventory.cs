using UnityEngine;

/// <summary>
/// A hero's in-match gold and items: the gold that the mission gives at the start and the income of each interval
/// (global settings), the items bought (INVENTORY_CAPACITY_MAX slots) and the sum of their status.
/// </summary>
public class DHComponent_Inventory : DHComponentBase
{
	public int Money;
	public DHStatusData sumOfStatus = new DHStatusData();
	public DHHeroItemBase[] contItem = new DHHeroItemBase[DHGameDataDefine.INVENTORY_CAPACITY_MAX];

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
	/// Buys an item of the HeroItem table into the first free slot: not when the gold is short, the hero's level is
	/// below the item's, or every slot is taken.
	/// </summary>
	public bool BuyItem(uint ItemCode)
	{
		DHResInfo_HeroItem info;
		if (false == DHResourceInfoManager.Singleton.infoTable_HeroItem.contResourceInfo.TryGetValue(ItemCode, out info))
			return false;

		int price = info.data.getSoulToBuy();
		if (Money < price || unitEntity.level < info.data.trade.requiredHeroLevel)
			return false;

		int slot = System.Array.IndexOf(contItem, null);
		if (slot < 0)
			return false;

		Money -= price;
		contItem[slot] = info.data;
		sumOfStatus = sumOfStatus + info.data.status;
		unitEntity.Combat.RefreshStatus();
		return true;
	}
}
