/*
 * Holds an entity's type, ID, code, force and form; numeric fields start at -1, enums at Invalid.
 */
using UnityEngine;

public class DHEntityStatus
{
	public uint typeCode ;
	public int entityID = -1 ;

	public int entityCode = -1 ;
	public DHGameDataDefine.Force forceCode = DHGameDataDefine.Force.Invalid ;
	public DHGameDataDefine.EntityForm formCode = DHGameDataDefine.EntityForm.Invalid ;

	public DHEntityStatus()
	{
	}
	
}
