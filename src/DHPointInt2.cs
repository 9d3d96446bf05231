/// <summary>
/// A point of whole numbers (a tile of the terrain map).
/// </summary>
public struct DHPointInt2
{
	public int x;
	public int y;

	public static readonly DHPointInt2 ZERO = new DHPointInt2();
}
