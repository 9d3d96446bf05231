/*
 * Animates one carousel item between five slots. Start records the item's starting pose for
 * TurnBack, and Move_Start sets a direction and a flag that makes Update call Lerp_Move every
 * frame. Lerp_Move maps the current slot and direction to a target x, slot, scale, colour and draw
 * depth, and Lerp eases toward that target. Once the item is within Approximate of the target,
 * Lerp clears the flag and Event_Ongoing and adopts the new slot. DHCoverFlow_Controller reads
 * Event_Ongoing and LocalLocation_Info to gate swipes and to find the centre item.
 */
using UnityEngine;

public class DHHeroSkin_Controller : MonoBehaviour
{
    /// <summary>
    /// Slot values run from -2 (far left) through 0 (centre) to 2 (far right); INVALIDITY marks an
    /// unknown slot and is what Lerp_Move assigns for any other value.
    /// </summary>
    public enum Location_Info
    {
        INVALIDITY = 3,
        CENTER = 0,
        FIRST_LEFT = -1,
        SECOND_LEFT = -2,
        FIRST_RIGHT = 1,
        SECOND_RIGHT = 2,
    };
    bool Move_EventStart;
    [HideInInspector]
    public bool Event_Ongoing;
    NGUISprite My_Color;

    Vector4 Current_Color = Vector3.zero;

    /// <summary>
    /// Target x values for the first and second slots on each side; Center_AimPos is never assigned
    /// here and stays 0, matching Center_pos.
    /// </summary>
    float First_AimPos = 70f;
    float Second_AimPos = 120f;
    float Center_AimPos;
    /// <summary>
    /// Easing speed: Lerp and SLerp use Time.deltaTime * MoveMent_Face as the fraction, so at 60
    /// frames per second each frame closes about a quarter of the remaining gap.
    /// </summary>
    public float MoveMent_Face = 15;
    /// <summary>
    /// Per-slot looks: the centre is largest, opaque and on top (depth 4), the first neighbours are
    /// dimmer and smaller (depth 2), and the second neighbours are darkest and drawn behind (depth
    /// -2).
    /// </summary>
    Color FirstSkin_Color = new Color(0.65f, 0.65f, 0.65f, 0.65f);
    Color SecondSkin_Color = new Color(0.35f, 0.35f, 0.35f, 0.5f);
    Color CenterSkin_Color = new Color(1, 1, 1, 1);
    Vector3 FirstSkin_Scale = new Vector3(250, 380 , 0);
    Vector3 SecondSkin_Scale = new Vector3(220,330,0);
    Vector3 CenterSKin_Scale = new Vector3(300,470,0);
    /// <summary>
    /// Exact resting positions applied once a move ends; their z offsets differ from the z of 0
    /// written while moving.
    /// </summary>
    Vector3 FirstRight_pos = new Vector3(70, 0, -5);
    Vector3 FirstLeft_pos = new Vector3(-70, 0, -5);
    Vector3 SecondLeft_pos = new Vector3(-120,0,0);
    Vector3 SecondRight_pos = new Vector3(120, 0, 0);
    Vector3 Center_pos = new Vector3(0, 0, -10);
    int FirstDepth = 2;
    int CenterDepth = 4;
    int SecondDepth = -2;
    /// <summary>
    /// Distance from the target x at which a move counts as finished.
    /// </summary>
    float Approximate = 0.5f;
    bool Direction;

    [HideInInspector]
    public Location_Info LocalLocation_Info = Location_Info.INVALIDITY;

    Location_Info Origin_State = Location_Info.INVALIDITY;
    Vector3  Origin_Pos = new Vector3();
    Vector3 Origin_Scale = new Vector3();
    Color Origin_Color = new Color();
    int Origin_Depth;

    bool ActiveSelf;
    // Use this for initialization
    void Start()
    {
        // Captures the pose set up in the scene, including the slot value at this moment, so
        // TurnBack can restore it.
        My_Color = transform.GetComponent<NGUISprite>();
        Origin_Pos = transform.position;
        Origin_State = LocalLocation_Info;
        Origin_Scale = transform.localScale;
        Origin_Color = My_Color.color;
        Origin_Depth = My_Color.depth;
    }
    /// <summary>
    /// Restores the recorded pose only when the world position differs, so an item already at its
    /// starting position keeps its current slot, scale and colour.
    /// </summary>
    public void TurnBack()
    {
        if (transform.position != Origin_Pos)
        {
            transform.position = Origin_Pos;
            LocalLocation_Info = Origin_State;
            transform.localScale = Origin_Scale;
            My_Color.color = Origin_Color;
            My_Color.depth = Origin_Depth;

        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Move_EventStart)
            Lerp_Move(LocalLocation_Info, Direction);
    }
    public uint currentSkinUniqueCode;
    /// <summary>
    /// Returns false and does nothing for a hidden item; otherwise the move begins on the next
    /// Update.
    /// </summary>
    public bool Move_Start(bool Dir)
    {
        if (transform.gameObject.activeSelf)
        {
            Direction = Dir;
            Move_EventStart = true;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Sets Event_Ongoing before anything else, and returns with the flag still set if hero data is
    /// missing. Example: a CENTER item with Direction true aims for x=70 and becomes FIRST_RIGHT,
    /// while a SECOND_LEFT item with Direction false sweeps to x=120 and becomes SECOND_RIGHT, so
    /// the outer items wrap around.
    /// </summary>
    void Lerp_Move(Location_Info MyState, bool Direction)
    {
        Event_Ongoing = true;
        DHItemData _HeroesDataInfo = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, DHNetworkManager.Singleton.ClientData.UserData.Hero);
        if (_HeroesDataInfo == null)
            return;

        switch (MyState)
        {
            case Location_Info.CENTER:
                Lerp(Direction ? First_AimPos : -First_AimPos,
                         Direction ? Location_Info.FIRST_RIGHT : Location_Info.FIRST_LEFT,
                         Direction, FirstSkin_Scale, FirstSkin_Color, FirstDepth);
                // Move_EventStart is cleared only by Lerp when it finishes, so the snap to the
                // exact slot position, with its z offset, happens only on the final frame.
                if (!Move_EventStart)
                    transform.localPosition = Direction ? FirstRight_pos : FirstLeft_pos;
                break;
            case Location_Info.FIRST_LEFT:
                Lerp((Direction ? Center_AimPos : -Second_AimPos),
                            Direction ? Location_Info.CENTER : Location_Info.SECOND_LEFT, Direction,
                            Direction ? CenterSKin_Scale : SecondSkin_Scale,
                            Direction ? CenterSkin_Color : SecondSkin_Color,
                            Direction ? CenterDepth : SecondDepth);
                if (!Move_EventStart)
                    transform.localPosition = Direction ? Center_pos : SecondLeft_pos;
                break;
             case Location_Info.SECOND_LEFT:
                Lerp((Direction ? -First_AimPos : Second_AimPos),
                            Direction ? Location_Info.FIRST_LEFT : Location_Info.SECOND_RIGHT, 
                            Direction,
                            Direction ? FirstSkin_Scale : SecondSkin_Scale,
                            Direction ? FirstSkin_Color : SecondSkin_Color,
                            Direction ? FirstDepth : SecondDepth);
                if (!Move_EventStart)
                    transform.localPosition = Direction ? FirstLeft_pos : SecondRight_pos;
                 break;
             case Location_Info.FIRST_RIGHT:
                 Lerp((Direction ? Second_AimPos : Center_AimPos),
                            Direction ? Location_Info.SECOND_RIGHT : Location_Info.CENTER, 
                            Direction,
                            Direction ? SecondSkin_Scale : CenterSKin_Scale,
                            Direction ? SecondSkin_Color : CenterSkin_Color,
                            Direction ? SecondDepth : CenterDepth);
                if (!Move_EventStart)
                    transform.localPosition = Direction ? SecondRight_pos : Center_pos;
                 break;
             case Location_Info.SECOND_RIGHT:
                 Lerp((Direction ? -Second_AimPos : First_AimPos),
                            Direction ? Location_Info.SECOND_LEFT : Location_Info.FIRST_RIGHT,
                            Direction,
                            Direction ? SecondSkin_Scale : FirstSkin_Scale,
                            Direction ? SecondSkin_Color : FirstSkin_Color,
                            Direction ? SecondDepth : FirstDepth);
                if (!Move_EventStart)
                    transform.localPosition = Direction ? SecondLeft_pos : FirstRight_pos;
                 break;
             default:
                 LocalLocation_Info = Location_Info.INVALIDITY;
                 break;
          }
     }
    /*
     * Move_Start's "Decision" code 
     *  'true' => left to right
     *  'false' => right to left
     *  it will affect the movement of object.
     */
    void Lerp(float AimPos, Location_Info MyState, bool Direction, Vector3 Scale, Color Color, int Depth)
    {
        // Moves x a deltaTime-scaled fraction toward AimPos and eases scale and colour while the
        // interpolated x is still more than Approximate short of AimPos from either side; depth
        // switches at once. Example: from 0 toward 70 with a fraction of 0.25, x goes 17.5, 30.6,
        // 40.5 and so on, and once the next value reaches 69.5 the move finishes.
        Vector3 _Pos = transform.localPosition;
        float Temp = Mathf.Lerp(_Pos.x, AimPos, Time.deltaTime * MoveMent_Face);
        My_Color.depth = Depth;
        if (Direction)//true
        {
            if (AimPos > _Pos.x)
            {
                if (Temp < AimPos - Approximate)
                {
                    // During motion the position is written with y and z set to 0.
                    transform.localPosition = new Vector3(Temp, 0, 0);
                    SLerp(Scale, Color, Depth);
                    return;
                }
            }
            else if (AimPos < _Pos.x)
            {
                if(Temp > AimPos + Approximate)
                {
                    transform.localPosition = new Vector3(Temp, 0, 0);
                    SLerp(Scale, Color, Depth);
                    return;
                }
            }
        }
        else//false
        {
            if (AimPos < _Pos.x)
            {
                if (Temp > AimPos + Approximate)
                {
                    transform.localPosition = new Vector3(Temp, 0, 0);
                    SLerp(Scale, Color,Depth);
                    return;
                }
            }
            else if (AimPos > _Pos.x)
            {
                if (Temp < AimPos - Approximate)
                {
                    transform.localPosition = new Vector3(Temp, 0, 0);
                    SLerp(Scale, Color, Depth);
                    return;
                }
            }
        }
       
        // Finish: the new slot is adopted and scale and colour are set exactly; this frame does
        // not write the position, which Lerp_Move snaps afterwards.
        Event_Ongoing = false;
        Move_EventStart = false;
        LocalLocation_Info = MyState;
        transform.localScale = Scale;
        My_Color.color = Color;
    }
    /// <summary>
    /// Eases scale with Vector3.Slerp and eases RGB by treating the colour as a vector (the Vector4
    /// to Vector3 conversion drops alpha), while alpha gets a plain Lerp; all use the same fraction
    /// as the position.
    /// </summary>
    void SLerp(Vector3 Scale, Color Color, int Depth)
    {
        transform.localScale = Vector3.Slerp(transform.localScale, Scale, Time.deltaTime * MoveMent_Face);
        Current_Color = new Vector4(My_Color.color.r ,My_Color.color.g, My_Color.color.b, My_Color.color.a);
        float CurrentRed = 0f;
        float CurrentGreen = 0f;
        float CurrentBlue = 0f;
        float CurrentAlpha = 0f;
        CurrentRed = Vector3.Slerp(Current_Color, new Vector3(Color.r,Color.g,Color.b), Time.deltaTime * MoveMent_Face).x;
        CurrentGreen = Vector3.Slerp(Current_Color, new Vector3(Color.r,Color.g,Color.b), Time.deltaTime * MoveMent_Face).y;
        CurrentBlue = Vector3.Slerp(Current_Color, new Vector3(Color.r,Color.g,Color.b), Time.deltaTime * MoveMent_Face).z;
        CurrentAlpha = Mathf.Lerp(Current_Color.w, Color.a, Time.deltaTime * MoveMent_Face);
        My_Color.color = new Color(CurrentRed, CurrentGreen, CurrentBlue, CurrentAlpha);
    }
}
