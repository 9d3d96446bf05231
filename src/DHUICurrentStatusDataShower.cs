using UnityEngine;

/// <summary>
/// A unit's current values in one label: life, magic, damage, defence and move speed.
/// </summary>
public class DHUICurrentStatusDataShower : MonoBehaviour
{
	public NGUILabel label;

	public void SetStatus(DHUnitEntity Unit)
	{
		label.text = DHTempString.FastMakeString("{0} / {1}\n{2} / {3}\n{4} / {5}\n{6} / {7}\n{8}",
			(int)Unit.LifePoint, (int)Unit.LifePointMax, (int)Unit.MagicPoint, (int)Unit.MagicPointMax,
			(int)Unit.PhysicalDamage, (int)Unit.MagicalDamage, (int)Unit.PhysicalDefence, (int)Unit.MagicalDefence,
			DHStatusData.GetStringForGUI((int)DHStatusType.MoveSpeed, Unit.MoveSpeed));
	}
}
