using System.Collections.Generic;

/// <summary>
/// The buffs on a unit: each lasts its duration, step by step, and the sum of what they add to the unit's status
/// (sumOfAffectStat) joins the unit's final status.
/// </summary>
public class DHComponent_Buff : DHComponentBase
{
	public DHStatusData sumOfAffectStat = new DHStatusData();

	readonly List<DHBuffBase> contBuff = new List<DHBuffBase>();

	/// <summary>
	/// Puts a buff of a level on the unit, from a caster (null: none).
	/// </summary>
	public void ApplyBuff(DHBuffBase Buff, int Level, DHUnitEntity Caster)
	{
		Buff.level = Level;
		Buff.caster = Caster;
		Buff.owner = unitEntity;
		Buff.elapsedTime = 0f;
		contBuff.Add(Buff);

		Buff.OnApply();
		RefreshStatus();
	}

	public void RemoveAllBuffs()
	{
		contBuff.Clear();
		RefreshStatus();
	}

	public override void UpdateStep(float FixedTime)
	{
		bool changed = false;
		foreach (DHBuffBase buff in contBuff.ToArray())
		{
			buff.OnStep(FixedTime);
			buff.elapsedTime += FixedTime;
			if (buff.elapsedTime >= buff.totalDuration)
			{
				contBuff.Remove(buff);
				changed = true;
			}
		}

		if (changed)
			RefreshStatus();
	}

	void RefreshStatus()
	{
		DHStatusData sum = new DHStatusData();
		foreach (DHBuffBase buff in contBuff)
			sum = sum + buff.affectStatus;

		sumOfAffectStat = sum;
		unitEntity.Combat.RefreshStatus();
	}
}
