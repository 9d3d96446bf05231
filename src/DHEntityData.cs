/*
 * Value bundle of an entity's code, type code, form and force.
 */
using UnityEngine;

public struct DHEntityData
{
	public int entityCode;
	public uint typeCode;
	public DHGameDataDefine.EntityForm formCode;
	public DHGameDataDefine.Force forceCode;
}
