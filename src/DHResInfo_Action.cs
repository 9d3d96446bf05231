/*
 * Describes the actions of one entity form. Each Action has a play time and a list of Tracks. When
 * a Track is built, the trigger manager turns its raw string parameters into typed values.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHResInfo_Action
{
	public DHGameDataDefine.EntityForm   formCode
		= DHGameDataDefine.EntityForm.Invalid;

	public List<Action> contActionList
		= new List<Action>();

	
	public class Track
	{
		public float    startTime
			= 0f;

		public DHTriggerDefine.Type  triggerMethodID
			= DHTriggerDefine.Type.Invalid;

		public List<object> parameters
			= new List<object>();


		public Track(float StartTime, DHTriggerDefine.Type TriggerMethodID, string[] Parameters)
		{
			startTime         = StartTime;
			triggerMethodID   = TriggerMethodID;

			// The trigger type is cast to an int and used as an index, so it must lie within the
			// container's bounds. A null unit or a null parser leaves parameters as an empty list.
			var triggerUnit = DHTriggerManager.Singleton.contTriggerUnit[(int)triggerMethodID];
			if (null == triggerUnit) return;

			if (null == triggerUnit.methodParsing) return;
			triggerUnit.methodParsing(Parameters, ref parameters);
		}


		private Track()
		{
			// NO CODE.
		}
		
	}	// public class Track
	
	
	
	public class Action
	{
		public int                  ID             = -1;
		public DHAction.Type      type           = DHAction.Type.Invalid;
		public float                playTime       = 0f;
		public List<Track>			contActionTrack= new List<Track>();
	}

}	// Class : DHResInfo_Action
