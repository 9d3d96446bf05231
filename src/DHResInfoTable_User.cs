using System.Collections.Generic;

/// <summary>
/// The User design table, filled by DHResInfoLoader_User.
/// </summary>
public class DHResInfoTable_User
{
	public Dictionary<sbyte, DHResInfo_User> contResourceInfo = new Dictionary<sbyte, DHResInfo_User>();
}
