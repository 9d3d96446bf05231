/// <summary>
/// The animation player of a unit. Models and their animations are art, which is not here: it keeps the clip that
/// plays.
/// </summary>
public class DHComponent_Animation : DHComponentBase
{
	public string currentAnimation = string.Empty;

	public void PlayAnimation(string Name)
	{
		currentAnimation = Name;
	}
}
