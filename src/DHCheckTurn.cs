/*
 * In network play, shows the turn client's counters every frame: the turn being run, the highest
 * turn received, and whether boost mode is on, as red or green text.
 */
using System;
using UnityEngine;

public class DHCheckTurn : MonoBehaviour
{
	public NGUILabel currentLab;
	public NGUILabel recentLab;
	public NGUILabel boostLab;

	public void Awake()
	{
		if( !DHNetworkManager.Singleton.isNetworkPlay ) {
			this.enabled = false;
		}
	}

	public void Update()
	{
		// While no turn client exists, the labels keep their last text.
		if( DHSlaveTurnClient.Singleton != null ) {
			currentLab.text = Convert.ToString( DHSlaveTurnClient.Singleton.currentTurn );
			recentLab.text = Convert.ToString( DHSlaveTurnClient.Singleton.currentReceivedTurnNumberMax );

			if( DHSlaveTurnClient.Singleton.isOnBoost ) {
				boostLab.text = "Boosting";
				boostLab.color = Color.red;
			} else {
				boostLab.text = "Normal";
				boostLab.color = Color.green;
			}
		}
	}
}
