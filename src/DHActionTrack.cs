/*
 * Holds one timed trigger inside a DHAction. Setup stores the start time and looks up an operation
 * method in DHTriggerManager by ID. Process invokes that method with the stored parameters once
 * the owner is playing and its elapsed time has reached triggerTime. isOperated limits the call to
 * once per run, and the owning action clears and sets that flag.
 */
using System.Collections.Generic;

/// <summary>
/// 액션 사용 정보 클래스
/// </summary>
public class DHActionTrack
{
	public DHAction ownerAction;
	public DHTriggerMethod.OperationMethod method = null;
	
	public float triggerTime = 0.0f;
	public bool isOperated = false;

	public List<object> parameters = new List<object>();

	#region Construction & Destruction
	private DHActionTrack(DHAction Owner)
	{
		ownerAction = Owner;
	}
	
	public DHActionTrack(DHAction Owner, DHResInfo_Action.Track ActionTrackInfo)
	{
		ownerAction = Owner;

		if (ActionTrackInfo != null)
		{
			this.SetupActionTrackFromInformation(ActionTrackInfo);
		}
	}
	#endregion
	
	#region Public Process
	public bool Initialize()
	{
		return true;
	}

	public void Process()
	{
		// Error check.
		if (ownerAction == null)
		{
			return;
		}

		if (ownerAction.CurrentStatus != DHAction.Status.Play)
		{
			return;
		}

		// 현재 실행 시간이 이벤트 발생시간보다 크면서 이벤트가 아직 발생하지 않았다면 실행
		if (ownerAction.CurrentElapsedTime >= triggerTime &&
			method != null &&
			isOperated == false)
		{
			// The list holds the resource parameters followed by this track as the last element.
			method.Invoke(parameters);
			isOperated = true;
		}
	}
	
	public void SetupActionTrackFromInformation(DHResInfo_Action.Track ActionTrackInfo)
	{
		// Error check.
		if (ActionTrackInfo == null)
		{
			return;
		}
		
		// Setup action track.
		triggerTime = ActionTrackInfo.startTime;
		method = DHTriggerManager.Singleton.contTriggerUnit[(int)ActionTrackInfo.triggerMethodID].methodOperation;
		
		foreach (object iter in ActionTrackInfo.parameters)
		{
			parameters.Add(iter);
		}

		parameters.Add(this);
	}
	#endregion
}
