/*
 * Pulses a set of NGUI widgets between white and changeColor. currentTick moves between 0 and 100
 * at velocity units per second and reverses at each end. Each frame, every widget's RGB is
 * interpolated linearly on that tick, and the three-argument Color constructor resets alpha to 1.
 */
using UnityEngine;
public class DHNonAction_MainMenu_Image_Colorring : MonoBehaviour
{
    public bool enabledFlag;
    public Color changeColor = Color.white;
    public NGUIWidget[] targetWidgets;
    public float velocity = 100f;
    private Color defColor = Color.white;
    private Color changeColorSub = Color.white;
    private bool colorOn = true;
    private float currentTick;
    public void Awake()
    {
    }
    public void Start()
    {
        this.changeColorSub = Color.white - this.changeColor;
        // enabledFlag from the inspector decides whether the pulse runs at all.
        base.enabled = this.enabledFlag;
    }
    public void Update()
    {
        if(!base.enabled)
        {
            return;
        }
        if(this.targetWidgets == null)
        {
            return;
        }
        if(this.colorOn)
        {
            this.currentTick += this.velocity * Time.deltaTime;
        }
        else
        {
            this.currentTick -= this.velocity * Time.deltaTime;
        }
        // The tick can pass 100 or drop below 0 by one frame's step before it reverses, and the
        // colour formula uses that value unclamped.
        if((double)this.currentTick >= 100.0)
        {
            this.changeColorSub = Color.white - this.changeColor;
            this.colorOn = false;
        }
        if((double)this.currentTick <= 0.0)
        {
            this.changeColorSub = Color.white - this.changeColor;
            this.colorOn = true;
        }
        NGUIWidget[] widgets = this.targetWidgets;
        for(int i = 0; i < widgets.Length; i++)
        {
            NGUIWidget widget = widgets[i];
            // At tick 0 every channel is 1 (white); at tick 100 it equals changeColor. For
            // example, changeColor.r 0.4 gives r = 1 - 0.6*50/100 = 0.7 at tick 50.
            widget.color = new Color(1f - this.changeColorSub.r / 100f * this.currentTick, 1f - this.changeColorSub.g / 100f * this.currentTick, 1f - this.changeColorSub.b / 100f * this.currentTick);
        }
    }
}
