/*
 * Pools Xffect particle effects by type. A scene-wide container loads prefabs from Resources on
 * demand and parents them under its own transform. It hands out wrappers that callers bind to a
 * client transform, start, and later release. GetXffect reuses a wrapper of the requested type
 * whose inUse flag is false, and otherwise builds one through CreateNewXffect, which resolves the
 * prefab name with TypeToFileName. Wrappers set inUse when started and clear it only after
 * coroutines run on the container deactivate the component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHXffectContainer : MonoBehaviour
{
    [HideInInspector]
    public Transform selfTransform;
    /// <summary>
    /// Looked up by tag in Awake, so the scene must contain an object tagged GameCamera or Awake
    /// throws on the null result.
    /// </summary>
    private Transform cameraTransform;

    // Type, ID, DHXffectWrapper 
    private Dictionary<DHXffectDefine.Type, Dictionary<int, DHXffectWrapper>> createdList = new Dictionary<DHXffectDefine.Type, Dictionary<int, DHXffectWrapper>>();
    
    #region => Static Members & Start & End

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before the container wakes and after it
    /// is destroyed; a second container overwrites it.
    /// </summary>
    private static DHXffectContainer singleton = null;
    public static DHXffectContainer Singleton
    {
        get { return singleton; }
    }

    public void Awake()
    {
        singleton = this;

        selfTransform = base.transform;
        // Every pooled effect object is a child of this transform, so idle effects share this
        // offset 100 units below the origin.
        selfTransform.position = new Vector3(0, -100, 0);
        cameraTransform = GameObject.FindGameObjectWithTag("GameCamera").transform;
    }
    #endregion

    #region ====>> Instance Method Implementations




    public void OnDestroy()
    {
        singleton = null;
    }

    /// <summary>
    /// Returns null for Invalid or when the prefab cannot be loaded. Handing out a wrapper does not
    /// set inUse; two calls for the same type before StartEffect return the same wrapper.
    /// </summary>
    public DHXffectWrapper GetXffect(DHXffectDefine.Type Type)
    {
        // Invalid
        if (Type == DHXffectDefine.Type.Invalid) return null;

        if (!createdList.ContainsKey(Type))
        {
            Dictionary<int, DHXffectWrapper> childList = new Dictionary<int, DHXffectWrapper>();
            // The inner dictionary is registered before creation is tried, so if loading fails the
            // empty pool stays and later calls take the else branch and retry the load.
            createdList.Add(Type, childList);

            DHXffectWrapper newWrapper = CreateNewXffect(Type);
            if (newWrapper == null) return null;

            childList.Add(newWrapper.uid, newWrapper);

            return newWrapper;
        }
        else
        {
            Dictionary<int, DHXffectWrapper> childList = createdList[Type];
            // Any wrapper whose effect has finished deactivating may be returned; Dictionary
            // enumeration order decides which.
            foreach (KeyValuePair<int, DHXffectWrapper> pair in childList)
            {
                if (pair.Value.inUse == false)
                {
                    return pair.Value;
                }
            }

            DHXffectWrapper newWrapper = CreateNewXffect(Type);           
            if (newWrapper == null) return null;

            childList.Add(newWrapper.uid, newWrapper);

            return newWrapper;
        }
    }

    /// <summary>
    /// Builds the Resources path from a fixed folder plus the mapped name. FireBallStart, for
    /// example, maps to HERO_M_04 and loads "Base/Effect/Prefabs/HERO_M_04".
    /// </summary>
    private DHXffectWrapper CreateNewXffect(DHXffectDefine.Type Type)
    {
        DHXffectWrapper newEffect = new DHXffectWrapper();

        string prePath = "Base/Effect/Prefabs/";
        string fileName = DHXffectDefine.TypeToFileName(Type);
        string fullPath = prePath + fileName;

        GameObject res = Resources.Load(fullPath) as GameObject;
        if (res == null)
        {
            return null;
        }

        GameObject newObj = Object.Instantiate(res) as GameObject;

        // The prefab must carry an XffectComponent, because the wrapper calls into this component
        // without checking it.
        XffectComponent xffect = newObj.GetComponent<XffectComponent>();

        newObj.transform.parent = selfTransform;

        newEffect.parent = this;
        newEffect.effectType = Type;
        newEffect.component = xffect;
        // The uid is the key in the type's inner dictionary, and Dictionary.Add throws if the same
        // id is generated twice for one type.
        newEffect.uid = DHIDGenerator.Singleton.GenerateID(4096u);

        return newEffect;
    }


    #endregion ==========<End>
}

/// <summary>
/// Maps each effect type to the prefab file name that CreateNewXffect loads from Resources.
/// </summary>
public class DHXffectDefine : MonoBehaviour
{
    public enum Type
    {
        /// <summary>
        /// GetXffect rejects this value before any lookup, and TypeToFileName has no case for it.
        /// </summary>
        Invalid,

        MinionRangeAtk,
        MinionRangeAtkHit,
        TurretDestroyed,
        BaseDestroyed,

        Enoch_Rage_Start,
        BullsEyeMissile,

        FireBallStart,
        FireBallProjectile,
        FireBallHitEffect,

        BlinkStart,
        BlinkEnd,

        MeteorExplosion,

        StompEffect,
        NantaEffect,
        ChargeEffect,
        StoneSkinEffect,

        BaseHealing,

        MinionMagicFire,

        LevelUpFloorEffect,
        LevelUpTextEffect,

        StunEffect,
        LightningEffect,

        Magician_NormalAttack,

        Global_MeleeHit,

        BaseHealingVerTwo,

        HitEffect_Physical,
        HitEffect_Magical,

        WhiteTurretMissile,
        RedTurretMissile,
    };


    
	/// <summary>
	/// These names are static but not readonly, so reassigning one changes which prefab any later
	/// CreateNewXffect call loads.
	/// </summary>
	public static string NAME_MINION_RANGE_ATK						= "MinionRangeAtk";
    public static string NAME_MINION_RANGE_ATK_HIT					= "MinionRangeAtkHit";
    public static string NAME_TURRET_DESTROYED						= "TurretDestroyed";
    public static string NAME_BASE_DESTROYED						= "BaseDestroyed";
    public static string NAME_BULLSEYEMISSLE						= "BullsEyeMissile";
    public static string NAME_ENOCH_RAGE_START						= "Enoch_Rage_Start";
    
    public static string NAME_FIREBALL_START							= "HERO_M_04";
    public static string NAME_FIREBALL_PROJECTILE						= "HERO_M_05_01";
    public static string NAME_FIREBALL_HIT							= "HERO_M_06";

    public static string NAME_BLINK_START							= "HERO_M_02";
    public static string NAME_BLINK_END								= "HERO_M_03";

    public static string NAME_METEOR_EXPLOSION						= "exp_energy";

    public static string NAME_STOMP_EFFECT							= "Stomp";
    public static string NAME_NANTA_EFFECT							= "Nanta_01";
    public static string NAME_CHARGING_EFFECT						= "HERO_A_01";

    public static string NAME_STONESKIN								= "Stone";

    public static string NAME_BASE_HEALING							= "H_charge_01";
    public static string NAME_MINION_MAGIC_FIRE						= "MinionMagicFire";

    public static string NAME_LEVEL_UP								= "LEVELUP";
    public static string NAME_LEVEL_UP_TEXT							= "LEVELUP_TEXT";

    public static string NAME_STUN_EFFECT							= "StunEffect";
    public static string NAME_LIGHTNING_EFFECT						= "Lightning";

    public static string NAME_MAGICIAN_NORMAL_ATTACK				= "MagicianNormalAttack";

    public static string NAME_GLOBAL_MELEEHIT						= "Global_MeleeHit";

    public static string NAME_BASE_HEALING_VER_TWO					= "BaseHealing";
    
    public static string NAME_HIT_EFFECT_PHYSICAL					= "AT_M_02";
    public static string NAME_HIT_EFFECT_MAGICAL					= "AT_M_01";

    public static string NAME_RED_TURRET_MISSILE					= "RedTurretMissile";
    public static string NAME_WHITE_TURRET_MISSILE					= "WhiteTurretMissile";



    /// <summary>
    /// A type with no case, including Invalid, leaves actualName null, and null is returned.
    /// </summary>
    public static string TypeToFileName( DHXffectDefine.Type TypeInfo  )
    {
        string actualName = null;

        switch( TypeInfo )
        {
            case DHXffectDefine.Type.MinionRangeAtk: actualName = DHXffectDefine.NAME_MINION_RANGE_ATK; break;
            case DHXffectDefine.Type.MinionRangeAtkHit: actualName = DHXffectDefine.NAME_MINION_RANGE_ATK_HIT; break;
            case DHXffectDefine.Type.TurretDestroyed: actualName = DHXffectDefine.NAME_TURRET_DESTROYED; break;
            case DHXffectDefine.Type.BaseDestroyed: actualName = DHXffectDefine.NAME_BASE_DESTROYED; break;

            case DHXffectDefine.Type.Enoch_Rage_Start: actualName = DHXffectDefine.NAME_ENOCH_RAGE_START; break;
            case DHXffectDefine.Type.BullsEyeMissile: actualName = DHXffectDefine.NAME_BULLSEYEMISSLE; break;

            case DHXffectDefine.Type.FireBallStart: actualName = DHXffectDefine.NAME_FIREBALL_START; break;
            case DHXffectDefine.Type.FireBallProjectile: actualName = DHXffectDefine.NAME_FIREBALL_PROJECTILE; break;
            case DHXffectDefine.Type.FireBallHitEffect: actualName = DHXffectDefine.NAME_FIREBALL_HIT; break;

            case DHXffectDefine.Type.BlinkStart: actualName = DHXffectDefine.NAME_BLINK_START; break;
            case DHXffectDefine.Type.BlinkEnd: actualName = DHXffectDefine.NAME_BLINK_END; break;

            case DHXffectDefine.Type.MeteorExplosion: actualName = DHXffectDefine.NAME_METEOR_EXPLOSION; break;

            case DHXffectDefine.Type.StompEffect: actualName = DHXffectDefine.NAME_STOMP_EFFECT; break;
            case DHXffectDefine.Type.NantaEffect: actualName = DHXffectDefine.NAME_NANTA_EFFECT; break;
            case DHXffectDefine.Type.ChargeEffect: actualName = DHXffectDefine.NAME_CHARGING_EFFECT; break;
            case DHXffectDefine.Type.StoneSkinEffect: actualName = DHXffectDefine.NAME_STONESKIN; break;

            case DHXffectDefine.Type.BaseHealing: actualName = DHXffectDefine.NAME_BASE_HEALING; break;
            case DHXffectDefine.Type.MinionMagicFire: actualName = DHXffectDefine.NAME_MINION_MAGIC_FIRE; break;

            case DHXffectDefine.Type.LevelUpFloorEffect: actualName = DHXffectDefine.NAME_LEVEL_UP; break;
            case DHXffectDefine.Type.LevelUpTextEffect: actualName = DHXffectDefine.NAME_LEVEL_UP_TEXT; break;

            case DHXffectDefine.Type.StunEffect: actualName = DHXffectDefine.NAME_STUN_EFFECT; break;
            case DHXffectDefine.Type.LightningEffect: actualName = DHXffectDefine.NAME_LIGHTNING_EFFECT; break;

            case DHXffectDefine.Type.Magician_NormalAttack: actualName = DHXffectDefine.NAME_MAGICIAN_NORMAL_ATTACK; break;

            case DHXffectDefine.Type.Global_MeleeHit: actualName = DHXffectDefine.NAME_GLOBAL_MELEEHIT; break;

            case DHXffectDefine.Type.BaseHealingVerTwo: actualName = DHXffectDefine.NAME_BASE_HEALING_VER_TWO; break;

            case DHXffectDefine.Type.HitEffect_Magical: actualName = DHXffectDefine.NAME_HIT_EFFECT_MAGICAL; break;
            case DHXffectDefine.Type.HitEffect_Physical: actualName = DHXffectDefine.NAME_HIT_EFFECT_PHYSICAL; break;

            case DHXffectDefine.Type.WhiteTurretMissile: actualName = DHXffectDefine.NAME_WHITE_TURRET_MISSILE; break;
            case DHXffectDefine.Type.RedTurretMissile: actualName = DHXffectDefine.NAME_RED_TURRET_MISSILE; break;
        }

        return actualName;
    }
}

/// <summary>
/// A single pooled effect instance together with its busy flag and the container that owns it.
/// </summary>
public class DHXffectWrapper
{
    public DHXffectDefine.Type effectType;
    public XffectComponent component;
    /// <summary>
    /// True from StartEffect until the deactivation coroutine finishes; GetXffect checks it to
    /// choose a free wrapper.
    /// </summary>
    public bool inUse = false;

    private Transform currentClient = null;

    public int uid = -1;

    public DHXffectContainer parent;

    /// <summary>
    /// Creates one empty "XffectClient" object on first use and reuses it afterwards. SetClient is
    /// called each time so a wrapper that Dispose returned to the container is bound to the client
    /// again.
    /// </summary>
    public Transform GetClientObject()
    {
        if (currentClient == null)
        {
            currentClient = new GameObject("XffectClient").transform;
        }
 
        component.SetClient(currentClient);

        return currentClient;
    }

    /// <summary>
    /// Has no automatic end, so the wrapper stays in use until Dispose is called.
    /// </summary>
    public void StartEffect()
    {
        component.Active();
        inUse = true;
    }

    /// <summary>
    /// Both timers run as a coroutine on the container. With Duration 1 and Delay 0.5, the effect
    /// returns to the container at 1 s and is deactivated and freed at 1.5 s.
    /// </summary>
    public void StartEffect(float Duration, float Delay)
    {
        component.Active();

        inUse = true;

        parent.StartCoroutine(DisposeInDelay(Duration, Delay));
    }

    /// <summary>
    /// Returns the effect to the container at once but deactivates it only after 0.2 s. During that
    /// time inUse is still true, so GetXffect will not hand this wrapper out.
    /// </summary>
    public void Dispose()
    {
        component.SetClient(parent.selfTransform);

        parent.StartCoroutine(DelayedDispose(0.2f));
    }

    #region Helpers
    /// <summary>
    /// Resets the client before the second wait, so the effect plays on under the container for
    /// Delay seconds before it is deactivated.
    /// </summary>
    private IEnumerator DisposeInDelay(float Duration, float Delay)
    {
        yield return new WaitForSeconds(Duration);

        component.SetClient(parent.selfTransform);

        yield return new WaitForSeconds(Delay);

        component.DeActive();

        inUse = false;

        yield return null;
    }

    /// <summary>
    /// Clears inUse only after deactivation, so a reused wrapper always starts from an inactive
    /// component.
    /// </summary>
    private IEnumerator DelayedDispose(float Delay)
    {
        yield return new WaitForSeconds(Delay);

        component.DeActive();

        inUse = false;

        yield return null;
    }
    #endregion
}
