using UnityEngine;

/// <summary>
/// The map of a match: each force's base, where its heroes start and come back and where its shop stands, and the
/// place of the master soul. The scene sets the positions; the bases' are indexed by DHGameDataDefine.Force.
/// </summary>
public class DHTerrainMap : MonoBehaviour
{
	public struct Base
	{
		public Vector3 posHero;
		public Vector3 posShop;
	}

	public Vector3[] posHero = new Vector3[(int)DHGameDataDefine.Force.Max];
	public Vector3[] posShop = new Vector3[(int)DHGameDataDefine.Force.Max];
	public Vector3 posMasterSoul;

	public Base GetBaseInfo(DHGameDataDefine.Force Force)
	{
		Base info = new Base();
		info.posHero = posHero[(int)Force];
		info.posShop = posShop[(int)Force];
		return info;
	}
}
