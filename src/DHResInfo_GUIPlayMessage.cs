/*
 * An in-play message with its text, display time and sound type.
 */
using UnityEngine;

public class DHResInfo_GUIPlayMessage
{
	public int    code
		= -1;
	

	public string  content
		= string.Empty;

	public float   displayTime
		= 0f;

	public DHSoundDefine.Type  soundType;
}
