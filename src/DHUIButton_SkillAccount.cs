/*
 * Shows a panel with a skill's description and stats while the button is pressed, and hides the
 * panel when it is released. Awake clears the panel's label and hides the panel. On a press,
 * OnPress reads the player's character from the gameplay scene and the skill in skillSlotNumber,
 * caching each in a field once found. Later presses reuse these cached values.
 */
using UnityEngine;

public class DHUIButton_SkillAccount : MonoBehaviour {
#region public variable definition
	public Transform skillAccountPanel;
	#endregion
#region private variable definition	
	#endregion
#region public variable definition
	public int skillSlotNumber = -1;
	#endregion
#region public functions
	public void Awake() {
		skillData = null;
		if (skillAccountLabel == null)
		{
			skillAccountLabel = skillAccountPanel.GetComponent<NGUILabel>();
		}
		skillAccountLabel.text = string.Empty;
		skillAccountPanel.gameObject.SetActive(false);
	}

	public void OnPress(bool isPress) {
		if (skillAccountPanel == null)
		{
			return;
		}
		// A release hides the panel and returns before any lookup.
		if (!isPress)
		{
			skillAccountPanel.gameObject.SetActive(false);
			return;
		}

		if (myCharacter == null)
		{
			DHScene_GamePlay scene = (DHScene_GamePlay)DHGameManager.Singleton.currScene;
			myCharacter = scene.myCharacter;
			if (myCharacter == null)
			{
				return;
			}
		}

		if (myCharacter.Skill == null)
		{
			return;
		}

		// Once a skill has been found, it is cached and never looked up again for this button.
		if (skillData == null)
		{
			skillData = myCharacter.Skill.GetSkillBySlotType(skillSlotNumber);
			if (skillData == null)
			{
				return;
			}
		}

		// CurrentSkillLevel가 0일 경우 (비활성화) skill래벨이 0이므로 1로 두고 스탯을 출력해야 올바른 정보를 보여줄 수 있다.
		DHSkillStatusBase skillStatData = null;
		if (skillData.CurrentSkillLevel == 0)
		{
			skillStatData = skillData.GetSkillStatus(1);
		}
		else
		{
			skillStatData = skillData.GetSkillStatus(skillData.CurrentSkillLevel);
		}
		if (skillStatData == null)
		{
			Debug.Log("There is no skillStatData");
			return;
		}

		if (skillAccountLabel == null)
		{
			skillAccountLabel = skillAccountPanel.GetComponent<NGUILabel>();
		}
		// The skill's account text and its stat info are joined directly, with no separator added
		// here.
		skillAccountLabel.text = DHSkillScriptDefine.GetSkillAccount(skillData.identifier) + DHSkillScriptDefine.GetSkillStatusInfo(skillStatData);
		skillAccountPanel.gameObject.SetActive(true);
	}
	#endregion
#region logic functions
	#endregion

DHSkillScriptBase skillData;
DHUnitEntity myCharacter;
NGUILabel skillAccountLabel;
}
