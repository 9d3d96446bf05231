using UnityEngine;
using System.Collections;
using System.Collections.Generic ;

public class ShowOnlyVisible : MonoBehaviour {
	
	public List<Renderer> rendererList = new List<Renderer>();
	
	
	// Use this for initialization
	void Start () {
		
		// Collected once; renderers created later are never tracked.
		GameObject[] go = FindObjectsOfType(typeof(GameObject)) as GameObject[] ;
		
		foreach(GameObject obj in go)
		{
			Renderer thisRenderer = obj.renderer;
			
			if( thisRenderer != null )
			{
				rendererList.Add(thisRenderer);
			}
		}

		StartCoroutine(CheckForNonVisible());
	}
	
	IEnumerator CheckForNonVisible()
	{
		yield return new WaitForSeconds(1);
		while(true)
		{
			foreach(Renderer RD in rendererList)
			{
				// a disabled renderer is visible to no camera: turn it on, so that the next check sees whether it is in view
				if( !RD.enabled )
				{
					RD.enabled = true;
				}
				else if( !RD.isVisible  && RD.enabled)
				{
					RD.enabled = false;
				}
			}
			// Checks once per second, so an out-of-view renderer flips off and on each second.
			yield return new WaitForSeconds(1);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
