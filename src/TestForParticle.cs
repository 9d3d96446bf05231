/*
 * Draws a column of immediate-mode buttons that drive the attached particle system: stop, play,
 * pause, clear, emission on or off, and emission rate 0 or 10.
 */
using UnityEngine;

public class TestForParticle : MonoBehaviour
{
	public TestForParticle()
	{

	}

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void OnGUI()
	{
		const int height = 50;
	

		// Each button is 100 by 50 at x = 10, and each next one starts 50 pixels lower (10, 60,
		// 110 and so on), so the column's buttons touch edge to edge.
		if( GUI.Button( new Rect ( 10, 10.0f, 100, height ), "Stop" ) ) {
			this.particleSystem.Stop();
		}

		if( GUI.Button( new Rect ( 10, 60.0f, 100, height ), "Play" ) ) {
			this.particleSystem.Play();
		}

		if( GUI.Button( new Rect ( 10, 110.0f, 100, height ), "Pause" ) ) {
			this.particleSystem.Pause();
		}

		if( GUI.Button( new Rect ( 10, 160.0f, 100, height ), "Clear" ) ) {
			this.particleSystem.Clear();
		}

		if( GUI.Button( new Rect ( 10, 210.0f, 100, height ), "Emission_True" ) ) {
			this.particleSystem.enableEmission = true;
		}

		if( GUI.Button( new Rect ( 10, 260.0f, 100, height ), "Emission_False" ) ) {
			this.particleSystem.enableEmission = false;
		}

		if( GUI.Button( new Rect ( 10, 310.0f, 100, height ), "EmitRate = 0" ) ) {
			this.particleSystem.emissionRate = 0;
		}

		if( GUI.Button( new Rect ( 10, 360.0f, 100, height ), "EmitRate = 10" ) ) {
			this.particleSystem.emissionRate = 10;
		}

	}
}
