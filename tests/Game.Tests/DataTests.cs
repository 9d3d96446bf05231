using System.Collections;
using UnityEngine;
using Xunit;

public class DataTests : Frames
{
	class Runner : MonoBehaviour
	{
	}

	/// <summary>Loads every design table as the game does: the manager's coroutine, run by the frame loop.</summary>
	static DHResourceInfoManager LoadTables(AssetBundle Bundle = null)
	{
		DHGlobalData.Singleton.targetAssetBundle = Bundle;
		DHResourceInfoManager manager = DHResourceInfoManager.Singleton;
		new GameObject("Loader").AddComponent<Runner>().StartCoroutine(manager.StartLoadResourceInfo());
		Assert.True(Player.RunUntil(() => manager.isLoaded, 100));
		return manager;
	}

	[Fact]
	public void EveryTableLoadsFromResources()
	{
		DHResourceInfoManager m = LoadTables();
		Assert.Equal(0, m.failedCount);
		Assert.NotNull(DHGlobalData.Singleton.gameData);
		foreach (ICollection table in new ICollection[] {
			m.infoTable_Action.contResourceInfo, m.infoTable_CachePrefab.contResourceInfo, m.infoTable_GUIBoostItem.contResourceInfo,
			m.infoTable_GUIGameCash.contResourceInfo, m.infoTable_GUIGameMoney.contResourceInfo, m.infoTable_GUIGemSlot.contResourceInfo,
			m.infoTable_GUIMainMessage.contResourceInfo, m.infoTable_GUIPlayMessage.contResourceInfo, m.infoTable_GUIPopupMessage.contResourceInfo,
			m.infoTable_GemStatus.contResourceInfo, m.infoTable_HeroItem.contResourceInfo, m.infoTable_HeroItemComposition.contResourceInfo,
			m.infoTable_HeroItemRecommend.contResourceInfo, m.infoTable_Mission.contResourceInfo, m.infoTable_SkillStatus.contResourceInfo,
			m.infoTable_SocketBone.contResourceInfo, m.infoTable_Sound.contResourceInfo, m.infoTable_User.contResourceInfo,
			m.infoTable_UnitStatus.contResourceInfo })
			Assert.True(table.Count >= 2);
	}
}
