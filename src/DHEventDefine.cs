/// <summary>
/// Translates event type names between their string form and the Type enum, and holds shared
/// integer constants for event ids, component targets and argument slot indexes. ToType(string) and
/// its ToType(Type) overload mirror each other through the same TYPENAME constants, so a name with
/// a case in both converts to an enum value and back to the same string. Anything either switch
/// does not list falls back to the invalid entry, so neither call throws on unknown input. All
/// members are static constants or stateless methods, so there is no shared mutable state and no
/// call order to keep.
/// </summary>
static public class DHEventDefine
{
    /// <summary>
    /// Serves both directions: ToType(string) maps this exact text to Type.Invalid, and
    /// ToType(Type) returns it for any enum value that has no case, so it is the common "unknown"
    /// marker.
    /// </summary>
    public const string TYPENAME_INVALID = "InvalidEventType";

    public const string TYPENAME_ON_PHYSICAL_DAMAGE = "OnPhysicalDamage";
    public const string TYPENAME_ON_SKILL_DAMAGE = "OnSkillDamage";
    /// <summary>
    /// Unlike the crystal-death name below, this string keeps the Global_ prefix that its enum
    /// member Global_OnUnitDeath also has.
    /// </summary>
    public const string TYPENAME_GLOBAL_ON_UNIT_DEATH = "Global_OnUnitDeath";
    public const string TYPENAME_ON_CRYSTAL_DEATH = "OnCrystalDeath";
    public const string TYPENAME_MOVE_CAMERA_TO_HERO = "Move_Camera_To_Hero";
    public const string TYPENAME_BUYHEROITEM = "BuyHeroItem";
    public const string TYPENAME_SELLHEROITEM = "SellHeroItem";
    /// <summary>
    /// These task names and AIAwake have no case in ToType(string), so passing any of them returns
    /// Type.Invalid rather than a dedicated value.
    /// </summary>
    public const string TYPENAME_ON_ADD_TASK = "OnAddTask";
    public const string TYPENAME_ON_INSERT_TASK = "OnInsertTask";
    public const string TYPENAME_ON_DROP_TASK = "OnDropTask";
    public const string TYPENAME_ON_CLEAN_TASK = "OnCleanTask";
    public const string TYPENAME_ON_PAUSE_TASK = "OnPauseTask";
    public const string TYPENAME_ON_RESUME_TASK= "OnResumeTask";
    public const string TYPENAME_AI_AWAKE = "AIAwake";

    /// <summary>
    /// The move, attack, skill-use, stop-task, task-ended and system-activation names likewise have
    /// no case in either converter and resolve to Type.Invalid.
    /// </summary>
    public const string TYPENAME_MOVE_TO_DESTINATION = "MoveToDestination";
    public const string TYPENAME_ATTACK_TO_DESTINATION = "AttackToDestination";
    public const string TYPENAME_ATTACK_SELECTED_TARGET = "AttackSelectedTarget";

    public const string TYPENAME_USING_SKILL_ON_GROUND = "UsingSkillOnGround";
    public const string TYPENAME_USING_SKILL_ON_TARGET = "UsingSkillOnTarget";

    public const string TYPENAME_STOP_TASK = "StopTask";
    public const string TYPENAME_TASK_ENDED = "TaskEnded";

    public const string TYPENAME_SKILL_USING_STARTED = "SkillUsingStarted";
    public const string TYPENAME_SKILL_USING_ENDED = "SkillUsingEnded";

    public const string TYPENAME_STUN_ENCOUNTERED = "StunEncountered";
    public const string TYPENAME_RECOVERED_FORM_STUN = "RecoveredFromStun";

    public const string TYPENAME_ON_DEATH = "OnDeath";

    public const string TYPENAME_ON_SYSTEM_ACTIVE_RTS_SYSTEM = "OnSystem_ActiveRTSSystem";

    public const string TYPENAME_STARTING_PATHFINDING = "StartingPathFinding";
    public const string TYPENAME_ARRIVED_AT_POSITION = "ArrivedAtPosition";
    public const string TYPENAME_TARGET_ENCOUNTERED = "TargetEncountered";
    public const string TYPENAME_CANNOT_FIND_PATH = "CannotFindPath";
    public const string TYPENAME_MOVE_TO_POSITION = "MoveToPosition";
    public const string TYPENAME_GO_TO_TARGET = "GoToTarget";
    public const string TYPENAME_STOP_PATHFINDING = "StopPathFinding";

    public const string TYPENAME_REMOVE_BUFF = "RemoveBuff";

    /// <summary>
    /// Matches the string by exact, case-sensitive equality through the switch; "onDeath" or "
    /// OnDeath" do not match and give Invalid.
    /// </summary>
    public static DHEventDefine.Type ToType(string TypeName)
    {
        // Preset to Invalid so that any string without a case, including null (which matches no
        // constant label in a C# string switch), is returned as Invalid.
        DHEventDefine.Type r = DHEventDefine.Type.Invalid;

        switch(TypeName)
        {
            case TYPENAME_INVALID:
                {
                    r = DHEventDefine.Type.Invalid;
                }
                break;
            case TYPENAME_ON_PHYSICAL_DAMAGE:
                {
                    r = DHEventDefine.Type.OnPhysicalDamage;
                }
                break;
            case TYPENAME_ON_SKILL_DAMAGE:
                {
                    r = DHEventDefine.Type.OnSkillDamage;
                }
                break;
            case TYPENAME_GLOBAL_ON_UNIT_DEATH:
                {
                    r = DHEventDefine.Type.Global_OnUnitDeath;
                }
                break;
            // The stored name "OnCrystalDeath" has no Global_ prefix, yet it maps to
            // Global_OnCrystalDeath; the reverse overload turns that member back into
            // "OnCrystalDeath", so the pair still round-trips.
            case TYPENAME_ON_CRYSTAL_DEATH:
                {
                    r = DHEventDefine.Type.Global_OnCrystalDeath;
                }
                break;
            case TYPENAME_MOVE_CAMERA_TO_HERO:
                {
                    r = DHEventDefine.Type.Move_Camera_To_Hero;
                }
                break;
            case TYPENAME_BUYHEROITEM:
                {
                    r = DHEventDefine.Type.BuyHeroItem;
                }
                break;
            case TYPENAME_SELLHEROITEM:
                {
                    r = DHEventDefine.Type.SellHeroItem;
                }
                break;
            case TYPENAME_SKILL_USING_STARTED:
                {
                    r = DHEventDefine.Type.SkillUsingStarted;
                }
                break;
            case TYPENAME_SKILL_USING_ENDED:
                {
                    r = DHEventDefine.Type.SkillUsingEnded;
                }
                break;
            case TYPENAME_STUN_ENCOUNTERED:
                {
                    r = DHEventDefine.Type.StunEncountered;
                }
                break;
            case TYPENAME_RECOVERED_FORM_STUN:
                {
                    r = DHEventDefine.Type.RecoveredFromStun;
                }
                break;
            case TYPENAME_ON_DEATH:
                {
                    r = DHEventDefine.Type.OnDeath;
                }
                break;
            case TYPENAME_STARTING_PATHFINDING:
                {
                    r = DHEventDefine.Type.StartingPathFinding;
                }
                break;
            case TYPENAME_ARRIVED_AT_POSITION:
                {
                    r = DHEventDefine.Type.ArrivedAtPosition;
                }
                break;
            case TYPENAME_TARGET_ENCOUNTERED:
                {
                    r = DHEventDefine.Type.TargetEncountered;
                }
                break;
            case TYPENAME_CANNOT_FIND_PATH:
                {
                    r = DHEventDefine.Type.CannotFindPath;
                }
                break;
            case TYPENAME_MOVE_TO_POSITION:
                {
                    r = DHEventDefine.Type.MoveToPosition;
                }
                break;
            case TYPENAME_GO_TO_TARGET:
                {
                    r = DHEventDefine.Type.GoToTarget;
                }
                break;
            case TYPENAME_STOP_PATHFINDING:
                {
                    r = DHEventDefine.Type.StopPathFinding;
                }
                break;
            case TYPENAME_REMOVE_BUFF:
                {
                    r = DHEventDefine.Type.RemoveBuff;
                }
                break;
        }

        return r;
    }

    /// <summary>
    /// Overloads the name ToType by parameter type; passing an enum value selects this direction
    /// and yields a string, the reverse of the overload above.
    /// </summary>
    public static string ToType(DHEventDefine.Type Value)
    {
        // Preset to the invalid name so enum members without a case (for example Any, PlaySound,
        // LevelUp, OnAlive or the UseSkill members) and integers cast to Type outside the declared
        // members all return "InvalidEventType".
        string r = TYPENAME_INVALID;

        switch(Value)
        {
            case DHEventDefine.Type.Invalid:
                {
                    r = TYPENAME_INVALID;
                }
                break;
            case DHEventDefine.Type.OnPhysicalDamage:
                {
                    r = TYPENAME_ON_PHYSICAL_DAMAGE;
                }
                break;
            case DHEventDefine.Type.OnSkillDamage:
                {
                    r = TYPENAME_ON_SKILL_DAMAGE;
                }
                break;
            case DHEventDefine.Type.Global_OnUnitDeath:
                {
                    r = TYPENAME_GLOBAL_ON_UNIT_DEATH;
                }
                break;
            case DHEventDefine.Type.Global_OnCrystalDeath:
                {
                    r = TYPENAME_ON_CRYSTAL_DEATH;
                }
                break;
            case DHEventDefine.Type.Move_Camera_To_Hero:
                {
                    r = TYPENAME_MOVE_CAMERA_TO_HERO;
                }
                break;
            case DHEventDefine.Type.BuyHeroItem:
                {
                    r = TYPENAME_BUYHEROITEM;
                }
                break;
            case DHEventDefine.Type.SellHeroItem:
                {
                    r = TYPENAME_SELLHEROITEM;
                }
                break;
            case DHEventDefine.Type.SkillUsingStarted:
                {
                    r = TYPENAME_SKILL_USING_STARTED;
                }
                break;
            case DHEventDefine.Type.SkillUsingEnded:
                {
                    r = TYPENAME_SKILL_USING_ENDED;
                }
                break;
            case DHEventDefine.Type.StunEncountered:
                {
                    r = TYPENAME_STUN_ENCOUNTERED;
                }
                break;
            case DHEventDefine.Type.RecoveredFromStun:
                {
                    r = TYPENAME_RECOVERED_FORM_STUN;
                }
                break;
            case DHEventDefine.Type.OnDeath:
                {
                    r = TYPENAME_ON_DEATH;
                }
                break;
            case DHEventDefine.Type.StartingPathFinding:
                {
                    r = TYPENAME_STARTING_PATHFINDING;
                }
                break;
            case DHEventDefine.Type.ArrivedAtPosition:
                {
                    r = TYPENAME_ARRIVED_AT_POSITION;
                }
                break;
            case DHEventDefine.Type.TargetEncountered:
                {
                    r = TYPENAME_TARGET_ENCOUNTERED;
                }
                break;
            case DHEventDefine.Type.CannotFindPath:
                {
                    r = TYPENAME_CANNOT_FIND_PATH;
                }
                break;
            case DHEventDefine.Type.MoveToPosition:
                {
                    r = TYPENAME_MOVE_TO_POSITION;
                }
                break;
            case DHEventDefine.Type.GoToTarget:
                {
                    r = TYPENAME_GO_TO_TARGET;
                }
                break;
            case DHEventDefine.Type.StopPathFinding:
                {
                    r = TYPENAME_STOP_PATHFINDING;
                }
                break;
            case DHEventDefine.Type.RemoveBuff:
                {
                    r = TYPENAME_REMOVE_BUFF;
                }
                break;
        }

        return r;
    }

    /// <summary>
    /// Members without an explicit value count up by one from the previous member, so inserting or
    /// removing one shifts the numbers of everything after it up to the next explicit value.
    /// </summary>
    public enum Type
    {
        /// <summary>
        /// Set below Any so the invalid marker never shares a value with a real event type.
        /// </summary>
        Invalid = -1,
        /// <summary>
        /// Starts the first run at 0; counting on, ShowMeshEffect is 1, Global_OnUnitDeath is 4,
        /// BuyHeroItem is 8 and ProvidePathToAI ends the run at 15.
        /// </summary>
        Any = 0,
        ShowMeshEffect,
        ShowXffectEffect,
        PlaySound,

        Global_OnUnitDeath,
        Global_OnCrystalDeath,
        Global_OnSkillAttack,

        Move_Camera_To_Hero,
        BuyHeroItem,
        SellHeroItem,
        LevelUp,

        UseSkillSelf,
        UseSkillOnTarget,
        UseSkillOnGround,
        UseSkillToDirection,

        ProvidePathToAI,

        /// <summary>
        /// Restarts numbering at 3000, leaving a gap after 15; following members count on from
        /// here, so OnPhysicalDamage is 3003, OnDeath is 3011 and RemoveBuff is 3019.
        /// </summary>
        SkillUsingStarted = 3000,
        SkillUsingEnded,

        IncreaseSkillLevel,

        OnPhysicalDamage,
        OnSkillDamage,

        SkillEvent,

        RecoverSkillCoolTime,
        ReduceSkillCoolTime,

        StunEncountered,
        RecoveredFromStun,

        OnAlive,
        OnDeath,

        StartingPathFinding,
        ArrivedAtPosition,
        TargetEncountered,
        CannotFindPath,
        MoveToPosition,
        GoToTarget,
        StopPathFinding,

        /// <summary>
        /// The trailing comma is allowed in C# enums and does not add a member.
        /// </summary>
        RemoveBuff,
    }

    /// <summary>
    /// These id markers are distinct negative values: -1 invalid, -2 global, -3 system and -4 all
    /// units, declared here out of numeric order.
    /// </summary>
    public const int INVALID_ID = -1;
    public const int GLOBAL_EVENT = -2;
    public const int TO_ALL_UNIT = -4;
    public const int SYSTEM = -3;

    /// <summary>
    /// Reuses the same negative convention for components: -1 means no valid component and -2 means
    /// every component.
    /// </summary>
    public const int INVALID_COMPONENT = -1;
    public const int ALL_COMPONENT = -2;

    /// <summary>
    /// Every argument index constant below is 0, 1 or 2, so each fits within three slots.
    /// </summary>
    public const int MAX_ARGS = 3;
    // defines for default parameter indexes
    public const int ATTACK_ON_SPOTTED = 0;
    /// <summary>
    /// Together with ATTACK_ON_SPOTTED at 0 and CLEAR_TASKS at 2, this one fills all three slots
    /// allowed by MAX_ARGS.
    /// </summary>
    public const int SIEGE_MODE = 1;
    public const int CLEAR_TASKS = 2;
    public const int LEVEL_VALUE = 0;
    /// <summary>
    /// Several constants share slot 0 or 1; they name what that slot holds for different kinds of
    /// event, so the same index is read differently depending on the event.
    /// </summary>
    public const int DEFINED_TASK = 0;
    public const int SKILL_NUMBER = 1;
    public const int BUFF_TYPE = 0;
    public const int SKILL_EVENT = 0;
    public const int SKILL_IDENTIFIER = 1;
    public const int AMOUNT_OF_DAMAGE = 0;
    /// <summary>
    /// Slot 0 here chooses between moving to a destination and chasing a target, and DESTINATION,
    /// DIRECTION and TARGET reuse the same slot 0.
    /// </summary>
    public const int MOVETODES_OR_CHASETARGET = 0;
    public const int DESTINATION = 0;
    public const int DIRECTION = 0;
    public const int TARGET = 0;
    public const int SHOOTER = 0;
    /// <summary>
    /// VICTIM and KILLER sit at 0 and 1, so an event can carry both in distinct slots.
    /// </summary>
    public const int VICTIM = 0;
    public const int KILLER = 1;
    /// <summary>
    /// The crystal-death, task, path-follow and effect object entries all use slot 0, the same slot
    /// as the other single-argument constants above.
    /// </summary>
    public const int ONCRYSTAL_DEATH_FORCECODE = 0;
    public const int ONTASK_TASKOBJECT = 0;
    public const int ONPATHAI_FOLLOWING_TARGET = 0;
    public const int MESH_EFFECT_OBJECT = 0;
    public const int XFFECT_EFFECT_OBJECT = 0;
}
