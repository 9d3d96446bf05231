using System.Collections.Generic;

/// <summary>
/// The Sound design table, filled by DHResInfoLoader_Sound.
/// </summary>
public class DHResInfoTable_Sound
{
	public Dictionary<DHSoundDefine.Type, DHResInfo_Sound> contResourceInfo = new Dictionary<DHSoundDefine.Type, DHResInfo_Sound>();
}
