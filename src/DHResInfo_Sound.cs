/*
 * A sound entry: type, code, load type, file path and a default volume of 1.
 */
using UnityEngine;

public class DHResInfo_Sound
{
	public DHSoundDefine.Type  type;
	public int    code             = -1;
	public string loadType         = string.Empty;
	public string filePath      = string.Empty;
	public float  defaultVolumn = 1.0F;
}
