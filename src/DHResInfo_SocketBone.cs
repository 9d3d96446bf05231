/*
 * Maps each socket bone type of an entity form to a string, one string per bone type.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHResInfo_SocketBone
{
	public DHGameDataDefine.EntityForm      formCode
		= DHGameDataDefine.EntityForm.Invalid;

	public Dictionary<DHGameDataDefine.SocketBoneType, string>  contSocketBone
		= new Dictionary<DHGameDataDefine.SocketBoneType, string>();
}
