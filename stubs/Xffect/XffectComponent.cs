// Stand-in for the Xffect effect plug-in: an effect keeps whether it is playing and the transform it follows; it
// draws nothing.
using UnityEngine;

public class XffectComponent : MonoBehaviour
{
	public Transform client;
	public bool isActive;

	public void SetClient(Transform client)
	{
		this.client = client;
	}

	public void Active()
	{
		isActive = true;
		gameObject.SetActive(true);
	}

	public void DeActive()
	{
		isActive = false;
		gameObject.SetActive(false);
	}
}
