/*
 * Keeps a panel of hero stat rows current, where each row is a Transform with a "Name" label and
 * an "Ability" label beneath it. Start first resolves the rows and caches their labels through
 * FindObjects, then starts the ShowingInfo loop on DHCoroutineManager. About once per second, that
 * loop hands the gameplay scene's myCharacter to SetStatus, which rewrites both labels of every
 * row that was found. A row that stays null is skipped by both the lookup and the refresh, so a
 * layout can leave out any stat.
 */
using UnityEngine;
using System.Collections;

public class DHUILabel_ShowHeroStatus : MonoBehaviour
{
    /// <summary>
    /// Each row Transform can be assigned in the inspector; when left null, FindObjects looks it up
    /// by a fixed child name. The paired _Name and _Ability labels are private and are only ever
    /// filled by FindObjects.
    /// </summary>
    public Transform life;
    NGUILabel life_Name;
    NGUILabel life_Ability;

    public Transform regenerateLife;
    NGUILabel regenerateLife_Name;
    NGUILabel regenerateLife_Ability;

    public Transform magic;
    NGUILabel magic_Name;
    NGUILabel magic_Ability;

    public Transform regenerateMagic;
    NGUILabel regenerateMagic_Name;
    NGUILabel regenerateMagic_Ability;

    public Transform attackSpeed;
    NGUILabel attackSpeed_Name;
    NGUILabel attackSpeed_Ability;

    public Transform physicalDamage;
    NGUILabel physicalDamage_Name;
    NGUILabel physicalDamage_Ability;

    public Transform physicalDefence;
    NGUILabel physicalDefence_Name;
    NGUILabel physicalDefence_Ability;

    public Transform physicalPenetration;
    NGUILabel physicalPenetration_Name;
    NGUILabel physicalPenetration_Ability;

    public Transform magicalDamage;
    NGUILabel magicalDamage_Name;
    NGUILabel magicalDamage_Ability;

    public Transform magicalDefence;
    NGUILabel magicalDefence_Name;
    NGUILabel magicalDefence_Ability;

    public Transform magicalPenetration;
    NGUILabel magicalPenetration_Name;
    NGUILabel magicalPenetration_Ability;

    public Transform criticalStrike;
    NGUILabel criticalStrike_Name;
    NGUILabel criticalStrike_Ability;

    public Transform evasion;
    NGUILabel evasion_Name;
    NGUILabel evasion_Ability;

    public Transform concentration;
    NGUILabel concentration_Name;
    NGUILabel concentration_Ability;

    public Transform moveSpeed;
    NGUILabel moveSpeed_Name;
    NGUILabel moveSpeed_Ability;

    public Transform attackRange;
    NGUILabel attackRange_Name;
    NGUILabel attackRange_Ability;

    private void Awake()
    {
    }
    void Start()
    {
        // The labels must be cached before the loop's first refresh. That refresh happens on the
        // very first active frame, because ElapsedTime starts above the threshold.
        FindObjects();

        // The loop is hosted by DHCoroutineManager rather than by this component. For that reason
        // the loop itself checks whether this component still exists.
        DHCoroutineManager.PlayCoroutine(ShowingInfo());
    }

    /// <summary>
    /// For each row, an inspector-assigned Transform is kept; otherwise the row is searched for by
    /// name under FundamentalStatus. When a row is found, its Name and Ability children are
    /// fetched. These label lookups are not null-checked, so every found row must have both
    /// children with an NGUILabel on them.
    /// </summary>
    void FindObjects()
    {
        // The FundamentalStatus container is only consulted for rows that were left unassigned in
        // the inspector.
        Transform Fundamental = transform.FindChild("FundamentalStatus");
        if (life == null)
        {
            life = Fundamental.FindChild("Life");
        }
        if (life != null)
        {
            life_Name = life.FindChild("Name").GetComponent<NGUILabel>();
            life_Ability = life.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (regenerateLife == null)
        {
            regenerateLife = Fundamental.FindChild("RegenerateLife");
        }
        if (regenerateLife != null)
        {
            regenerateLife_Name = regenerateLife.FindChild("Name").GetComponent<NGUILabel>();
            regenerateLife_Ability = regenerateLife.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (magic == null)
        {
            magic = Fundamental.FindChild("Magic");
        }
        if (magic != null)
        {
            magic_Name = magic.FindChild("Name").GetComponent<NGUILabel>();
            magic_Ability = magic.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (regenerateMagic == null)
        {
            regenerateMagic = Fundamental.FindChild("RegenerateMagic");
        }
        if (regenerateMagic != null)
        {
            regenerateMagic_Name = regenerateMagic.FindChild("Name").GetComponent<NGUILabel>();
            regenerateMagic_Ability = regenerateMagic.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (attackSpeed == null)
        {
            attackSpeed = Fundamental.FindChild("AttackSpeed");
        }
        if (attackSpeed != null)
        {
            attackSpeed_Name = attackSpeed.FindChild("Name").GetComponent<NGUILabel>();
            attackSpeed_Ability = attackSpeed.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (physicalDamage == null)
        {
            physicalDamage = Fundamental.FindChild("PhysicalDamage");
        }
        if (physicalDamage != null)
        {
            physicalDamage_Name = physicalDamage.FindChild("Name").GetComponent<NGUILabel>();
            physicalDamage_Ability = physicalDamage.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (physicalDefence == null)
        {
            physicalDefence = Fundamental.FindChild("PhysicalDefence");
        }
        if (physicalDefence != null)
        {
            physicalDefence_Name = physicalDefence.FindChild("Name").GetComponent<NGUILabel>();
            physicalDefence_Ability = physicalDefence.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (physicalPenetration == null)
        {
            physicalPenetration = Fundamental.FindChild("PhysicalPenetration");
        }
        if (physicalPenetration != null)
        {
            physicalPenetration_Name = physicalPenetration.FindChild("Name").GetComponent<NGUILabel>();
            physicalPenetration_Ability = physicalPenetration.FindChild("Ability").GetComponent<NGUILabel>();
        }
        
        if (magicalDamage == null)
        {
            magicalDamage = Fundamental.FindChild("MagicalDamage");
        }
        if (magicalDamage != null)
        {
            magicalDamage_Name = magicalDamage.FindChild("Name").GetComponent<NGUILabel>();
            magicalDamage_Ability = magicalDamage.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (magicalDefence == null)
        {
            magicalDefence = Fundamental.FindChild("MagicalDefence");
        }
        if (magicalDefence != null)
        {
            magicalDefence_Name = magicalDefence.FindChild("Name").GetComponent<NGUILabel>();
            magicalDefence_Ability = magicalDefence.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (magicalPenetration == null)
        {
            magicalPenetration = Fundamental.FindChild("MagicalPenetration");
        }
        if (magicalPenetration != null)
        {
            magicalPenetration_Name = magicalPenetration.FindChild("Name").GetComponent<NGUILabel>();
            magicalPenetration_Ability = magicalPenetration.FindChild("Ability").GetComponent<NGUILabel>();
        }
        
        if (criticalStrike == null)
        {
            criticalStrike = Fundamental.FindChild("CriticalStrike");
        }
        if (criticalStrike != null)
        {
            criticalStrike_Name = criticalStrike.FindChild("Name").GetComponent<NGUILabel>();
            criticalStrike_Ability = criticalStrike.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (evasion == null)
        {
            evasion = Fundamental.FindChild("Evasion");
        }
        if (evasion != null)
        {
            evasion_Name = evasion.FindChild("Name").GetComponent<NGUILabel>();
            evasion_Ability = evasion.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (concentration == null)
        {
            concentration = Fundamental.FindChild("Concentration");
        }
        if (concentration != null)
        {
            concentration_Name = concentration.FindChild("Name").GetComponent<NGUILabel>();
            concentration_Ability = concentration.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (attackRange == null)
        {
            attackRange = Fundamental.FindChild("AttackRange");
        }
        if (attackRange != null)
        {
            attackRange_Name = attackRange.FindChild("Name").GetComponent<NGUILabel>();
            attackRange_Ability = attackRange.FindChild("Ability").GetComponent<NGUILabel>();
        }
        if (moveSpeed == null)
        {
            moveSpeed = Fundamental.FindChild("MoveSpeed");
        }
        if (moveSpeed != null)
        {
            moveSpeed_Name = moveSpeed.FindChild("Name").GetComponent<NGUILabel>();
            moveSpeed_Ability = moveSpeed.FindChild("Ability").GetComponent<NGUILabel>();
        }

        if (attackRange == null)
        {
            attackRange = Fundamental.FindChild("AttackRange");
        }
        if (attackRange != null)
        {
            attackRange_Name = attackRange.FindChild("Name").GetComponent<NGUILabel>();
            attackRange_Ability = attackRange.FindChild("Ability").GetComponent<NGUILabel>();
        }
    }
    /// <summary>
    /// GP is resolved once, when the loop starts; the `as` cast yields null if the current scene is
    /// not a DHScene_GamePlay. The `null != this` test uses Unity's overloaded equality, so the
    /// loop ends once this component has been destroyed.
    /// </summary>
    IEnumerator ShowingInfo()
    {
        DHScene_GamePlay GP = DHGameManager.Singleton.currScene as DHScene_GamePlay;

        // Starting at 2.0 makes the first active frame refresh at once. After that, the refresh
        // frame resets the timer to 0 and later frames add deltaTime. At a steady 0.03 s per
        // frame, 34 frames reach 1.02, and the refresh fires on the next frame, about 1.05 s after
        // the previous one.
        float ElapsedTime = 2.0f;

        while (null != this)
        {
            // 파괴 예정이므로 Active가 true비상태인 객체를 참조하지 않게 한다.
            if (!gameObject.activeSelf)
            {
                // Yielding here leaves ElapsedTime unchanged. An inactive panel therefore neither
                // refreshes nor runs its timer down, and after reactivation it waits only for the
                // time that remained.
                yield return null;
                continue;
            }

            if (ElapsedTime > 1.0f)
            {
                // myCharacter is read again on each refresh, so a replaced character is picked up;
                // the scene reference itself stays fixed.
                SetStatus(GP.myCharacter);

                ElapsedTime = 0.0f;
            }
            else
            {
                ElapsedTime += Time.deltaTime;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Each row's presence is judged by its Transform alone. This works because FindObjects sets
    /// both labels whenever it keeps a non-null row. The same DHStatusType key is passed to both
    /// the name and the value formatter, so the two labels of a row always describe the same stat.
    /// The names are rewritten on every refresh along with the values.
    /// </summary>
    void SetStatus(DHUnitEntity Unit)
    {
        if (life != null)
        {
            life_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.LifePointMax);
            life_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.LifePointMax, Unit.LifePointMax);            
        }

        if (regenerateLife != null)
        {
            regenerateLife_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.RegenerateLifeRate);
            regenerateLife_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.RegenerateLifeRate, Unit.RegenerateLifeRate);            
        }

        if (magic != null)
        {
            magic_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.MagicPointMax);
            magic_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.MagicPointMax, Unit.MagicPointMax);            
        }

        if (regenerateMagic != null)
        {
            regenerateMagic_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.RegenerateMagicRate);
            regenerateMagic_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.RegenerateMagicRate, Unit.RegenerateMagicRate);            
        }

        if (attackSpeed != null)
        {
            attackSpeed_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.AttackSpeedRate);
            // Attack speed is read from Combat.finalStatus and shifted by 1 before display, so a
            // rate of 0.25 shows as 1.25 and a rate of 0 shows as 1.
            attackSpeed_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.AttackSpeedRate, 1 + Unit.Combat.finalStatus.AttackSpeedRate);            
        }

        if (physicalDamage != null)
        {
            physicalDamage_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.PhysicalDamage);
            physicalDamage_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.PhysicalDamage, Unit.PhysicalDamage);            
        }

        if (physicalDefence != null)
        {
            physicalDefence_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.PhysicalDefence);
            physicalDefence_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.PhysicalDefence, Unit.PhysicalDefence);            
        }

        if (physicalPenetration != null)
        {
            physicalPenetration_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.PhysicalPenetration);
            physicalPenetration_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.PhysicalPenetration, Unit.PhysicalPenetration);            
        }
        
        if (magicalDamage != null)
        {
            magicalDamage_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.MagicalDamage);
            magicalDamage_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.MagicalDamage, Unit.MagicalDamage);            
        }

        if (magicalDefence != null)
        {
            magicalDefence_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.MagicalDefence);
            magicalDefence_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.MagicalDefence, Unit.MagicalDefence);            
        }
        
        if (magicalPenetration != null)
        {
            magicalPenetration_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.MagicalPenetration);
            magicalPenetration_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.MagicalPenetration, Unit.MagicalPenetration);            
        }

        if (criticalStrike != null)
        {
            criticalStrike_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.CriticalStrikeRate);
            criticalStrike_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.CriticalStrikeRate, Unit.CriticalStrikeRate);            
        }

        if (evasion != null)
        {
            evasion_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.EvasionRate);
            evasion_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.EvasionRate, Unit.EvasionRate);            
        }

        if (concentration != null)
        {
            concentration_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.ReduceCooldownTimeRate);
            // This row uses the ReduceCooldownTimeRate key for both labels and shows 1 minus the
            // unit's value, so 0.2 is displayed as 0.8.
            concentration_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.ReduceCooldownTimeRate, 1-Unit.ReduceCooldownTimeRate);            
        }

        if (moveSpeed != null)
        {
            moveSpeed_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.MoveSpeed);
            // Move speed and attack range are passed through unchanged, like every row other than
            // attack speed and concentration.
            moveSpeed_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.MoveSpeed, Unit.MoveSpeed);                        
        }

        if (attackRange != null)
        {
            attackRange_Name.text = DHStatusData.TempConvertStatusName((int)DHStatusType.AttackRange);
            attackRange_Ability.text = DHStatusData.GetStringForGUI((int)DHStatusType.AttackRange, Unit.AttackRange);            
        }
    }
}
