/*
 * Pulses a main-menu button while the client data's shop event flag is on: it swaps in the effect
 * sprite and ping-pongs a 0-100 counter that blends the widget colour between white and
 * changeColor. When the flag is off it restores the normal sprite and a white colour, then
 * disables itself.
 */
using UnityEngine;

public class DHNonAction_MainMenu_Event_Colorring : MonoBehaviour
{
    public Color changeColor = Color.white;
    
    Color defColor = Color.white;
    Color changeColorSub = Color.white;
    
    public float velocity = 100.0f;
        
    float currentTick = 0.0f;
    
    bool colorOn = true;



	// Use this for initialization
	public void Awake ()
	{
	}
	
	// Use this for initialization
	public void Start ()
	{
        // Per-channel difference between white and the target colour, used to scale the blend.
        changeColorSub = Color.white - changeColor;

        enabled = DHNetworkManager.Singleton.ClientData.isShopEventImage;
	}
	
	// Update is called once per frame
	public void Update ()
	{
        if (DHNetworkManager.Singleton.ClientData.isShopEventImage)
        {
		    NGUIWidget widget  = transform.GetComponent<NGUIWidget> ();
		    NGUISprite sprite = transform.GetComponent<NGUISprite> ();

            transform.localPosition = new Vector3(0, 0, 0);
            if (sprite.spriteName != "main_menu_button_03_01_FX01")
            {
                sprite.spriteName = "main_menu_button_03_01_FX01";
                sprite.MakePixelPerfect();
            }

		    // The counter moves velocity units per second, so the default 100 gives a one-second
		    // sweep each way; it can overshoot 0 or 100 by one frame's step before reversing.
		    if (colorOn)
			    currentTick += (velocity * Time.deltaTime);
		    else
			    currentTick -= (velocity * Time.deltaTime);
		
		    if (currentTick >= 100.0f)
		    {
			    changeColorSub = Color.white - changeColor;
			    colorOn = false;
		    }
		
		    if (currentTick <= 0.0f)
		    {
			    changeColorSub = Color.white - changeColor;
			    colorOn = true;
		    }
			
		    // Tick 0 gives white and tick 100 gives changeColor; for example, changeColor (1, 0.5,
		    // 0) at tick 50 gives (1, 0.75, 0.5). Alpha is 1.
		    widget.color = new Color(
			    (1.0f - (changeColorSub.r / 100.0f) * currentTick),
			    (1.0f - (changeColorSub.g / 100.0f) * currentTick),
			    (1.0f - (changeColorSub.b / 100.0f) * currentTick));
        }
        else
        {
            NGUIWidget widget = transform.GetComponent<NGUIWidget>();
            NGUISprite sprite = transform.GetComponent<NGUISprite>();
            if (sprite.spriteName != "main_menu_button_03_01")
            {
                sprite.spriteName = "main_menu_button_03_01";
                sprite.MakePixelPerfect();
            }
            widget.color = new Color(1.0f, 1.0f, 1.0f);

            enabled = false;
        }
	}
}
