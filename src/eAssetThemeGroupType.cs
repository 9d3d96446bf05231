/// <summary>
/// The group of an asset within its kind: the middle code of its unique code, one enum per kind.
/// </summary>
public static class eAssetThemeGroupType
{
	public enum GUIPanel
	{
		Common = 1,
	}
}
