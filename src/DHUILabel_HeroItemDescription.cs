/*
 * Fills a hero item tooltip each time the object is enabled. It looks up the item linked to
 * currentUISlot in the resource table and builds two parallel multi-line texts: status names and
 * signed values. Start finds any label not assigned in the Inspector by child name and blanks it.
 * The tooltip is also moved horizontally to line up with the slot, so currentUISlot has to be set
 * before the object is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class DHUILabel_HeroItemDescription : MonoBehaviour
{
	public NGUILabel label_Title;
	public NGUILabel label_Ability;
	public NGUILabel label_Value;

	[HideInInspector]
	public DHUIButton_UseSlotHeroItem currentUISlot;

	/// <summary>
	/// These builders are reused across calls and cleared at the start of SetupContent, so text
	/// from a previous item does not carry over.
	/// </summary>
	private StringBuilder AbilityNameBuilder = new StringBuilder();
	private StringBuilder ValueBuilder = new StringBuilder();

	// Use this for initialization
	void Awake()
	{
	}

	// Use this for initialization
	void Start()
	{
		if( label_Title == null )
		{
			label_Title = transform.FindChild( "Label_Title" ).GetComponent<NGUILabel>();
			label_Title.text = string.Empty;
		}

		if( label_Ability == null )
		{
			label_Ability = transform.FindChild( "Label_Ability" ).GetComponent<NGUILabel>();
			label_Ability.text = string.Empty;
		}

		if( label_Value == null )
		{
			label_Value = transform.FindChild( "Label_Value" ).GetComponent<NGUILabel>();
			label_Value.text = string.Empty;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	void OnEnable()
	{
		SetupContent();

		if(currentUISlot != null)
		{
			// Only x follows the slot; y and z keep their laid-out values.
			transform.position = new Vector3(currentUISlot.transform.position.x, transform.position.y, transform.position.z);
		}
	}
	
	void OnDisable()
	{
	}
	
	void SetupContent()
	{
		if( currentUISlot == null )
		{
			return;
		}

		// With no slot or an invalid item code, the method returns and the labels keep whatever
		// they showed before.
		if( ! DHUniqueCodeInfo.IsValid( currentUISlot.LinkedHeroItemData.code ) )
		{
			return;
		}

		DHResInfoTable_HeroItem table = DHResourceInfoManager.Singleton.infoTable_HeroItem;

		DHResInfo_HeroItem info = table.contResourceInfo[currentUISlot.LinkedHeroItemData.code];

		label_Title.text = "[ffff00]" + info.name;

		AbilityNameBuilder.Remove( 0, AbilityNameBuilder.Length );
		ValueBuilder.Remove( 0, ValueBuilder.Length );

		bool IsFirstLine = true;
		// Walks status indices 0 to 21, skipping four excluded indices and any status whose value
		// is near zero.
		for( int eStatusIndex = 0 ; eStatusIndex < 22 ; ++eStatusIndex )
		{
			// Not Use
			if( eStatusIndex == 4 || eStatusIndex == 5 || eStatusIndex == 7 || eStatusIndex == 17 )
				continue;

			float fValue = info.data.status.GetStatusReal( eStatusIndex );

			if( DHUtility.EqualEpsilon( fValue, 0f ) )
				continue;
			
			// A newline goes before every line but the first, so both builders keep the same line
			// count and each name lines up with its value.
			if( IsFirstLine == false )
			{
				AbilityNameBuilder.Append( "\n" );
				ValueBuilder.Append( "\n" );
			}
			else
			{
				IsFirstLine = false;
			}

			string strAbilityName = DHStatusData.TempConvertStatusName( eStatusIndex );
			AbilityNameBuilder.Append( "[00ffff] " + strAbilityName );

			string strValue = string.Empty;

			// The loop already skips indices 4, 5 and 7, so every status that reaches here takes
			// the default branch.
			switch( eStatusIndex )
			{
				case 4:
				case 5:
				case 7:
					break;

				default:
					// A non-negative value gets a green color code and a "+" prefix; a negative
					// value gets a red color code and a "-" prefix, both before the status's GUI
					// string.
					if( fValue >= 0 )
						strValue = "[00ff00]+" + info.data.status.GetStringForGUI( eStatusIndex );
					else
						strValue = "[ff0000]-" + info.data.status.GetStringForGUI( eStatusIndex );

					ValueBuilder.Append( strValue );
					break;
			}
		}

		label_Ability.text = AbilityNameBuilder.ToString();
		label_Value.text = ValueBuilder.ToString();
	}
}
