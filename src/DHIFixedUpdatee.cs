/*
 * Contract for objects stepped by DHFixedUpdator: every turn and step callback receives that
 * updator.
 */
using UnityEngine;

public interface DHIFixedUpdatee
{
	string NameOfUpdatee();
	
	void TurnStarting(DHFixedUpdator Global);
	
	void TurnFinished(DHFixedUpdator Global);
	
	void FixedStep(DHFixedUpdator Global);
	
	void LateFixedStep(DHFixedUpdator Global);
	
	void TurnPaused(DHFixedUpdator Global);
	
	void UpdateeDestroyed(DHFixedUpdator Global);
}
