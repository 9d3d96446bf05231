/*
 * Container of per-unit AI settings, with defaults applied on construction.
 */
using UnityEngine;

public class DHUnitAIData
{
	public bool siegeMode = false;
	public bool attackOnSpotted = true;
	public bool faceTargetDuringAttack = true;
	public string customAIName = "DefaultAI";

	public DHUnitAIData()
	{
	}
	
}
