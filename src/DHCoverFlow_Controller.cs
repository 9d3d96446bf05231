/*
 * Runs a five-slot cover-flow carousel of hero skin items. Start collects the child item
 * controllers, and Main_SkinItemInit and InitSkinItem reset them and show as many slots as the
 * current hero has skins. Update watches the first touch; a touch on the drag area while no item
 * is animating launches TouchEvent_Check, which turns a horizontal drag past a threshold into a
 * direction, checks it with Inspection and then tells every item to shift one slot. EventCheck
 * gates both new swipes and the NoTouch blocker, and SelectSkinUniqueCode reads the centred item's
 * sprite to decide which skin is chosen.
 */
using System.Collections;
using UnityEngine;

public class DHCoverFlow_Controller : MonoBehaviour
{
    /// <summary>
    /// Fixed number of carousel slots; Start expects children named Main_HeroSkinItem_0 through
    /// Main_HeroSkinItem_4 to match it.
    /// </summary>
    public const int SKIN_COUNT_MAX = 5;

    /// <summary>
    /// Indexed by child-name suffix, not by slot; each item's current slot lives in its
    /// LocalLocation_Info, so the loops below search by that field rather than by index.
    /// </summary>
    DHHeroSkin_Controller[] Controller = new DHHeroSkin_Controller[SKIN_COUNT_MAX];

    private Vector3 Start_Pos = new Vector3(0,0,0);
    private Vector3 End_Pos = new Vector3(0,0,0);
    private Vector3 Drag_Pos = new Vector3(0,0,0);
    private Vector3 Stationary_Pos = new Vector3(0,0,0);
    /// <summary>
    /// Seconds the coroutine waits after recording a touch's start point before it ends.
    /// </summary>
    private float Wait_time = 0.35f;
    private float Temp_Storage;
    /// <summary>
    /// Minimum horizontal drag in screen pixels before a swipe counts; a drag from x=100 to x=130
    /// (30) is ignored, while one to x=150 (50) moves the items.
    /// </summary>
    private const float THELOWESTDISTANCE = 40f;
    private bool Decision;
    /// <summary>
    /// Signed drag distance whose sign picks the direction, while Temp_Storage ends up holding the
    /// absolute value for the threshold test.
    /// </summary>
    private float Move_Distance;
    private RaycastHit hit = new RaycastHit();
    private Ray ray = new Ray();
    private Touch touch = new Touch();
    /// <summary>
    /// Only a raycast hit whose transform name equals this object's name starts a swipe.
    /// </summary>
    public Transform Drag_DoMain;
    /// <summary>
    /// Set false when a touch hits the drag area and back to true in Update once no active item is
    /// animating.
    /// </summary>
    public bool TouchEvent_OnOff;
    DHScene_MainMenu OwnerScene;
    /// <summary>
    /// Overlay shown when a touch lands on the drag area and hidden again in Update once EventCheck
    /// reports no running animation.
    /// </summary>
    Transform NoTouch;

    // Use this for initialization
    void Start()
    {
        // Requires a child named NoTouch; the blocker starts hidden.
        NoTouch = transform.FindChild("NoTouch");
        NoTouch.gameObject.SetActive(false);

        OwnerScene = DHGameManager.Singleton.currScene as DHScene_MainMenu;

        for (int i = 0; i < SKIN_COUNT_MAX; i++)
        {
           // Each GetComponent result is stored by the child's name suffix 0 to 4, whatever slot
           // that child currently occupies.
           Controller[i] = transform.FindChild("Main_HeroSkinItem_" + i.ToString()).GetComponent<DHHeroSkin_Controller>();
        }
    }
    void InitMainSceneCoverFlow()
    {

    }
    void InitPvPRoomCoverFlow()
    {

    }
    /// <summary>
    /// Index selects the row in DHHeroDataDefine.Heros whose outlined sprite is given to the item
    /// at the centre slot.
    /// </summary>
    public void Main_SkinItemInit(byte Index)
    {
        for (int j = 0; j < SKIN_COUNT_MAX; j++)
        {
            // TurnBack runs before the CENTER check so each item's slot is first restored to its
            // recorded starting value; otherwise a previously scrolled item would be tested by the
            // slot it was left in.
            Controller[j].TurnBack();
            if((int)Controller[j].LocalLocation_Info == (int)DHHeroSkin_Controller.Location_Info.CENTER )
                Controller[j].GetComponent<NGUISprite>().spriteName = DHHeroDataDefine.Heros[Index, (int)DHHeroUtility.eSting.WithOuterLine];
        }
        // Slot visibility is applied after the reset so it works on the restored slots.
        InitSkinItem();
    }
    /// <summary>
    /// Looks up the current hero's shop data and shows a number of slots equal to its skin count;
    /// with no data a single slot is shown, and with zero skins visibility is left as it is.
    /// </summary>
    public void InitSkinItem()
    {
        DHItemData _HeroesDataInfo = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, DHNetworkManager.Singleton.ClientData.UserData.Hero);
        if (_HeroesDataInfo == null)
        {
            Organize(1);
        }
        else
        {
            uint Skinmount = _HeroesDataInfo.GetSkinItemAmount;

            if (_HeroesDataInfo.GetSkinItemAmount == 0)
                return;
            else
                Organize(_HeroesDataInfo.GetSkinItemAmount);

        }
    }
    /// <summary>
    /// Slots are opened outward from the centre: 1 shows CENTER, 2 adds FIRST_LEFT, 3 adds
    /// FIRST_RIGHT, 4 adds SECOND_LEFT and 5 shows all; any other count leaves visibility
    /// unchanged.
    /// </summary>
    void Organize(uint Count)
    {
        switch (Count)
        {
            case 1:
                for (int i = 0; i < SKIN_COUNT_MAX; i++)
                {
                    //IS - CENTER?
                    if ((int)Controller[i].LocalLocation_Info == (int)DHHeroSkin_Controller.Location_Info.CENTER)
                        Controller[i].gameObject.SetActive(true);
                    else
                        Controller[i].gameObject.SetActive(false);
                }
                break;
            case 2:
                for (int i = 0; i < SKIN_COUNT_MAX; i++)
                {
                    if (Controller[i].LocalLocation_Info == DHHeroSkin_Controller.Location_Info.CENTER
                       || 
                       Controller[i].LocalLocation_Info == DHHeroSkin_Controller.Location_Info.FIRST_LEFT)
                    {
                        Controller[i].gameObject.SetActive(true);
                        // With two skins the left neighbour gets this hero's NORMAL-rated skin
                        // sprite, while the centre keeps the sprite set by Main_SkinItemInit.
                        if (Controller[i].LocalLocation_Info == DHHeroSkin_Controller.Location_Info.FIRST_LEFT )
                            SelectHeroSkinImage(Count, i, (ushort)DHHeroCommon.RATINGS.NORMAL);
                    }
                    else 
                        Controller[i].gameObject.SetActive(false);
                }
                break;
            case 3:
                for (int i = 0; i < SKIN_COUNT_MAX; i++)
                {
                    if (Controller[i].LocalLocation_Info == DHHeroSkin_Controller.Location_Info.SECOND_LEFT
                       ||
                       Controller[i].LocalLocation_Info == DHHeroSkin_Controller.Location_Info.SECOND_RIGHT)
                        Controller[i].gameObject.SetActive(false);
                    else
                        Controller[i].gameObject.SetActive(true);
                }
                break;
            case 4:
                for (int i = 0; i < SKIN_COUNT_MAX; i++)
                {
                    if (Controller[i].LocalLocation_Info == DHHeroSkin_Controller.Location_Info.SECOND_RIGHT)
                        Controller[i].gameObject.SetActive(false);
                    else
                        Controller[i].gameObject.SetActive(true);
                }
                break;
            case 5:
                for (int i = 0; i < SKIN_COUNT_MAX; i++)
                {
                    Controller[i].gameObject.SetActive(true);
                }
                break;
        }
    }
    /// <summary>
    /// Builds the skin item code from the SKIN kind, the hero's middle code and the rating passed
    /// in Low, then copies that shop item's sprite name onto the item at index; if the shop has no
    /// such item the sprite stays as it was. Amount is not read.
    /// </summary>
    public void SelectHeroSkinImage(uint Amount, int index, ushort Low)
    {
        uint CurrentSkinUniqueCode = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.SKIN, (byte)DHUniqueCodeInfo.GetMiddleCode(DHNetworkManager.Singleton.ClientData.UserData.Hero), Low);
        DHItemData ItemInfo = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Costume, CurrentSkinUniqueCode);
        if (ItemInfo != null)
            Controller[index].GetComponent<NGUISprite>().spriteName = ItemInfo.GetSkinSpritename;
    }
    /// <summary>
    /// Only the first touch is examined, and only a touch landing on Drag_DoMain reacts.
    /// </summary>
    void Update()
    {
       if (Input.touchCount > 0)
       {
           touch = Input.GetTouch(0);
           if (NGUICamera.Raycast(touch.position, ref hit))
           {
               if (hit.transform.name == Drag_DoMain.name)
               {
                   // No item is animating, so the blocker is shown and the drag is read;
                   // StartCoroutine runs the coroutine up to its first yield inside this call, so
                   // the phase test sees this frame's touch.
                   if (EventCheck())
                   {
                       NoTouch.gameObject.SetActive(true);
                       TouchEvent_OnOff = false;
                       StartCoroutine(TouchEvent_Start());
                   }
                   else
                   {
                       // An animation is still running, so the touch is blocked without starting a
                       // new swipe.
                       NoTouch.gameObject.SetActive(true);
                       TouchEvent_OnOff = false;
                   }
               }
           }
       }
       // Runs every frame, touch or not: once all active items have settled the blocker is hidden
       // again, which can happen in the same frame it was shown.
       if (EventCheck())
       {
           if (NoTouch.gameObject.activeSelf)
           {
               NoTouch.gameObject.SetActive(false);
               TouchEvent_OnOff = true;
           }
       }
    }
    public IEnumerator TouchEvent_Start()
    {
        yield return StartCoroutine(TouchEvent_Check());
    }
    /// <summary>
    /// Reads the touch once: on Began it stores the start point and waits Wait_time, and on Moved
    /// it compares against the last stored start point. Example: start x=200, now x=150 gives -50,
    /// past the 40 threshold, so Decision is false and EventStart(false) runs if Inspection allows
    /// it. Other phases do nothing.
    /// </summary>
    public IEnumerator TouchEvent_Check()
    {
        touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Began)
        {
            Start_Pos = (Vector3)touch.position;
            yield return new WaitForSeconds(Wait_time);
        }
        else if (touch.phase == TouchPhase.Moved)
        {
            Drag_Pos = (Vector3)touch.position;
            Temp_Storage = Drag_Pos.x - Start_Pos.x;
            Move_Distance = Temp_Storage;
            Temp_Storage = Mathf.Abs(Temp_Storage);
            if (Temp_Storage > THELOWESTDISTANCE)
            {
                if (Move_Distance > 0)
                {
                    Decision = true;
                    if (Inspection(Decision))
                        EventStart(Decision);
                    yield break;
                }
                else if (Move_Distance < 0)
                {
                    Decision = false;
                    if (Inspection(Decision))
                        EventStart(Decision);
                    yield break;
                }
            }
            else
                yield break;
        }
    }
    /// <summary>
    /// Returns false if any active item still has Event_Ongoing set; hidden items are skipped, so
    /// with every item hidden it returns true.
    /// </summary>
    public bool EventCheck()
    {
        for (int i = 0; i < SKIN_COUNT_MAX; i++)
        {
            if (Controller[i].gameObject.activeSelf)
            {
                if (Controller[i].Event_Ongoing)
                    return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Sends the direction to every item; Move_Start ignores hidden ones, so only visible slots
    /// shift.
    /// </summary>
    void EventStart(bool Decision)
    {
        for (int i = 0; i < SKIN_COUNT_MAX; i++)
        {
            Controller[i].Move_Start(Decision);
        }
    }
    /// <summary>
    /// Decides whether a swipe in Dir may run: never without hero data or with one skin, with two
    /// skins only if no active item already sits at the edge in that direction, and otherwise true
    /// once the rating comparison passes. Example with two skins: Organize shows CENTER and
    /// FIRST_LEFT; a true swipe moves them to FIRST_RIGHT and CENTER, after which another true
    /// swipe finds an item at FIRST_RIGHT and is refused, while a false swipe is allowed.
    /// </summary>
    bool Inspection(bool Dir)
    {
        DHItemData _HeroesDataInfo = DHMyInfoManager.Singleton.ItemManager.GetShopItemData(DHItemManager.Mode_Shop.Heroes, DHNetworkManager.Singleton.ClientData.UserData.Hero);
        if (_HeroesDataInfo == null)
            return false;

        uint Skinmount = _HeroesDataInfo.GetSkinItemAmount;

        if (_HeroesDataInfo.GetSkinItemAmount < (uint)DHHeroCommon.RATINGS.NORMAL)
            return false;
        else
        {
            switch (Skinmount)
            {
                case 1:
                    return false;
                case 2:
                    for (int i = 0; i < SKIN_COUNT_MAX; i++)
                    {
                        if (Controller[i].gameObject.activeSelf)
                        {
                            if (Dir ? Controller[i].LocalLocation_Info == DHHeroSkin_Controller.Location_Info.FIRST_RIGHT
                                    : Controller[i].LocalLocation_Info == DHHeroSkin_Controller.Location_Info.FIRST_LEFT)
                                return false;

                        }
                    }
                    break;
            }
        }
        return true;
    }

    /// <summary>
    /// Finds the CENTER item and maps the last character of its sprite name, 1 to 4, to the NORMAL,
    /// BRONZE, SILVER and GOLD ratings, storing the resulting skin code on that item. If the suffix
    /// matches none of these, that item's code is set to 0 and selected stays 0, so Controller[0]
    /// is returned; the same happens when no item is at CENTER.
    /// </summary>
    public DHHeroSkin_Controller SelectSkinUniqueCode()
    {
        int selected = 0;
        for (int i = 0; i < SKIN_COUNT_MAX; i++)
        {
            if ((int)Controller[i].LocalLocation_Info == (int)DHHeroSkin_Controller.Location_Info.CENTER)
            {
                int spriteNameLength = Controller[i].GetComponent<NGUISprite>().spriteName.Length;
                //normal
                if (Controller[i].GetComponent<NGUISprite>().spriteName.Substring(spriteNameLength - 1) == "1")
                {
                    selected = i;
                    uint _CurrentSkinUniqueCode = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.SKIN, (byte)DHUniqueCodeInfo.GetMiddleCode(DHNetworkManager.Singleton.ClientData.UserData.Hero), (ushort)DHHeroCommon.RATINGS.NORMAL);
                    Controller[i].currentSkinUniqueCode = _CurrentSkinUniqueCode;
                    break;
                }
                //bronze
                else if (Controller[i].GetComponent<NGUISprite>().spriteName.Substring(spriteNameLength - 1) == "2")
                {
                    selected = i;
                    uint _CurrentSkinUniqueCode = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.SKIN, (byte)DHUniqueCodeInfo.GetMiddleCode(DHNetworkManager.Singleton.ClientData.UserData.Hero), (ushort)DHHeroCommon.RATINGS.BRONZE);
                    Controller[i].currentSkinUniqueCode = _CurrentSkinUniqueCode;
                    break;
                }
                //silver
                else if (Controller[i].GetComponent<NGUISprite>().spriteName.Substring(spriteNameLength - 1) == "3")
                {
                    selected = i;
                    uint _CurrentSkinUniqueCode = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.SKIN, (byte)DHUniqueCodeInfo.GetMiddleCode(DHNetworkManager.Singleton.ClientData.UserData.Hero), (ushort)DHHeroCommon.RATINGS.SILVER);
                    Controller[i].currentSkinUniqueCode = _CurrentSkinUniqueCode;
                    break;
                }
                //gold
                else if (Controller[i].GetComponent<NGUISprite>().spriteName.Substring(spriteNameLength - 1) == "4")
                {
                    selected = i;
                    uint _CurrentSkinUniqueCode = DHUniqueCodeInfo.MakeUniqueCode((uint)DHItemManager.KIND_OF_ITEM.SKIN, (byte)DHUniqueCodeInfo.GetMiddleCode(DHNetworkManager.Singleton.ClientData.UserData.Hero), (ushort)DHHeroCommon.RATINGS.GOLD);
                    Controller[i].currentSkinUniqueCode = _CurrentSkinUniqueCode;
                    break;
                }
                else
                    Controller[i].currentSkinUniqueCode = 0;
            }
        }
        return Controller[selected];
    }
}
