using System.Collections.Generic;

/// <summary>
/// The signatures of a trigger's methods: one turns the parameter strings of the design table into values, one
/// runs the trigger with those values.
/// </summary>
public static class DHTriggerMethod
{
	/// <summary>
	/// Runs the trigger with the parsed parameters (an action track adds itself as the last one).
	/// </summary>
	public delegate void OperationMethod(List<object> Parameters);

	/// <summary>
	/// Turns the parameter strings of a track into values and adds them to Parameters.
	/// </summary>
	public delegate void ParsingMethod(string[] ParameterStrings, ref List<object> Parameters);
}
