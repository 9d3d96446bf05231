using System.Collections.Generic;

/// <summary>
/// A team of a match: its force and its heroes, in the order of their players' slots.
/// </summary>
public class DHGamePlay_TeamInfo
{
	public DHGameDataDefine.Force ForceCode;
	public List<DHUnitEntity> contHero = new List<DHUnitEntity>();

	public DHGamePlay_TeamInfo(DHGameDataDefine.Force Force)
	{
		ForceCode = Force;
	}
}
