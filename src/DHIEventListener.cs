/// <summary>
/// Contract for receivers handed a DHEventObject through OnEvent.
/// </summary>
public interface DHIEventListener
{
	void OnEvent(DHEventObject EventObject);
}
