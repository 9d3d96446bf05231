/*
 * Describes a gem slot by code and type, holding its gem data and display name.
 */
using UnityEngine;

public class DHResInfo_GUIGemSlot
{
	public uint       code
		= 0;
	public int        type
		= 0;
	public DHGemBase  data
		= null;

	public string     ItemName
		= string.Empty;
}
