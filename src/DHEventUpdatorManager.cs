using System.Collections.Generic;

/// <summary>
/// Runs the world changes set for a turn (DHEventUpdatorBase) when that turn starts; one set for a turn already
/// played runs at the start of the next.
/// </summary>
public class DHEventUpdatorManager : DHIFixedUpdatee
{
	/// <summary>
	/// The manager of the running match (its world makes it).
	/// </summary>
	public static DHEventUpdatorManager Singleton { get; private set; }

	readonly List<DHEventUpdatorBase> contUpdator = new List<DHEventUpdatorBase>();

	public DHEventUpdatorManager()
	{
		Singleton = this;
		DHFixedUpdator.Singleton.AddUpdatee(this);
	}

	public DHEventUpdatorBase GenerateEventUpdator(DHEventUpdatorBase.Type Type, List<object> Arguments)
	{
		DHEventUpdatorBase updator = new DHEventUpdatorBase(Type, Arguments);
		contUpdator.Add(updator);
		return updator;
	}

	#region DHIFixedUpdatee
	public string NameOfUpdatee()
	{
		return "DHEventUpdatorManager";
	}

	public void TurnStarting(DHFixedUpdator Global)
	{
		List<DHEventUpdatorBase> due = contUpdator.FindAll(u => u.occurredTurn <= Global.CurrentTurn);
		contUpdator.RemoveAll(u => u.occurredTurn <= Global.CurrentTurn);

		foreach (DHEventUpdatorBase updator in due)
			updator.Execute();
	}

	public void TurnFinished(DHFixedUpdator Global) { }
	public void FixedStep(DHFixedUpdator Global) { }
	public void LateFixedStep(DHFixedUpdator Global) { }
	public void TurnPaused(DHFixedUpdator Global) { }
	public void UpdateeDestroyed(DHFixedUpdator Global) { }
	#endregion
}
