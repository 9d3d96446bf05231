/*
 * On click, writes a pause message to the log file when IsPause is set.
 */
using UnityEngine;

public class DHTurnPauseResume : MonoBehaviour {
	public DHUnitEntity UnitObj	= null;
	public bool IsPause			= true;

	public void OnClick() {
		if( IsPause ) {
			DHDebugTracer.WriteLogFile( "Game is paused!" );
		} else {
			
		}
	}
}
