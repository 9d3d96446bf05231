/// <summary>
/// The interface events of the credit scene.
/// </summary>
public class DHUIEvent_Credit
{
	private DHUIEvent_Credit() {}
	public DHUIEvent_Credit(DHScene_Credit Owner)
	{
		ownerScene = Owner;
	}

	public bool Initialize()
	{
		return true;
	}

	public void Process()
	{
	}

	private DHScene_Credit ownerScene;
}
