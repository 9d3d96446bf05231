/*
 * Shows the player's gold as a grouped number and moves the coin icon left as the amount gains
 * digits. Start caches the label on this object and the Money sibling, then writes the gold.
 * InitMymoney repositions the icon and refreshes the text. It must be called only after Start,
 * because GoldImage is assigned there.
 */
using UnityEngine;
public class DHUI_MyMoney : MonoBehaviour
{
    private NGUILabel number;
    private Transform GoldImage;
    /// <summary>
    /// Local X of the icon for each digit count; fewer digits leave the icon further right. For
    /// example, 7 gold puts it at 170, and 12,345 puts it at 110.
    /// </summary>
    private enum xPos : int
    {
        Singlefigures = 170,
        Doublefigures = 160,
        Threefigures = 145,
        Fourfigures = 125,
        Fivefigures = 110,
        SixFigures = 100,
        SevenFigures = 75,
    }
    private void Start()
    {
        this.number = base.transform.GetComponent<NGUILabel>();
        // This plain ToString text is replaced straight away by SetNumberLabel's grouped format.
        this.number.text = DHMyInfoManager.Singleton.MoneyManager.Gold.ToString();
        this.SetNumberLabel(DHMyInfoManager.Singleton.MoneyManager.Gold, this.number);
        this.GoldImage = base.transform.parent.FindChild("Money");
    }
    public void InitMymoney()
    {
        int gold = DHMyInfoManager.Singleton.MoneyManager.Gold;
        // Any amount below 10, a negative one included, uses the single-digit slot. Amounts of
        // 10,000,000 and above match no branch and leave the icon where it was.
        if(gold < 10)
        {
            // Y of -77 and Z of -9 stay the same for every digit count; only X changes.
            this.GoldImage.transform.localPosition = new Vector3((float)xPos.Singlefigures, -77f, -9f);
        }
        else
        {
            if(gold >= 10 && gold < 100)
            {
                this.GoldImage.transform.localPosition = new Vector3((float)xPos.Doublefigures, -77f, -9f);
            }
            else
            {
                if(gold >= 100 && gold < 1000)
                {
                    this.GoldImage.transform.localPosition = new Vector3((float)xPos.Threefigures, -77f, -9f);
                }
                else
                {
                    if(gold >= 1000 && gold < 10000)
                    {
                        this.GoldImage.transform.localPosition = new Vector3((float)xPos.Fourfigures, -77f, -9f);
                    }
                    else
                    {
                        if(gold >= 10000 && gold < 100000)
                        {
                            this.GoldImage.transform.localPosition = new Vector3((float)xPos.Fivefigures, -77f, -9f);
                        }
                        else
                        {
                            if(gold >= 100000 && gold < 1000000)
                            {
                                this.GoldImage.transform.localPosition = new Vector3((float)xPos.SixFigures, -77f, -9f);
                            }
                            else
                            {
                                if(gold >= 1000000 && gold < 10000000)
                                {
                                    this.GoldImage.transform.localPosition = new Vector3((float)xPos.SevenFigures, -77f, -9f);
                                }
                            }
                        }
                    }
                }
            }
        }
        this.SetNumberLabel(DHMyInfoManager.Singleton.MoneyManager.Gold, this.number);
    }
    private void SetNumberLabel(int number, NGUILabel label)
    {
        // The custom pattern groups thousands with the culture's separator, and the final 0 makes
        // zero print as "0". For example, 1234567 becomes 1,234,567 where the separator is a
        // comma.
        label.text = string.Format("{0:###,###,###,##0}", number);
    }
    /// <summary>
    /// Empty body: calling Decline changes nothing.
    /// </summary>
    public void Decline(int pirce)
    {
    }
    /// <summary>
    /// Reset is also the method Unity's editor calls when the component is reset; here it does
    /// nothing.
    /// </summary>
    public void Reset()
    {
    }
}
