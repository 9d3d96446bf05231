/// <summary>
/// Base of the UI event controllers of the scenes: which controller it is, and the web server's answers.
/// </summary>
public class DHUIEventBase
{
	public enum MainType
	{
		Invalid = -1,
		Login_Start,
		MainMenu_Reinforce,
	}

	protected MainType uiType = MainType.Invalid;

	/// <summary>
	/// Handles the result of a web server request.
	/// </summary>
	public virtual void WebServerPacketResult(DHWebServerRequest.WebServerRequestCode code, int result)
	{
	}
}
