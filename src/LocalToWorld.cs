using UnityEngine;

public class LocalToWorld : MonoBehaviour {

	public Vector3 pos = Vector3.zero;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	
	void OnDrawGizmos()
	{
		// Rotation and translation only; scale is ignored.
		Vector3 LocalPos = transform.rotation * pos;
		Vector3 Pos = LocalPos + transform.position;
		
		Gizmos.DrawSphere(Pos,1);
	}
}
