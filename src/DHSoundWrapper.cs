using UnityEngine;

/// <summary>
/// One sound of the Sound table, ready to play: its clip on an audio source of the sound container, at the table's
/// volume.
/// </summary>
public class DHSoundWrapper
{
	public AudioSource source;
	public float defaultVolume = 1f;

	/// <summary>
	/// Plays the sound at Volume (0..1) of its table volume.
	/// </summary>
	public void StartSound(float Volume)
	{
		source.volume = defaultVolume * Volume;
		source.Play();
	}
}
