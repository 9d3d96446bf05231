/*
 * Drives the local player's hero status panel every frame. It finds its child sliders and labels
 * by name and binds to the scene's own character once one exists. It then copies that hero's life,
 * magic, experience, level and money onto those sliders and labels. Start reaches three levels up
 * the hierarchy to find the score panel and caches both teams, so UpdateLevel can write the levels
 * of each team's first two heroes. Update stops early while the UI lookup or the target unit is
 * missing, so SetupTargetUnit must succeed before any value is written.
 */
using UnityEngine;
using System;
using System.Text;

/// <summary>
/// Hero status sync.
/// </summary>
public class DHUIHeroStatusSync : MonoBehaviour
{
	/// <summary>
	/// The hero being shown. It stays null until SetupTargetUnit finds the scene's own character,
	/// and Update retries that lookup each frame until it does.
	/// </summary>
	private DHUnitEntity unitEntity;

	NGUILabel levelLabel;
	NGUISlider hpSlider;
	NGUILabel hpLabel;
	NGUISlider mpSlider;
	NGUILabel mpLabel;
	NGUISlider expSlider;
	NGUILabel inPlayMoneyLabel;
	NGUISprite heroFace;

	/// <summary>
	/// Last level for which requiredExp was read. It starts at 0, so the first unit seen above
	/// level 0 triggers the table lookup.
	/// </summary>
	private sbyte currentLevel;
	private int requiredExp;
	/// <summary>
	/// Cached money amount; the money label is rewritten only when the inventory amount differs
	/// from this value.
	/// </summary>
	private int currentInPlayMoney;

	private bool initialized = false;

	DHScene_GamePlay PlayScene;
	DHGamePlay_TeamInfo AtaraciaTeam;
	DHGamePlay_TeamInfo DemoniciaTeam;

	// Panel_Score
	Transform Panel_Score;
	NGUILabel HeroBlue1Level;
	NGUILabel HeroBlue2Level;
	NGUILabel HeroRed1Level;
	NGUILabel HeroRed2Level;

	public void Awake()
	{
	}

	public void Start()
	{
		PlayScene =  DHGameManager.Singleton.currScene as DHScene_GamePlay;

		// This path requires the component to sit three levels under a parent that holds
		// NGUIAnchor_Center. FindChild returns null on a miss, so the chained calls throw if the
		// hierarchy differs.
		Panel_Score = gameObject.transform.parent.parent.parent.FindChild( "NGUIAnchor_Center" ).FindChild( "NGUIPanel_Score" );
		HeroBlue1Level = Panel_Score.FindChild( "Blue_Hero1_Score" ).FindChild( "HeroLevel" ).GetComponent<NGUILabel>();
		HeroBlue2Level = Panel_Score.FindChild( "Blue_Hero2_Score" ).FindChild( "HeroLevel" ).GetComponent<NGUILabel>();
		HeroRed1Level = Panel_Score.FindChild( "Red_Hero1_Score" ).FindChild( "HeroLevel" ).GetComponent<NGUILabel>();
		HeroRed2Level = Panel_Score.FindChild( "Red_Hero2_Score" ).FindChild( "HeroLevel" ).GetComponent<NGUILabel>();

		AtaraciaTeam =  DHGameWorld.Singleton.GetTeamInfoByForce( DHGameDataDefine.Force.Ataracia );
		DemoniciaTeam =  DHGameWorld.Singleton.GetTeamInfoByForce( DHGameDataDefine.Force.Demonicia );
	}

	private bool Initialize()
	{
		if( FindUIObjects() == false )
		{
			return false;
		}

		initialized = true;

		return true;
	}

	private void Update()
	{
		if( initialized == false )
			if( FindUIObjects() == false )
				return;

		if( unitEntity == null )
			if( SetupTargetUnit() == false )
				return;

		if( unitEntity.level != currentLevel )
		{
			DHResInfoTable_UnitStatus tableUnitStatusInfo = DHResourceInfoManager.Singleton.infoTable_UnitStatus;

			DHResInfo_UnitStatus resInfo_UnitStatus = tableUnitStatusInfo.contResourceInfo[unitEntity.entityCode];

			// The next level's entry is read only for levels 1 to MaxLevel - 1; for example, level
			// 3 with MaxLevel 18 reads entry 4. At the maximum level currentLevel is not updated,
			// so this branch runs again each frame.
			if( unitEntity.level > 0 && unitEntity.level < resInfo_UnitStatus.MaxLevel )
			{
				DHResInfo_UnitStatus.PerLevel perLevelInfo = resInfo_UnitStatus.contStatusPerLevel[unitEntity.level + 1];
			
				currentLevel = unitEntity.level;
				requiredExp = perLevelInfo.requiredExperience;
			}
		}

		hpSlider.sliderValue = unitEntity.Combat.CurrentLifePointPercent;
		hpLabel.text = DHTempString.FastMakeString( "{0} / {1}", ( int )unitEntity.LifePoint, ( int )unitEntity.LifePointMax );

		mpSlider.sliderValue = unitEntity.Combat.CurrentMagicPointPercent;
		mpLabel.text = DHTempString.FastMakeString( "{0} / {1}", ( int )unitEntity.MagicPoint, ( int )unitEntity.MagicPointMax );

		// Fraction of the current level's experience; for example, 150 of 600 gives 0.25. Both
		// operands are cast to float so the division is not integer division.
		expSlider.sliderValue = ( float )unitEntity.Combat.AccumulatedCurrentLevelExperience / ( float )unitEntity.Combat.RequiredExperienceToNextLevel;
		levelLabel.text = Convert.ToString( unitEntity.level );

		if( currentInPlayMoney != unitEntity.Inventory.Money )
		{
			inPlayMoneyLabel.text = Convert.ToString( unitEntity.Inventory.Money );
			currentInPlayMoney = unitEntity.Inventory.Money;
		}

		// Team levels on the score panel are refreshed every frame, whether or not the local hero
		// changed.
		UpdateLevel();

	}

	private void UpdateLevel()
	{
		// Each team writes only as many labels as it has heroes, up to two. With one hero, the
		// second label keeps its previous text.
		if( AtaraciaTeam != null && AtaraciaTeam.contHero.Count > 0 )
		{
			HeroBlue1Level.text = "Lv." + AtaraciaTeam.contHero[0].level;
			if( AtaraciaTeam.contHero.Count > 1 )
				HeroBlue2Level.text = "Lv." + AtaraciaTeam.contHero[1].level;
		}

		if( DemoniciaTeam != null && DemoniciaTeam.contHero.Count > 0 )
		{
			HeroRed1Level.text = "Lv." + DemoniciaTeam.contHero[0].level;
			if( DemoniciaTeam.contHero.Count > 1 )
				HeroRed2Level.text = "Lv." + DemoniciaTeam.contHero[1].level;
		}
	}

	private bool FindUIObjects()
	{
		expSlider = transform.FindChild( "HeroExpProgress" ).GetComponent<NGUISlider>();
		hpSlider = transform.FindChild( "HeroHpProgress" ).GetComponent<NGUISlider>();
		mpSlider = transform.FindChild( "HeroMpProgress" ).GetComponent<NGUISlider>();
		levelLabel = transform.FindChild( "HeroLevelLabel" ).GetComponent<NGUILabel>();
		mpLabel = transform.FindChild( "HeroMpLabel" ).GetComponent<NGUILabel>();
		hpLabel = transform.FindChild( "HeroHpLabel" ).GetComponent<NGUILabel>();
		inPlayMoneyLabel = transform.FindChild( "HeroMoneyLabel" ).GetComponent<NGUILabel>();
		heroFace = transform.FindChild( "HeroFace" ).GetComponent<NGUISprite>();

		// Always reports true. A missing child makes FindChild return null, and the GetComponent
		// call on it then throws.
		return true;
	}

	public bool SetupTargetUnit()
	{
		// The scene singleton and its character can both be absent early on. Returning false lets
		// Update retry on the next frame.
		if( null == DHScene_GamePlay.Singleton )
			return false;

		if( null == DHScene_GamePlay.Singleton.myCharacter )
			return false;

		unitEntity = DHScene_GamePlay.Singleton.myCharacter;

		// heroFace must already be found, so FindUIObjects has to run before this; Update's order
		// of checks ensures that.
		heroFace.spriteName = DHHeroDataDefine.HeroMiniMap( unitEntity , unitEntity.formCode );

		return true;
	}

	private string DividedNumberToString( int Number )
	{
		string strNumber = Convert.ToString( Number );

		int nDividedValue = 0;
		int nRest = 0;

		if( strNumber.Length > 3 )
		{
			nDividedValue = strNumber.Length / 3;
			nRest = strNumber.Length % 3;
		}

		StringBuilder sb = new StringBuilder();

		for( int i = 0; i < nDividedValue; i++ )
		{
			int nCount = strNumber.Length - 1 + i;
		}

		return string.Empty;
	}
}
