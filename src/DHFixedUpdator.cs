using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lockstep driver of a match. The match is played in turns of STEP_COUNT_PER_TURN steps of currentStepDelta
/// seconds; every updatee (DHIFixedUpdatee) hears of each step and of each turn's start and end, in the order they
/// were added, so that every client plays the same steps. A turn starts with its turn events (the players'
/// commands). In single play the updator starts its turns by itself as frame time passes; in network play it starts a
/// turn only when the game server has confirmed it (DHSlaveTurnClient), and waits otherwise.
/// </summary>
public class DHFixedUpdator
{
	public const int STEP_COUNT_PER_TURN = 4;

	/// <summary>
	/// The length of one step, in seconds of game time.
	/// </summary>
	public static float currentStepDelta = 0.05f;

	/// <summary>
	/// The updator of the running match (each match makes its own).
	/// </summary>
	public static DHFixedUpdator Singleton { get; private set; }

	// by id: ids grow, so the order is the order of adding
	readonly SortedDictionary<int, DHIFixedUpdatee> contUpdatee = new SortedDictionary<int, DHIFixedUpdatee>();
	int nextUpdateeID = 1;

	readonly bool isNetworkPlay;

	int currentTurn = 0;
	int currentStep = 0;
	bool isPlayingTurn = false;
	bool isWaitingForTurn = false;
	bool isPaused = false;
	float accumulatedTime = 0f;

	// single play: the local turn events, by the turn they are played at
	readonly Dictionary<int, List<DHNetCToCTurnData>> contTurnEvent = new Dictionary<int, List<DHNetCToCTurnData>>();

	public DHFixedUpdator(bool IsNetworkPlay)
	{
		isNetworkPlay = IsNetworkPlay;
		Singleton = this;
	}

	/// <summary>
	/// The turn being played, or the last one played (0: none yet).
	/// </summary>
	public int CurrentTurn
	{
		get { return currentTurn; }
	}

	/// <summary>
	/// The steps played of the current turn.
	/// </summary>
	public int CurrentStep
	{
		get { return currentStep; }
	}

	#region Updatees
	public int AddUpdatee(DHIFixedUpdatee Updatee)
	{
		int id = nextUpdateeID++;
		contUpdatee.Add(id, Updatee);
		return id;
	}

	/// <summary>
	/// Removes an updatee (an unknown id, e.g. of an earlier match, changes nothing).
	/// </summary>
	public void RemoveUpdatee(int UpdateeID)
	{
		DHIFixedUpdatee updatee;
		if (false == contUpdatee.TryGetValue(UpdateeID, out updatee))
			return;

		contUpdatee.Remove(UpdateeID);
		updatee.UpdateeDestroyed(this);
	}

	// the updatees as they are now: an updatee may add or remove others while it is called
	List<DHIFixedUpdatee> Updatees()
	{
		return new List<DHIFixedUpdatee>(contUpdatee.Values);
	}
	#endregion

	#region Turn events
	/// <summary>
	/// A command of the local player: in single play it is played at the start of the next turn; in network play it
	/// goes to the game server with the player's data of a coming turn, and is played when that turn comes back.
	/// </summary>
	public void RequestTurnEvent(DHNetCToCTurnData Data)
	{
		if (isNetworkPlay)
		{
			DHSlaveTurnClient.Singleton.AddMyTurnEvent(Data);
			return;
		}

		int turn = currentTurn + 1;
		List<DHNetCToCTurnData> list;
		if (false == contTurnEvent.TryGetValue(turn, out list))
		{
			list = new List<DHNetCToCTurnData>();
			contTurnEvent.Add(turn, list);
		}
		list.Add(Data);
	}
	#endregion

	#region Pause
	public void Pause()
	{
		if (isPaused)
			return;

		isPaused = true;
		foreach (DHIFixedUpdatee updatee in Updatees())
			updatee.TurnPaused(this);
	}

	public void Resume()
	{
		isPaused = false;
		accumulatedTime = 0f;
	}
	#endregion

	#region Process
	/// <summary>
	/// Plays the steps that DeltaTime seconds of frame time make (twice as fast while the turn client catches up).
	/// Time that waits for a turn is kept up to one turn's length.
	/// </summary>
	public void Process(float DeltaTime)
	{
		if (isPaused)
			return;

		bool isOnBoost = isNetworkPlay && DHSlaveTurnClient.Singleton.isOnBoost;
		accumulatedTime += isOnBoost ? DeltaTime * 2f : DeltaTime;

		while (accumulatedTime >= currentStepDelta)
		{
			if (false == isPlayingTurn && false == StartTurn())
			{
				accumulatedTime = Mathf.Min(accumulatedTime, currentStepDelta * STEP_COUNT_PER_TURN);
				return;
			}

			accumulatedTime -= currentStepDelta;
			PlayStep();
		}
	}

	bool StartTurn()
	{
		int turn = currentTurn + 1;
		List<DHNetCToCTurnData> turnEvents;

		if (isNetworkPlay)
		{
			if (false == DHSlaveTurnClient.Singleton.IsConfirmedTurn(turn))
			{
				if (false == isWaitingForTurn)
				{
					isWaitingForTurn = true;
					foreach (DHIFixedUpdatee updatee in Updatees())
						updatee.TurnPaused(this);
				}
				return false;
			}
			turnEvents = DHSlaveTurnClient.Singleton.StartTurn(turn);
		}
		else if (contTurnEvent.TryGetValue(turn, out turnEvents))
		{
			contTurnEvent.Remove(turn);
		}

		isWaitingForTurn = false;
		isPlayingTurn = true;
		currentTurn = turn;
		currentStep = 0;

		foreach (DHIFixedUpdatee updatee in Updatees())
			updatee.TurnStarting(this);

		if (null != turnEvents)
		{
			foreach (DHNetCToCTurnData turnEvent in turnEvents)
				DHGameWorld.Singleton.OnTurnEvent(turnEvent);
		}
		return true;
	}

	void PlayStep()
	{
		List<DHIFixedUpdatee> updatees = Updatees();
		foreach (DHIFixedUpdatee updatee in updatees)
			updatee.FixedStep(this);
		foreach (DHIFixedUpdatee updatee in updatees)
			updatee.LateFixedStep(this);

		++currentStep;
		if (currentStep < STEP_COUNT_PER_TURN)
			return;

		isPlayingTurn = false;
		foreach (DHIFixedUpdatee updatee in Updatees())
			updatee.TurnFinished(this);
	}
	#endregion
}
