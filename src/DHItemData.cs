/// <summary>
/// One item of the main menu's shop (a hero, a hero's skin or a status gem): its code, how many of it the player owns,
/// its event prices from the design table, and whether a sale of the web server's promotion applies to it.
/// </summary>
public class DHItemData
{
	public readonly uint Code;

	/// <summary>
	/// How many of it the player owns (the web server's user info; the reinforce screen moves gems in and out).
	/// </summary>
	public int Count;

	/// <summary>
	/// The event prices in gold and in gems (soul stones) of the design table; 0 when it has none.
	/// </summary>
	public readonly int EventGoldValue;
	public readonly int EventGemValue;

	readonly uint skinItemAmount;

	/// <summary>
	/// Per-item marks of the shop's promotion: a bonus event, a hot and a new item.
	/// </summary>
	public bool BonusEvent;
	public bool HotItem;
	public bool NewItem;

	public DHItemData(uint Code, int EventGoldValue, int EventGemValue, uint SkinItemAmount)
	{
		this.Code = Code;
		this.EventGoldValue = EventGoldValue;
		this.EventGemValue = EventGemValue;
		skinItemAmount = SkinItemAmount;
	}

	#region Code
	public sbyte HighCode
	{
		get { return (sbyte)DHUniqueCodeInfo.GetHighCode(Code); }
	}

	public byte MiddleCode
	{
		get { return (byte)DHUniqueCodeInfo.GetMiddleCode(Code); }
	}

	public ushort LowCode
	{
		get { return (ushort)DHUniqueCodeInfo.GetLowCode(Code); }
	}
	#endregion

	#region Skins
	/// <summary>
	/// A hero's looks in the skin carousel: its base look and its skins (0 for other items).
	/// </summary>
	public uint GetSkinItemAmount
	{
		get { return skinItemAmount; }
	}

	/// <summary>
	/// A skin's portrait: the hero's portrait with the skin's rating appended (DHHeroDataDefine).
	/// </summary>
	public string GetSkinSpritename
	{
		get
		{
			// A hero's row in Heros is its middle code minus 3; codes outside the table give an
			// empty name. For example, middle code 4 with low code 2 gives row 1's outlined
			// portrait name followed by "2".
			int heroIndex = MiddleCode - 3;
			if (heroIndex < 0 || heroIndex >= DHHeroDataDefine.Heros.GetLength(0))
				return string.Empty;
			return DHHeroDataDefine.Heros[heroIndex, (int)DHHeroUtility.eSting.WithOuterLine] + LowCode.ToString();
		}
	}
	#endregion

	#region Promotion
	/// <summary>
	/// The sale that the web server switched on for heroes (gold, gems or both) applies where the item has event prices.
	/// </summary>
	public bool getGoldPromotion
	{
		// No client data means no promotion. A sale applies only where the design table gives a
		// positive event price.
		get { return null != Client && Client.HeroGoldSaleEvent && 0 < EventGoldValue; }
	}

	public bool getSoulPromotion
	{
		get { return null != Client && Client.HeroSoulSaleEvent && 0 < EventGemValue; }
	}

	public bool getAllPromotion
	{
		// The sale on both currencies needs both event prices to be positive.
		get { return null != Client && Client.HeroAllSaleEvent && 0 < EventGoldValue && 0 < EventGemValue; }
	}

	public bool getPromotion
	{
		get { return getGoldPromotion || getSoulPromotion || getAllPromotion; }
	}

	public bool SaleEvent
	{
		get { return getPromotion; }
	}

	public bool getEventPromotion
	{
		// Only hero items get the bonus-event mark; the skin check below is the same for skins.
		get { return BonusEvent && (sbyte)DHItemManager.KIND_OF_ITEM.HERO == HighCode; }
	}

	public bool getEvnetSkinPromotion
	{
		get { return BonusEvent && (sbyte)DHItemManager.KIND_OF_ITEM.SKIN == HighCode; }
	}

	public uint getCostGoldPromotion
	{
		get { return (uint)EventGoldValue; }
	}

	public uint getCostSoulPromotion
	{
		get { return (uint)EventGemValue; }
	}

	static DHClientData Client
	{
		get { return DHNetworkManager.Singleton.ClientData; }
	}
	#endregion
}
