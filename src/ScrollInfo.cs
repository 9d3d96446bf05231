/// <summary>
/// The two spell scrolls that the player takes into a match, chosen before it. A scroll's number is the low code of
/// its SkillStatus row (12, 1, number) and of its name in GUIMainMessage (16, 5, number).
/// </summary>
public class ScrollInfo
{
	public enum ScrollType
	{
		Invalid = 0,
		Regeneration,
		RecoverCoolDown,
		Heal,
		MPcharge,
		Blink,
		Dodge,
		RemoveBuff,
		Paralyze,
	}

	/// <summary>
	/// The middle code of the scrolls among the skills (SkillStatus).
	/// </summary>
	public const uint MIDDLECODE_SCROLL = 1;

	public ScrollType scroll1 = ScrollType.Invalid;
	public ScrollType scroll2 = ScrollType.Invalid;

	/// <summary>
	/// True while one of the two slots is free.
	/// </summary>
	public bool ScrollCheck()
	{
		return ScrollType.Invalid == scroll1 || ScrollType.Invalid == scroll2;
	}

	/// <summary>
	/// Puts the chosen scroll into the first free slot (Count: how often its button chose it before).
	/// </summary>
	public void GetScroll(int Type, int Count)
	{
		if (ScrollType.Invalid == scroll1)
			scroll1 = (ScrollType)Type;
		else if (ScrollType.Invalid == scroll2)
			scroll2 = (ScrollType)Type;
	}

	/// <summary>
	/// Frees the slot that holds the scroll.
	/// </summary>
	public void InitScroll(int Type)
	{
		if ((ScrollType)Type == scroll1)
			scroll1 = ScrollType.Invalid;
		else if ((ScrollType)Type == scroll2)
			scroll2 = ScrollType.Invalid;
	}

	/// <summary>
	/// The SkillStatus code of a scroll.
	/// </summary>
	public uint ReturnScrollCode(ScrollType Type)
	{
		return DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.SPELL, MIDDLECODE_SCROLL, (uint)Type);
	}

	/// <summary>
	/// The sprite of a scroll slot in single play, named by the scroll's code as the item icons are ("12_1_3");
	/// an empty slot shows "12_1_a", as an empty gem slot shows "5_1_a".
	/// </summary>
	public string SingleScrollSprName(ScrollType Type)
	{
		string prefix = (int)DHItemManager.KIND_OF_ITEM.SPELL + "_" + MIDDLECODE_SCROLL + "_";
		return ScrollType.Invalid == Type ? prefix + "a" : prefix + (int)Type;
	}
}
