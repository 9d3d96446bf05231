/*
 * Contract for restoring state, checking sync, and encrypting or decrypting snapshot data.
 */
using UnityEngine;

	public interface DHISnapshotHelper
	{
		void InitToSnapShotRecoveredState();
		
		void CheckForSyncResult();
		
		void Encrypt(DHSnapShot SnapData);
		
		void Decrypt(DHSnapShot SnapData);

	}
