/*
 * Marks each hero of one force as able to use this item shop, on roughly a one-second fixed-step
 * cycle: a living hero qualifies inside a squared radius, and a dead hero always qualifies. The
 * force codes and the delay accumulator go into snapshots, and the flag pass reruns after
 * recovery. A separate coroutine cycles idle animations every five seconds.
 */
#region

using System.Collections;
using UnityEngine;

#endregion

public class DHComponent_HeroItemShop : DHComponentBase, DHISnapshotHelper {
	private const float DELAY_TIME = 1.0f;
	public DHGameDataDefine.Force forceCode = DHGameDataDefine.Force.Invalid;
	public DHGameDataDefine.Force tradeForce = DHGameDataDefine.Force.Invalid;

	private static string stringNameOfUpdatee = "DHItemShopChecker";

	public override bool Initialize() {
		StartCoroutine(PlayRandomIdleAnimation());
		return true;
	}


	private float currentDelay;
	private Transform selfTransform;

	protected override void Awake() {
		base.Awake();

		currentDelay = 0;
		selfTransform = transform;
	}

	public override void UpdateStep(float FixedTime) {
		// The flag pass runs on the step after the accumulated time exceeds DELAY_TIME. That step
		// adds no time before the reset.
		if (currentDelay <= DELAY_TIME) {
			currentDelay += DHFixedUpdator.currentStepDelta;
		}
		else {
			SetupEnableUseHeroItemShop();
			currentDelay = 0;
		}
	}

	/*=================================================================*/

	#region DHISnapshotHelper Interface

	public void Encrypt(DHSnapShot SnapData) {
		// The record order must match Decrypt. Saving currentDelay keeps the timer phase across a
		// restore.
		SnapData.Record((int) forceCode);

		SnapData.Record(currentDelay);

		SnapData.Record((int) tradeForce);
	}

	public void Decrypt(DHSnapShot SnapData) {
		forceCode = (DHGameDataDefine.Force) SnapData.ReadInt();

		currentDelay = SnapData.ReadSingle();

		tradeForce = (DHGameDataDefine.Force) SnapData.ReadInt();
	}

	public void InitToSnapShotRecoveredState() {
		// The per-hero flags are not in this snapshot, so they are recomputed from the restored
		// force code.
		SetupEnableUseHeroItemShop();
	}

	public void CheckForSyncResult() {
	}

	public void Update() {
	}

	public string NameOfUpdatee() {
		return stringNameOfUpdatee;
	}

	#endregion

	/*=================================================================*/

	private void OnDestroy() {
	}

	protected override void SetType() {
		type = DHGameDataDefine.ComponentType.ComponentType_GamePlay_Common_HeroItemShop;
	}

	public void OnEventClick() {
		DHScene_GamePlay.Singleton.uiShopEvent.PanelShop.gameObject.SetActive(true);
	}

	public bool EnableTrade(DHUnitEntity Target) {
		if (null == Target) {
			return false;
		}

		// With the default Invalid tradeForce, only a unit whose ForceCode is also Invalid passes.
		if (Target.ForceCode != tradeForce) {
			return false;
		}

		return true;
	}

	private void SetupEnableUseHeroItemShop() {
		DHScene_GamePlay currScene = DHGameManager.Singleton.currScene as DHScene_GamePlay;

		DHGamePlay_TeamInfo teamInfo = DHGameWorld.Singleton.GetTeamInfoByForce(forceCode);

		foreach (DHUnitEntity currEntity in teamInfo.contHero) {

			if (null == currEntity) {
				continue;
			}

			if (currEntity.IsAlive) {
				// Squared distance is compared against a squared radius, so no square root is
				// needed. The strict less-than means a hero exactly on the radius gets false.
				float rangeSQR2 = DHGlobalData.Singleton.gameData.settings.enableTradeRadiusSQR2;
				float distanceSQR = (currEntity.Position - selfTransform.position).sqrMagnitude;

				if (distanceSQR < rangeSQR2) {
					currEntity.enableUseHeroItemShop = true;
				} else {
					currEntity.enableUseHeroItemShop = false;
				}
			} else {
				currEntity.enableUseHeroItemShop = true;
			}
		}
	}

	IEnumerator PlayRandomIdleAnimation() {
		while (true) {
			yield return new WaitForSeconds(5f);
			// The upper bound is exclusive, so values 0–66 (67%) play Idle and 67–99 (33%) play
			// Idle2.
			int Result = UnityEngine.Random.Range(0, 100);
			if (Result < 67) {
				unitEntity.AnimComponent.PlayAnimation("Idle");
			}
			else {
				unitEntity.AnimComponent.PlayAnimation("Idle2");
			}
		}
	}
}
