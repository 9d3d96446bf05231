/// <summary>
/// Names of the game's resources that the scripts compare with the design tables.
/// </summary>
public static class DHResources
{
	/// <summary>
	/// Sound types of the tables (DHSoundDefine.Type) that mean something to the scripts.
	/// </summary>
	public static class SoundType
	{
		/// <summary>
		/// A message without a sound (its SoundType is empty or unknown).
		/// </summary>
		public const DHSoundDefine.Type Sound_Type_None = DHSoundDefine.Type.Invalid;
	}
}
