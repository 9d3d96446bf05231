/*
 * Shows a character's fundamental stats in NGUI labels. Awake looks under the child
 * FundamentalStatus for one row per stat, from Life through SenseE. In each row it finds the
 * children Ability, Constant and Percent and caches their NGUILabel components in the NGUIPack
 * field of the same stat. SetStatus then fills every cached label from a DHStatusData, calling
 * that stat's ...Real method with 0, 1 and 2 for the ability, constant and percent labels.
 * SetStatus depends on Awake having run first; before that every pack holds null labels, and
 * setting their text throws.
 */
using UnityEngine;
using System;

public class DHUIStatusDataShower : MonoBehaviour {

	/// <summary>
	/// There is one pack per displayed stat, eighteen in all. The initializers only create packs
	/// whose labels are null; Awake fills them. Each field matches a row name in Awake and a
	/// ...Real method in SetStatus, so adding a stat touches both methods and the UI hierarchy.
	/// </summary>
	public NGUIPack life = new NGUIPack();
	public NGUIPack rLife = new NGUIPack();
	public NGUIPack magic = new NGUIPack();
	public NGUIPack rMagic = new NGUIPack();
	public NGUIPack strValue = new NGUIPack();
	public NGUIPack intValue = new NGUIPack();
	public NGUIPack agiValue = new NGUIPack();
	public NGUIPack lukValue = new NGUIPack();
	public NGUIPack phyDmg = new NGUIPack();
	public NGUIPack phyDef = new NGUIPack();
	public NGUIPack magDmg = new NGUIPack();
	public NGUIPack magDef = new NGUIPack();
	public NGUIPack criValue = new NGUIPack();
	public NGUIPack evaValue = new NGUIPack();
	public NGUIPack movSpd = new NGUIPack();
	public NGUIPack atkr = new NGUIPack();
	public NGUIPack concen = new NGUIPack();
	public NGUIPack senseE = new NGUIPack();
	

	/// <summary>
	/// Holds the three labels shown for one stat. Because it is a struct stored directly in fields,
	/// assignments like life.ability = ... write into the field itself; copying a pack into a local
	/// and assigning there would change only the copy.
	/// </summary>
	public struct NGUIPack {
		public NGUILabel ability;
		public NGUILabel constant;
		public NGUILabel percent;
	}

	/// <summary>
	/// Unity calls this before Start, so the labels are ready for later SetStatus calls. Every
	/// lookup uses an exact child name. When no child has that name, Transform.FindChild returns
	/// null and the next call on it throws, which leaves the remaining packs unset. A child that
	/// exists but lacks an NGUILabel makes GetComponent yield null, and that failure only shows up
	/// later in SetStatus.
	/// </summary>
	private void Awake() {
		// FindChild searches direct children only. Each stat row must therefore sit directly under
		// FundamentalStatus, and each label directly under its row.
		Transform curTrsm = transform.FindChild("FundamentalStatus");

		// Each block repeats the same pattern: point targetTrsm at the row, then fetch its
		// Ability, Constant and Percent labels into the matching pack.
		Transform targetTrsm = curTrsm.FindChild("Life");
		life.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		life.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		life.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("RLife");
		rLife.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		rLife.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		rLife.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("Magic");
		magic.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		magic.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		magic.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("RMagic");
		rMagic.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		rMagic.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		rMagic.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("StrValue");
		strValue.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		strValue.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		strValue.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("IntValue");
		intValue.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		intValue.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		intValue.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("AgiValue");
		agiValue.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		agiValue.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		agiValue.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("LukValue");
		lukValue.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		lukValue.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		lukValue.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("PhyDmg");
		phyDmg.ability		= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		phyDmg.constant		= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		phyDmg.percent		= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("PhyDef");
		phyDef.ability		= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		phyDef.constant		= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		phyDef.percent		= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("MagDmg");
		magDmg.ability		= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		magDmg.constant		= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		magDmg.percent		= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("MagDef");
		magDef.ability		= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		magDef.constant		= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		magDef.percent		= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("CriValue");
		criValue.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		criValue.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		criValue.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("EvaValue");
		evaValue.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		evaValue.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		evaValue.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("MovSpd");
		movSpd.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		movSpd.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		movSpd.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("Atkr");
		atkr.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		atkr.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		atkr.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		targetTrsm = curTrsm.FindChild("Concen");
		concen.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		concen.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		concen.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();

		// The blocks are independent lookups, so their order does not matter; SenseE is simply the
		// last of the eighteen.
		targetTrsm = curTrsm.FindChild("SenseE");
		senseE.ability	= targetTrsm.FindChild("Ability").GetComponent<NGUILabel>();
		senseE.constant	= targetTrsm.FindChild("Constant").GetComponent<NGUILabel>();
		senseE.percent	= targetTrsm.FindChild("Percent").GetComponent<NGUILabel>();
	}

	/// <summary>
	/// Writes all 54 labels from StatData. Nothing is cached, so the display only follows stat
	/// changes when callers call this again. Because of ref, the caller must pass an assignable
	/// variable. Each text is exactly what Convert.ToString yields for the returned value, with no
	/// rounding or unit added here.
	/// </summary>
	public void SetStatus(ref DHStatusData StatData) {
		// Argument 0 feeds the ability label, 1 the constant label and 2 the percent label. Every
		// row below uses this same mapping, so a change in what those indices mean inside
		// DHStatusData shifts every row at once.
		life.ability.text	= Convert.ToString( StatData.StatusLifeReal(0) );
		life.constant.text	= Convert.ToString( StatData.StatusLifeReal(1) );
		life.percent.text	= Convert.ToString( StatData.StatusLifeReal(2) );
		
		// The RLife and RMagic rows read the regenerate variants, not the base life and magic
		// values.
		rLife.ability.text		= Convert.ToString( StatData.StatusRegenerateLifeReal(0) );
		rLife.constant.text		= Convert.ToString( StatData.StatusRegenerateLifeReal(1) );
		rLife.percent.text		= Convert.ToString( StatData.StatusRegenerateLifeReal(2) );
		
		magic.ability.text		= Convert.ToString( StatData.StatusMagicReal(0) );
		magic.constant.text		= Convert.ToString( StatData.StatusMagicReal(1) );
		magic.percent.text		= Convert.ToString( StatData.StatusMagicReal(2) );
		
		rMagic.ability.text		= Convert.ToString( StatData.StatusRegenerateMagicReal(0) );
		rMagic.constant.text	= Convert.ToString( StatData.StatusRegenerateMagicReal(1) );
		rMagic.percent.text		= Convert.ToString( StatData.StatusRegenerateMagicReal(2) );

		strValue.ability.text	= Convert.ToString( StatData.StatusStrengthReal(0) );
		strValue.constant.text	= Convert.ToString( StatData.StatusStrengthReal(1) );
		strValue.percent.text	= Convert.ToString( StatData.StatusStrengthReal(2) );

		intValue.ability.text	= Convert.ToString( StatData.StatusIntelligenceReal(0) );
		intValue.constant.text	= Convert.ToString( StatData.StatusIntelligenceReal(1) );
		intValue.percent.text	= Convert.ToString( StatData.StatusIntelligenceReal(2) );

		agiValue.ability.text	= Convert.ToString( StatData.StatusAgilityReal(0) );
		agiValue.constant.text	= Convert.ToString( StatData.StatusAgilityReal(1) );
		agiValue.percent.text	= Convert.ToString( StatData.StatusAgilityReal(2) );

		lukValue.ability.text	= Convert.ToString( StatData.StatusLuckyReal(0) );
		lukValue.constant.text	= Convert.ToString( StatData.StatusLuckyReal(1) );
		lukValue.percent.text	= Convert.ToString( StatData.StatusLuckyReal(2) );

		phyDmg.ability.text		= Convert.ToString( StatData.StatusPhysicalDamageReal(0) );
		phyDmg.constant.text	= Convert.ToString( StatData.StatusPhysicalDamageReal(1) );
		phyDmg.percent.text		= Convert.ToString( StatData.StatusPhysicalDamageReal(2) );

		phyDef.ability.text		= Convert.ToString( StatData.StatusPhysicalDefenceReal(0) );
		phyDef.constant.text	= Convert.ToString( StatData.StatusPhysicalDefenceReal(1) );
		phyDef.percent.text		= Convert.ToString( StatData.StatusPhysicalDefenceReal(2) );

		magDmg.ability.text		= Convert.ToString( StatData.StatusMagicalDamageReal(0) );
		magDmg.constant.text	= Convert.ToString( StatData.StatusMagicalDamageReal(1) );
		magDmg.percent.text		= Convert.ToString( StatData.StatusMagicalDamageReal(2) );

		magDef.ability.text		= Convert.ToString( StatData.StatusMagicalDefenceReal(0) );
		magDef.constant.text	= Convert.ToString( StatData.StatusMagicalDefenceReal(1) );
		magDef.percent.text		= Convert.ToString( StatData.StatusMagicalDefenceReal(2) );

		criValue.ability.text	= Convert.ToString( StatData.StatusCriticalStrikeReal(0) );
		criValue.constant.text	= Convert.ToString( StatData.StatusCriticalStrikeReal(1) );
		criValue.percent.text	= Convert.ToString( StatData.StatusCriticalStrikeReal(2) );

		evaValue.ability.text	= Convert.ToString( StatData.StatusEvasionReal(0) );
		evaValue.constant.text	= Convert.ToString( StatData.StatusEvasionReal(1) );
		evaValue.percent.text	= Convert.ToString( StatData.StatusEvasionReal(2) );

		movSpd.ability.text		= Convert.ToString( StatData.StatusMoveSpeedReal(0) );
		movSpd.constant.text	= Convert.ToString( StatData.StatusMoveSpeedReal(1) );
		movSpd.percent.text		= Convert.ToString( StatData.StatusMoveSpeedReal(2) );

		atkr.ability.text		= Convert.ToString( StatData.StatusAttackRangeReal(0) );
		atkr.constant.text		= Convert.ToString( StatData.StatusAttackRangeReal(1) );
		atkr.percent.text		= Convert.ToString( StatData.StatusAttackRangeReal(2) );

		concen.ability.text		= Convert.ToString( StatData.StatusConcentrationReal(0) );
		concen.constant.text	= Convert.ToString( StatData.StatusConcentrationReal(1) );
		concen.percent.text		= Convert.ToString( StatData.StatusConcentrationReal(2) );

		// This last block matches the last pack Awake fills. A stat added to Awake also needs a
		// block here, or its labels keep whatever text the prefab gave them.
		senseE.ability.text		= Convert.ToString( StatData.StatusSenseEnemyRangeReal(0) );
		senseE.constant.text	= Convert.ToString( StatData.StatusSenseEnemyRangeReal(1) );
		senseE.percent.text		= Convert.ToString( StatData.StatusSenseEnemyRangeReal(2) );
	}
}
