/// <summary>
/// The common messages of the main menu's panels (GUIMainMessage, GUIPanel/Common): the low code of each.
/// </summary>
public enum Common_GUIMainMessage
{
	SelectReinforce = 1,
}
