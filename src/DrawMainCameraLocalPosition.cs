/*
 * Shows a camera's local position and its length in a label, rewriting the text only when the
 * position changes. The camera defaults to the main camera and the label to one on the same
 * object.
 */
using UnityEngine;
using System;

public class DrawMainCameraLocalPosition : MonoBehaviour {
	
	public Camera targetCamera;
	public NGUILabel label;

	private bool initialized             = false;

	private Vector3 prevLocalPosition = Vector3.zero;

	void Start()
	{
		if( label == null )
			label = GetComponent<NGUILabel>();
	}

	private bool Initialize()
	{
		if( targetCamera == null )
			targetCamera = Camera.main;

		initialized = true;

		return true;
	}

	void Update()
	{
		// Initialize always returns true, so the first Update only sets up and returns, and the
		// display starts on the next frame.
		if( !initialized && Initialize() )
			return;

		if( prevLocalPosition != targetCamera.transform.localPosition )
		{
			prevLocalPosition = targetCamera.transform.localPosition;

			if( label != null )
			{
				// Distance is the magnitude of the local position; for example, (3,4,0) shows 5.
				string text = String.Format("Camera : X = {0} Y = {1} Z = {2}\nDistance = {3}", prevLocalPosition.x, prevLocalPosition.y, prevLocalPosition.z, prevLocalPosition.magnitude);
				label.text = text;
			}
		}
	}
}
