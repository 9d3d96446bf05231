using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps world-space UI (health bars) over the bones of units: each frame a synced UI object goes to its bone's
/// position, scaled by its length scale, until the bone or the UI is gone.
/// </summary>
public class DHWorldToScreenSync : MonoBehaviour
{
	public static DHWorldToScreenSync singleton = null;

	class SyncedObject
	{
		public Transform worldBone;
		public Transform ui;
	}

	readonly Dictionary<int, SyncedObject> contSynced = new Dictionary<int, SyncedObject>();
	int nextSyncID = 1;

	private void Awake()
	{
		singleton = this;
	}

	private void OnDestroy()
	{
		singleton = null;
	}

	/// <summary>
	/// Pins a UI object over a bone; gives the id of the pin.
	/// </summary>
	public int Sync(Transform WorldBone, Transform UI, Vector2 LengthScale)
	{
		SyncedObject synced = new SyncedObject();
		synced.worldBone = WorldBone;
		synced.ui = UI;
		UI.localScale = new Vector3(LengthScale.x, LengthScale.y, 1f);
		UI.position = WorldBone.position;

		int id = nextSyncID++;
		contSynced.Add(id, synced);
		return id;
	}

	private void LateUpdate()
	{
		foreach (KeyValuePair<int, SyncedObject> pair in new List<KeyValuePair<int, SyncedObject>>(contSynced))
		{
			if (null == pair.Value.worldBone || null == pair.Value.ui)
			{
				contSynced.Remove(pair.Key);
				continue;
			}
			pair.Value.ui.position = pair.Value.worldBone.position;
		}
	}
}
