using System.Collections.Generic;

/// <summary>
/// The SocketBone design table, filled by DHResInfoLoader_SocketBone.
/// </summary>
public class DHResInfoTable_SocketBone
{
	public Dictionary<DHGameDataDefine.EntityForm, DHResInfo_SocketBone> contResourceInfo = new Dictionary<DHGameDataDefine.EntityForm, DHResInfo_SocketBone>();
}
