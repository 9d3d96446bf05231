using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sounds of a scene: each sound of the Sound table gets, when first asked for, an audio source with its clip
/// on this object.
/// </summary>
public class DHSoundContainer : MonoBehaviour
{
	public static DHSoundContainer singleton = null;

	readonly Dictionary<DHSoundDefine.Type, DHSoundWrapper> contSound = new Dictionary<DHSoundDefine.Type, DHSoundWrapper>();

	private void Awake()
	{
		singleton = this;
	}

	private void OnDestroy()
	{
		singleton = null;
	}

	/// <summary>
	/// The sound of a type, or null when the table has none.
	/// </summary>
	public DHSoundWrapper GetSound(DHSoundDefine.Type Type)
	{
		DHSoundWrapper wrapper;
		if (contSound.TryGetValue(Type, out wrapper))
			return wrapper;

		DHResInfo_Sound info;
		if (false == DHResourceInfoManager.Singleton.infoTable_Sound.contResourceInfo.TryGetValue(Type, out info))
			return null;

		wrapper = new DHSoundWrapper();
		wrapper.defaultVolume = info.defaultVolumn;
		wrapper.source = gameObject.AddComponent<AudioSource>();
		wrapper.source.clip = Resources.Load(info.filePath, typeof(AudioClip)) as AudioClip;
		contSound.Add(Type, wrapper);
		return wrapper;
	}
}
