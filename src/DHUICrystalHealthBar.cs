using UnityEngine;

/// <summary>
/// The health bar over a crystal (master soul): shown or hidden, and its value in percent on its slider.
/// </summary>
public class DHUICrystalHealthBar : MonoBehaviour
{
	public void SetVisible(bool Value)
	{
		gameObject.SetActive(Value);
	}

	/// <summary>
	/// The crystal's life, in percent (0..100).
	/// </summary>
	public void SetValue(int Value)
	{
		NGUISlider slider = GetComponent<NGUISlider>();
		if (null != slider)
			slider.sliderValue = Mathf.Clamp01(Value / 100f);
	}
}
