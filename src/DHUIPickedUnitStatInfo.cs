/*
 * Shows a chosen hero's stats broken down by source (base, initial, insignia, item, buff) along
 * with the current totals. Each part is an optional child shower component looked up in Start. A
 * loop hosted by DHCoroutineManager feeds every shower it found from targetUnit about once per
 * second. SetPlayer retargets the display by room slot. If no target has been set when the loop
 * starts, the local character is used instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHUIPickedUnitStatInfo : MonoBehaviour
{
    DHUnitEntity targetUnit;
    DHUIStatusDataShower baseStat;
    DHUIStatusDataShower initial;
    DHUIStatusDataShower insignia;
    DHUIStatusDataShower item;
    DHUIStatusDataShower buff;
    DHUICurrentStatusDataShower currentStat;

    GameObject currentGameObject;

    NGUILabel label_Name;

	public DHUIPickedUnitStatInfo()
	{
	
	}

	public void Awake()
	{
        // The GameObject is cached so the loop can tell, through Unity's null comparison, when it
        // has been destroyed.
        currentGameObject = this.gameObject;
	}
	public void Start () 
	{
        Transform temp = transform.FindChild("Base");
        if(temp != null)
        {
            baseStat = temp.GetComponent<DHUIStatusDataShower>();
        }

        temp = transform.FindChild("Initial");
        if(temp != null)
        {
            initial = temp.GetComponent<DHUIStatusDataShower>();
        }

        temp = transform.FindChild("Insignia");
        if(temp != null)
        {
            insignia = temp.GetComponent<DHUIStatusDataShower>();
        }

        temp = transform.FindChild("Item");
        if(temp != null)
        {
            item = temp.GetComponent<DHUIStatusDataShower>();
        }

        temp = transform.FindChild("Buff");
        if(temp != null)
        {
            buff = temp.GetComponent<DHUIStatusDataShower>();
        }

        temp = transform.FindChild("CurStatus");
        if(temp != null)
        {
            currentStat = temp.GetComponent<DHUICurrentStatusDataShower>();
        }

        if (label_Name == null)
        {
            label_Name = transform.FindChild("Label_Name").GetComponent<NGUILabel>();
        }

        DHCoroutineManager.PlayCoroutine(ShowingInfo());
	}

    public void OnEnable()
    {
        if (label_Name == null)
        {
            // On first activation OnEnable runs before Start, so the label is normally cached here
            // first.
            label_Name = transform.FindChild("Label_Name").GetComponent<NGUILabel>();
        }

        // targetUnit is null on the first enable unless SetPlayer ran earlier, so in that case the
        // name appears only on a later enable.
        if (label_Name != null && targetUnit != null)
        {
            label_Name.text = "ID = " + targetUnit.linkedUserData.Nickname;
        }
    }

    IEnumerator ShowingInfo()
    {
        DHScene_GamePlay GP = DHGameManager.Singleton.currScene as DHScene_GamePlay;

        if (targetUnit == null)
        {
            // This fallback is applied only when the loop starts. Later calls to SetPlayer replace
            // targetUnit, and because the loop reads targetUnit on every refresh, the change shows
            // within about a second.
            targetUnit = GP.myCharacter;
        }

        // Uses the same timer as the hero status panel: an immediate first refresh, then roughly
        // one per second while active, with the timer frozen while inactive.
        float ElapsedTime = 2.0f;

        while (null != currentGameObject)
        {
            // 파괴 예정이므로 Active가 true비상태인 객체를 참조하지 않게 한다.
            if (!currentGameObject.activeSelf)
            {
                yield return null;
                continue;
            }

            if (ElapsedTime > 1.0f)
            {
                if (baseStat != null)
                {
                    // `ref` hands each shower the unit's own status storage rather than a separate
                    // argument value.
                    baseStat.SetStatus(ref targetUnit.Combat.defaultStatus);
                }

                if (initial != null)
                {
                    initial.SetStatus(ref targetUnit.Combat.originalStatus);
                }

                if (item != null)
                {
                    item.SetStatus(ref targetUnit.Inventory.sumOfStatus);
                }

                if (insignia != null)
                {
                    // Passing through a local means `ref` points at that local variable, so
                    // reassigning the parameter inside the shower does not reach linkedUserData.
                    DHStatusData StatData = targetUnit.linkedUserData.SumOfGemStatus;
                    insignia.SetStatus(ref StatData);
                }

                if (buff != null)
                {
                    buff.SetStatus(ref targetUnit.BasisBuff.sumOfAffectStat);
                }

                if (currentStat != null)
                {
                    // The current-status shower takes the whole unit rather than a single status
                    // set.
                    currentStat.SetStatus(targetUnit);
                }

                ElapsedTime = 0.0f;
            }
            else
            {
                ElapsedTime += Time.deltaTime;
            }

            yield return null;
        }
    }

    public DHUnitEntity SetPlayer(int SlotIndex)
    {
        targetUnit = GetPlayerFromUserData(SlotIndex);

        return targetUnit;
    }

    /// <summary>
    /// Returns null outside network play, for slot -1, for a slot at or past the room's user count,
    /// or when that slot holds no user. Otherwise it returns the hero whose linkedUserData is that
    /// exact user object, searching own-team heroes before enemy heroes. For example, slot 2 in a
    /// four-user room takes user 2 and returns the first hero linked to it, or null if none is.
    /// </summary>
    public DHUnitEntity GetPlayerFromUserData(int SlotIndex)
    {
        if (!DHNetworkManager.Singleton.isNetworkPlay)
        {
            return null;
        }

        if (SlotIndex == -1 || SlotIndex >= DHNetworkManager.Singleton.currRoom.GetUserLength())
        {
            return null;
        }

        DHUserData DT = DHNetworkManager.Singleton.currRoom.GetUser(SlotIndex);
        if (DT == null)
        {
            return null;
        }

        DHScene_GamePlay SceneRef = DHGameManager.Singleton.currScene as DHScene_GamePlay;
        foreach (var Hero in SceneRef.MyTeamInfo.contHero)
        {
            if (Hero.linkedUserData == null)
            {
                continue;
            }

            if (Hero.linkedUserData != DT)
            {
                continue;
            }

            return Hero;
        }

        foreach (var Hero in SceneRef.EnemyTeamInfo.contHero)
        {
            if (Hero.linkedUserData == null)
            {
                continue;
            }

            if (Hero.linkedUserData != DT)
            {
                continue;
            }

            return Hero;
        }

        return null;
    }
}
