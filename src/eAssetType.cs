/// <summary>
/// The kind of a game asset: the high code of its unique code.
/// </summary>
public enum eAssetType
{
	GUIPanel = 16,
}
