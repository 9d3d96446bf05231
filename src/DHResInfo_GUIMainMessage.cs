/*
 * Maps a numeric code to a main message text.
 */
using UnityEngine;

public class DHResInfo_GUIMainMessage
{
	public uint    code
		= 0;
	
	public string  Message
        = string.Empty;
}
