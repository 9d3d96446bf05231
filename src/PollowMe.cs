using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PollowMe : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		Queue<int> queue = new Queue<int>();
		queue.Enqueue(3);
		queue.Enqueue(4);
		queue.Enqueue(5);
		// A Queue enumerates oldest to newest, logging 3, 4, then 5.
		foreach( int i in queue ) {
			Debug.Log("Value=" + i);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

}
