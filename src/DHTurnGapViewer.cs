/*
 * Draws a rolling bar graph of how far the received turns run ahead of the turn being run. Every
 * updateRate seconds a coroutine samples the turn client into a queue capped at totalBarCount
 * entries, then rescales one bar per sample, oldest first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHTurnGapViewer : MonoBehaviour
{
	public NGUISprite[] bars;
	public int totalBarCount;

	public float updateRate = 0.3f;
	public float originalSize = 50f;

	public NGUILabel lastTurnNumber;


	struct QueuedTurn{
		public int turnNum;
		public int turnInterval;
	}



	Queue< QueuedTurn > turnQueue = new Queue< QueuedTurn >();



	public void Awake()
	{
		if( totalBarCount <= 0 ) {
			this.enabled = false;
			return;
		}

		if( DHSlaveTurnClient.Singleton == null ) {
			this.enabled = false;
			return;
		}

	}

	public void Start()
	{
		StartCoroutine( UpdateTurnGaps() );
	}


	IEnumerator UpdateTurnGaps()
	{
		while( true ) {
			yield return new WaitForSeconds( updateRate );

			ExamineTurnInterval();
			ScaleBars();
		}
	}


	void ExamineTurnInterval()
	{
		if( DHSlaveTurnClient.Singleton == null ) {
			return;
		}

		QueuedTurn currentTurn;
		currentTurn.turnNum = DHSlaveTurnClient.Singleton.currentTurn;
		// The gap is the highest received turn minus the current turn. For example, 12 - 9 = 3,
		// which ScaleBars turns into a bar height of 3 * originalSize, or 150 with the default 50.
		currentTurn.turnInterval = DHSlaveTurnClient.Singleton.currentReceivedTurnNumberMax - currentTurn.turnNum;
		turnQueue.Enqueue( currentTurn );

		lastTurnNumber.text = Convert.ToString( currentTurn.turnNum );

		if( turnQueue.Count > totalBarCount )
			turnQueue.Dequeue();
	}


	void ScaleBars()
	{
		int i = 0;
		foreach( QueuedTurn bar in turnQueue ) {
			Vector3 oldScale = bars[ i ].transform.localScale;
			oldScale.y = originalSize * bar.turnInterval;
			bars[ i ].transform.localScale = oldScale;
			i++;
		}
	}
}
