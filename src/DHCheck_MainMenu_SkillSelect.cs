using UnityEngine;

/// <summary>
/// 카드 선택 스크롤에 붙어 있는 함수
/// </summary>

public class DHCheck_MainMenu_SkillSelect : MonoBehaviour
{
	public int item; // <=> byte , skill_type 0~7    $byte casting

	public void Awake()
	{
			
	}

	public void Start()
	{
		
	}

	public void Update()
	{

	}
	
	/// <summary>
	/// Returns early when the current scene is not the main menu or when check is false.
	/// </summary>
	public void OnActivate(bool check)
	{
		DHScene_MainMenu OwnerScene = DHGameManager.Singleton.currScene as DHScene_MainMenu;
		if (null == OwnerScene)
		{
			return;
		}
		
		if (false == check)
		{
			return;
		}
	}
}
