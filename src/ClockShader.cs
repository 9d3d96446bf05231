using UnityEngine;

public class ClockShader : MonoBehaviour {
	
	float Timer = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// _CritVal ramps from 0 to just past 1, then restarts at 0.
		if(Timer > 1 )
		{
			Timer = 0.0f;
		}
		renderer.material.SetFloat("_CritVal",Timer);
		Timer += Time.deltaTime ;
	}
}
