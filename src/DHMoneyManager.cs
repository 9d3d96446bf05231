/// <summary>
/// The player's money: gold, earned in matches, and soul stones (gems), bought with cash.
/// </summary>
public class DHMoneyManager
{
	public int Gold;
	public int SoulStone;
}
