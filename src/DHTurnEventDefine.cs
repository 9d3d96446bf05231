/*
 * Shared turn constants: special turn numbers, turn states, the actions a turn can carry, and an
 * adjustable prediction delta.
 */
using UnityEngine;

public static class DHTurnEventDefine
{
    public const int INVALID_TURN = -1;
    public const int STARTED_TURN = 0;
    public const int END_TURN = -2;


    public enum TurnState
    {
        Stopped = 0,
        Started,
        Proceed,
        Finished
    }


    public enum TurnEvent : int
    {
        Invalid = INVALID_TURN,
        DoingNothing = STARTED_TURN,
        /// <summary>
        /// Members after DoingNothing count up from 0, so TranlateToDestination is 1 and
        /// MoveToDestination is 2.
        /// </summary>
        TranlateToDestination,
        MoveToDestination,
        AttackToDestination,
        AttackTarget,
        UseSkillOnSelf,
        UseSkillOnTarget,
        UseSkillOnGround,
        UseSkillToDirection,
        
        SkillUpButtonPressed,
        TownPortalButtonPressed,

        BuyHeroItem,
        SellHeroItem,

        UseHeroItem,

        ForceKill,

        GameEndedDueToVote,
    }

    public const int PREDICT_TURN_DELTA = 1;

    /// <summary>
    /// Starts at 1, and PredictTurnDelta can set it to any value.
    /// </summary>
    private static int s_PredictTurnDelta = PREDICT_TURN_DELTA;

    public static int PredictTurnDelta
    {
        get { return s_PredictTurnDelta; }
        set { s_PredictTurnDelta = value; }
    }
}
