/*
 * Runs one timed unit action as a small state machine. Process advances elapsed time by the frame
 * delta scaled by Magnitude and steps the status from Begin to Play to End. While the action is
 * playing, each DHActionTrack fires its trigger once elapsed time reaches that track's trigger
 * time. SetupActionFromInformation copies the type, ID and play length, and builds one track per
 * resource track entry. Call Initialize before a fresh run to zero the time and flags, because
 * Play only re-enters Begin. Begin clears each track's fired flag and End sets it.
 */
using System;
using System.Collections.Generic;


public class DHAction : DHITimeObjectSingle
{
	/// <summary>
	/// Values count up from zero at Idle; Invalid marks an unknown or unset type.
	/// </summary>
	public enum Type
	{
		Invalid = -1,

		Idle,
		Die,
		Move,
		Attack_1,
		Attack_2,
		Attack_3,
		UseSkill_1,
		UseSkill_2,
		UseSkill_3,
		UseSkill_4,
		Hitted,
		Stun,
	}

	/// <summary>
	/// These are exact, case-sensitive names, matched by ToType and returned by ToString.
	/// </summary>
	public const string TYPENAME_IDLE = "Idle";
	public const string TYPENAME_MOVE = "Move";
	public const string TYPENAME_DIE = "Die";
	public const string TYPENAME_ATTACK_1 = "Attack_1";
	public const string TYPENAME_ATTACK_2 = "Attack_2";
	public const string TYPENAME_ATTACK_3 = "Attack_3";
	public const string TYPENAME_USESKILL_1 = "UseSkill_1";
	public const string TYPENAME_USESKILL_2 = "UseSkill_2";
	public const string TYPENAME_USESKILL_3 = "UseSkill_3";
	public const string TYPENAME_USESKILL_4 = "UseSkill_4";
	public const string TYPENAME_HITTED = "Hitted";
	public const string TYPENAME_STUN = "Stun";

	public enum Status
	{
		Begin,
		Play,
		Pause,
		End,
	}

	public Type type = Type.Invalid;
	public int ID = -1;
	public string name = string.Empty;
	public List<DHActionTrack> contActionTrack = new List<DHActionTrack>();

	/// <summary>
	/// Begin lasts one frame: the next UpdateStatus moves it to Play, or to End when the play time
	/// is zero.
	/// </summary>
	protected Status currStatus = Status.Begin;
	public float defaultPlayTime;
	public DHUnitEntity owner;

	protected float currElapsedTime = 0.0f;
	protected float prevElapsedTime = 0.0f;
	protected float deltaTime = 0.0f;
	/// <summary>
	/// Stays true from the moment Begin resets the track flags until End sets them. This stops a
	/// resume from Pause from re-arming tracks that already fired.
	/// </summary>
	protected bool isProceedTrack = false;

    /// <summary>
    /// Scales each frame delta to set playback speed; with 2, a 1-second action finishes in about
    /// 0.5 seconds of frame time.
    /// </summary>
    protected float magnitude = 1f;

	#region Construction & Destruction
	public DHAction(DHUnitEntity Owner)
	{
		owner = Owner;
	}
	
	public DHAction(DHUnitEntity Owner, DHResInfo_Action.Action ActionInfo)
	{
		owner = Owner;

		if (ActionInfo != null)
		{
			this.SetupActionFromInformation(ActionInfo);
		}
	}
	#endregion
	
	#region Convert
	/// <summary>
	/// Any name not listed, including null or a different letter case, yields Type.Invalid.
	/// </summary>
	public static DHAction.Type ToType(string TypeName)
	{
		Type resType = Type.Invalid;
		
		switch (TypeName)
		{
		case TYPENAME_IDLE:
			resType = Type.Idle;
			break;
		case TYPENAME_DIE:
			resType = Type.Die;
			break;
		case TYPENAME_MOVE:
			resType = Type.Move;
			break;
		case TYPENAME_ATTACK_1:
			resType = Type.Attack_1;
			break;
		case TYPENAME_ATTACK_2:
			resType = Type.Attack_2;
			break;
		case TYPENAME_ATTACK_3:
			resType = Type.Attack_3;
			break;
		case TYPENAME_USESKILL_1:
			resType = Type.UseSkill_1;
			break;
		case TYPENAME_USESKILL_2:
			resType = Type.UseSkill_2;
			break;
		case TYPENAME_USESKILL_3:
			resType = Type.UseSkill_3;
			break;
		case TYPENAME_USESKILL_4:
			resType = Type.UseSkill_4;
			break;
		case TYPENAME_HITTED:
			resType = Type.Hitted;
			break;
		case TYPENAME_STUN:
			resType = Type.Stun;
			break;
		}
		
		return resType;
	}
	
	/// <summary>
	/// Type.Invalid, or any value without a case, returns an empty string.
	/// </summary>
	public static string ToString(DHAction.Type Value)
	{
		string resString = string.Empty;
		
		switch (Value)
		{
		case Type.Idle:
			resString = TYPENAME_IDLE;
			break;
		case Type.Die:
			resString = TYPENAME_DIE;
			break;
		case Type.Move:
			resString = TYPENAME_MOVE;
			break;
		case Type.Attack_1:
			resString = TYPENAME_ATTACK_1;
			break;
		case Type.Attack_2:
			resString = TYPENAME_ATTACK_2;
			break;
		case Type.Attack_3:
			resString = TYPENAME_ATTACK_3;
			break;
		case Type.UseSkill_1:
			resString = TYPENAME_USESKILL_1;
			break;
		case Type.UseSkill_2:
			resString = TYPENAME_USESKILL_2;
			break;
		case Type.UseSkill_3:
			resString = TYPENAME_USESKILL_3;
			break;
		case Type.UseSkill_4:
			resString = TYPENAME_USESKILL_4;
			break;
		case Type.Hitted:
			resString = TYPENAME_HITTED;
			break;
		case Type.Stun:
			resString = TYPENAME_STUN;
			break;
		}
		
		return resString;
	}
	#endregion
	
	#region General
	/// <summary>
	/// Elapsed time is kept, so after Pause this resumes where it stopped; a fresh run needs
	/// Initialize first.
	/// </summary>
	public void Play()
	{
		currStatus = Status.Begin;
	}
	
	public void Pause()
	{
		currStatus = Status.Pause;
	}
	
	/// <summary>
	/// Marking all tracks operated first keeps any trigger not yet reached from firing. Elapsed
	/// time is set to the play length so readers see a finished action. A second call returns
	/// early.
	/// </summary>
	public void Stop()
	{
		if (currStatus == Status.End)
		{
			return;
		}

		this.UpdateStatus_End();
		currStatus = Status.End;
		currElapsedTime = defaultPlayTime;
	}
	
	/// <summary>
	/// Resets every track and all timing state; always returns true.
	/// </summary>
	public bool Initialize()
	{
		foreach (DHActionTrack iter in contActionTrack)
		{
			if (iter == null)
			{
				continue;
			}
			
			iter.Initialize();
		}
		
		currStatus = Status.Begin;
		currElapsedTime = 0.0f;
		prevElapsedTime = 0.0f;
		deltaTime = 0.0f;
		isProceedTrack = false;
		
		return true;
	}
	
	/// <summary>
	/// Time advances before the status step. On the frame elapsed time reaches defaultPlayTime,
	/// UpdateStatus_Play fires the tracks and ends the action, so the later ProcessActionTrack sees
	/// End and does nothing.
	/// </summary>
	public void Process()
	{
		// Update time.
		this.UpdateTime();

		// Update current status.
		this.UpdateStatus();
		
		// Process action track.
		this.ProcessActionTrack();
    }
	#endregion
	
	#region Action
	public void SetupActionFromInformation(DHResInfo_Action.Action ActionInfo)
	{
		// Error check.
		if (ActionInfo == null)
		{
			return;
		}
		
		// Setup action.
		type = ActionInfo.type;
		ID = ActionInfo.ID;
		defaultPlayTime = ActionInfo.playTime;
		
		// Create action track.
		foreach (DHResInfo_Action.Track resActionTrackInfo in ActionInfo.contActionTrack)
		{
			// Tracks are appended, so calling setup again adds to the existing list rather than
			// replacing it.
			contActionTrack.Add(new DHActionTrack(this, resActionTrackInfo));
		}
	}
	
	public void UpdateTime()
	{
		// A paused or ended action keeps its clock frozen. Begin still advances it, so the first
		// frame of a run already counts its delta.
		if ((currStatus == Status.End) || (currStatus == Status.Pause))
		{
			return;
		}
			
		prevElapsedTime = currElapsedTime;
		deltaTime = UnityEngine.Time.deltaTime * magnitude;
		currElapsedTime = prevElapsedTime + deltaTime;
	}
	
	public Status CurrentStatus
	{
		get { return currStatus; }
	}
	
	public float CurrentElapsedTime
	{
		get { return currElapsedTime; }
	}
	
	public float PreviousElapsedTime
	{
		get { return prevElapsedTime; }
	}
	
	public float DeltaTime
	{
		get { return deltaTime; }
	}

    public float Magnitude
    {
        get { return magnitude; }
        set { magnitude = value; }
    }

	/// <summary>
	/// Tracks run only in Play; any track whose trigger time has been reached fires on this frame.
	/// </summary>
	protected void ProcessActionTrack()
	{
		if (currStatus != Status.Play)
		{
			return;
		}

		foreach (DHActionTrack iterActionTrack in contActionTrack)
		{
			if (iterActionTrack == null)
			{
				continue;
			}
			
			iterActionTrack.Process();
		}
	}
	
	protected void UpdateStatus()
	{
		switch (currStatus)
		{
		case Status.Begin:
			this.UpdateStatus_Begin();
			break;
			
		case Status.Play:
			this.UpdateStatus_Play();
			break;
			
		case Status.Pause:
			break;
			
		case Status.End:
			this.UpdateStatus_End();
			break;
		}
	}
	
	protected void UpdateStatus_Begin()
	{
		// A play time that DHUtility.EqualEpsilon treats as zero ends the action at once without
		// firing any track.
		if (DHUtility.EqualEpsilon(defaultPlayTime, 0.0f))
		{
			currStatus = Status.End;
			return;
		}
		
		if (isProceedTrack == false)
		{
			foreach (DHActionTrack iterActionTrack in contActionTrack)
			{
				if (iterActionTrack == null)
				{
					continue;
				}

				iterActionTrack.isOperated = false;
			}
			
			isProceedTrack = true;
		}
			
		currStatus = Status.Play;
	}
	
	protected void UpdateStatus_Play()
	{
		// With defaultPlayTime 1.0 and deltas of 0.3, elapsed goes 0.3, 0.6, 0.9, 1.2. At 1.2 a
		// track with triggerTime 1.1 still fires here, before the status becomes End.
		if (defaultPlayTime  <= currElapsedTime)
		{
			// the tracks of the last frame run before the action ends
			this.ProcessActionTrack();
			currStatus = Status.End;
		}
	}
	
	/// <summary>
	/// UpdateStatus calls this every frame while in End, but the isProceedTrack flag makes it take
	/// effect once per run.
	/// </summary>
	protected void UpdateStatus_End()
	{
		if (isProceedTrack)
		{
			foreach (DHActionTrack iterActionTrack in contActionTrack)
			{
				if (iterActionTrack == null)
				{
					continue;
				}

				iterActionTrack.isOperated = true;
			}

			isProceedTrack = false;
		}
	}
	#endregion
}
