using System.Collections.Generic;

/// <summary>
/// The Action design table, filled by DHResInfoLoader_Action.
/// </summary>
public class DHResInfoTable_Action
{
	public Dictionary<DHGameDataDefine.EntityForm, DHResInfo_Action> contResourceInfo = new Dictionary<DHGameDataDefine.EntityForm, DHResInfo_Action>();
}
