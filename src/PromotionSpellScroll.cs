/// <summary>
/// A spell scroll on sale: its sale price in gold.
/// </summary>
public class PromotionSpellScroll
{
	readonly int price;

	public PromotionSpellScroll(int Price)
	{
		price = Price;
	}

	/// <summary>
	/// The sale price as the price label shows it.
	/// </summary>
	public string GetPrice()
	{
		return price.ToString();
	}
}
