/// <summary>
/// Identifiers of the trigger methods that action tracks call (the "MethodCode" of the Action design table); an
/// identifier is the index of its unit in DHTriggerManager.contTriggerUnit.
/// </summary>
public static class DHTriggerDefine
{
	public enum Type
	{
		Invalid = -1,

		PlayAnimation,		// the unit of the action plays an animation clip (parameter: the clip's name)
	}
}
