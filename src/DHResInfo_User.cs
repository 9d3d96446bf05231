/*
 * Holds one user level's experience thresholds and rewards, and derives the thresholds from two
 * coefficient pairs.
 */
using UnityEngine;

public class DHResInfo_User
{
	public sbyte  level                     = 0;

	public int    requiredExperience        = 0;

	public sbyte  nextLevel                 = 0;

	public int    nextRequiredExperience    = 0;

	public int    unlockedInsigniaSlotCount = 0;


	public int    compensation_GameMoney    = 0;

	public int    compensation_GUIGameCash  = 0;



	/// <summary>
	/// requiredExperience     = (level-1+n1) * ((level-1) * n2);
    /// nextRequiredExperience = (level+n1) * ((level) * n2);
    /// compensation_GameMoney = (level-1+n1) * ((level-1) * n2);
	/// </summary>
	public void SetModify(int expA, int expB
						, int goldA, int goldB)
	{
		// Level and nextLevel must be set before calling. With level 3, expA 1 and expB 10,
		// required is (2+1)*(2*10) = 60 and next is (3+1)*(3*10) = 120. Level 1 always gives 0
		// required, because the (level-1) factor is zero.
		requiredExperience = (level - 1 + expA) * ((level - 1) * expB);
		nextRequiredExperience = (level + expA) * ((level + 0) * expB);
		if (0 == nextLevel)
		{
			nextRequiredExperience = 0;
		}

		compensation_GameMoney = (level - 1 + goldA) * ((level - 1) * goldB);
	}

}
