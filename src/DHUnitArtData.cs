/*
 * Container of per-unit visual settings: model file, scales, projectile positions and info UI
 * height.
 */
using UnityEngine;

public class DHUnitArtData
{
	public string modelFile = "파일이름" ;
	public float projectileImpactY = 0.75f ;
	public Vector3 projectileLaunchPos = new Vector3(0, 0.5f, 0f);
	public float modelScale = 0.5f ;
	public float shadowScale = 1.0f ;
	public float infoUIHeight = 1.5f ;

	public DHUnitArtData()
	{
	}
	
}
