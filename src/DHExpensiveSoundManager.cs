/*
 * Plays a named clip from audioClipList on this object's AudioSource; the static singleton field
 * refers to the live instance between Awake and OnDestroy.
 */
using UnityEngine;

public class DHExpensiveSoundManager :
    MonoBehaviour
{
    #region [# Singleton method #]
    public static DHExpensiveSoundManager singleton = null;
    public void Awake() { DHExpensiveSoundManager.singleton = this; }
    public void OnDestroy() { DHExpensiveSoundManager.singleton = null; }
    #endregion
    public AudioClip[] audioClipList;
    public AudioSource source;

    public void PlaySound(string SoundName)
    {
        foreach (AudioClip clip in this.audioClipList)
        {
            // Names must match exactly; if several clips share the name, the last match is the one
            // that plays.
            if (clip.name == SoundName)
            { 
                this.source = this.GetComponent<AudioSource>();
                this.source.clip = clip;
                this.source.Play();
            }
        }
    }
}
