/// <summary>
/// One trigger: how its parameters are parsed from the design table and what it does when an action track fires.
/// </summary>
public class DHTriggerUnit
{
	public DHTriggerMethod.ParsingMethod	methodParsing	= null;
	public DHTriggerMethod.OperationMethod	methodOperation	= null;
}
