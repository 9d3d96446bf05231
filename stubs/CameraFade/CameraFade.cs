// Stand-in for the CameraFade plug-in: the fade draws nothing; it waits its delay and duration on the frame loop,
// then calls the callback, as the plug-in does when the fade ends.
using System;
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	public Color fadeColor;
	public bool fadeIn;
	float endTime;
	Action onFadeFinish;

	public static void StartAlphaFade(Color newScreenOverlayColor, bool isFadeIn, float fadeDuration, float fadeDelay, Action OnFadeFinish)
	{
		CameraFade fade = new GameObject("CameraFade").AddComponent<CameraFade>();
		fade.fadeColor = newScreenOverlayColor;
		fade.fadeIn = isFadeIn;
		fade.endTime = Time.time + fadeDelay + fadeDuration;
		fade.onFadeFinish = OnFadeFinish;
	}

	void Update()
	{
		if (Time.time < endTime) return;
		Destroy(gameObject);
		if (null != onFadeFinish) onFadeFinish();
	}
}
