/*
 * Holds a hero item: its code, a Trade block of Soul, gold and gem prices with level and inventory
 * limits, and a DHStatusData. Create returns an item for each Type in its case list and null for
 * any other. The two Soul prices are never stored as given: the setters XOR them with trade.key,
 * and the getters XOR again to recover them. Reads and writes of those two fields must therefore
 * go through the accessor pairs, and the key must stay unchanged between a set and a get.
 */
using UnityEngine;

public class DHHeroItemBase 
{
	// Item 식별자
	public uint code = 0;

	/// <summary>
	/// Trade is a value type, so edits made through a copy of trade don't reach the item.
	/// price_Buy_Soul and price_Sell_Soul hold XOR-encoded values, while the other fields hold
	/// plain values.
	/// </summary>
	public struct Trade
	{
		public int price_Buy_Soul;
		public int price_Sell_Soul;
		
		public sbyte requiredHeroLevel;
		
		public int price_Buy_Gold;
		public int price_Buy_Gem;

		public int maxInventorySlotCapacity;
		public int maxEnablePossessionCount;
		
		/// <summary>
		/// The XOR key for the two Soul prices. Replacing trade, or changing key after a setter has
		/// run, makes the getters return different numbers.
		/// </summary>
		public int key;
	}	
	public Trade trade = new Trade();
	
	/// <summary>
	/// Leaves key at 0, and x ^ 0 = x, so items built this way store their Soul prices unencoded.
	/// </summary>
	protected DHHeroItemBase(){}
	
	public DHHeroItemBase(uint Code) 
	{ 
		code = Code;
		// Drawn once per item from Unity's Random.RandomRange and cast to int. The Soul price
		// fields start at 0, so until a setter runs, each getter returns the key itself (0 ^ key =
		// key).
		trade.key = (int)Random.RandomRange((float)0xF0000000, (float)0xFFFFFFFF);
	}

	public DHStatusData status = new DHStatusData();
	
	
	/// <summary>
	/// Only the types in the case list produce an item. There is no default branch, so any other
	/// Type returns null and callers need a null check.
	/// </summary>
	public static DHHeroItemBase Create( DHHeroItemDefine.Type Type, uint Code )
	{
		DHHeroItemBase Instance = null;
		
		switch( Type )
		{
			case DHHeroItemDefine.Type.HammerOfBattleGod:
			case DHHeroItemDefine.Type.FeatherFancyGreatSword:
			case DHHeroItemDefine.Type.ExpertedBattleHammer:
			case DHHeroItemDefine.Type.GreatSword:
			case DHHeroItemDefine.Type.HandHammer:
			case DHHeroItemDefine.Type.DullEdgedSword:
			case DHHeroItemDefine.Type.AmethystWand:
			case DHHeroItemDefine.Type.FeatherFancyOfMana:
			case DHHeroItemDefine.Type.WandOfMage:
			case DHHeroItemDefine.Type.OldTreeStaff:
			case DHHeroItemDefine.Type.AncientMagicalBook:
			case DHHeroItemDefine.Type.StaffOfExpertMage:
			case DHHeroItemDefine.Type.BrokenWand:
			case DHHeroItemDefine.Type.BrokenStaff:
			case DHHeroItemDefine.Type.WoodStaff:
			case DHHeroItemDefine.Type.FeatherFancyDagger:
			case DHHeroItemDefine.Type.FeatherFancyKnife:
			case DHHeroItemDefine.Type.DaggerOfBeginner:
			case DHHeroItemDefine.Type.HuntingDagger:
			case DHHeroItemDefine.Type.StaffOfHealing:
			case DHHeroItemDefine.Type.ArmorOfTemplar:
			case DHHeroItemDefine.Type.ArmorOfMotality:
			case DHHeroItemDefine.Type.ScaleMail:
			case DHHeroItemDefine.Type.TextBookOfWorrior:
			case DHHeroItemDefine.Type.SuperiorCrystalOfLife:
			case DHHeroItemDefine.Type.MythrylArmor:
			case DHHeroItemDefine.Type.ChainMail:
			case DHHeroItemDefine.Type.RustedArmor:
			case DHHeroItemDefine.Type.TravelerCloak:
			case DHHeroItemDefine.Type.AmethystCrystal:
			case DHHeroItemDefine.Type.TextBookOfMidClassMagic:
			case DHHeroItemDefine.Type.TextBookOfHighClassMagic:
			case DHHeroItemDefine.Type.SmallMagicalCrystal:
			case DHHeroItemDefine.Type.BlueCrystalStone:
			case DHHeroItemDefine.Type.WornOutMagicalBook:

			case DHHeroItemDefine.Type.KiteShield:
			case DHHeroItemDefine.Type.FeatherPatteredShield:
			case DHHeroItemDefine.Type.WroughtIronShield:
			case DHHeroItemDefine.Type.CircleWoodShield:
			case DHHeroItemDefine.Type.RustedShield:
			case DHHeroItemDefine.Type.CircleRustedShield:
			case DHHeroItemDefine.Type.WornOutWoodShield:
			case DHHeroItemDefine.Type.ManaShield:
			case DHHeroItemDefine.Type.AncientCloak:
			case DHHeroItemDefine.Type.MantleOfMystic:
			case DHHeroItemDefine.Type.WoodFancyShield:
			case DHHeroItemDefine.Type.MantleOfMagicalBegginer:
			case DHHeroItemDefine.Type.WornOutCloak:
			case DHHeroItemDefine.Type.ShieldOfOldTree:
			case DHHeroItemDefine.Type.FeatherDecoration:
			case DHHeroItemDefine.Type.Feather:
			case DHHeroItemDefine.Type.FeatherFancyOfMystic:

			case DHHeroItemDefine.Type.MessengersShoes:
			case DHHeroItemDefine.Type.LeatherShoes:
			case DHHeroItemDefine.Type.BootsOfWorrior:
			case DHHeroItemDefine.Type.ShoesOfAssassin:

			case DHHeroItemDefine.Type.SoulCube:
			case DHHeroItemDefine.Type.SoulGem:
			case DHHeroItemDefine.Type.DucumentOfWorrior:
			case DHHeroItemDefine.Type.DucumentOfMage:
			case DHHeroItemDefine.Type.CurePotion_Composition:
			case DHHeroItemDefine.Type.CurePotion_Life:
			case DHHeroItemDefine.Type.CurePotion_Magic:
				Instance = new DHHeroItemBase(Code);
				break;
		}
		
		return Instance;
	}

	// 실제 가격을 오브젝트에 수월하게 저장하기 위해 겹치지 않는 임의의 값을 추가 + (해싱 혹은 수학적 기초 암호화 응용)
	// 실제로 데이터 처리에서는 해독
	public int getSoulToBuy()
	{
		// XOR is its own inverse: with key 12, setSoulToBuy(10) stores 10 ^ 12 = 6, and this
		// getter returns 6 ^ 12 = 10.
		return (this.trade.price_Buy_Soul ^ this.trade.key);
	}
	public int getSoulToSell()
	{
		return (this.trade.price_Sell_Soul ^ this.trade.key);
	}
	
	public void setSoulToBuy( int value )
	{
		this.trade.price_Buy_Soul = ( value ^ this.trade.key );
	}
	/// <summary>
	/// Pairs only with getSoulToSell; the buy and sell prices are encoded separately, each with the
	/// same key.
	/// </summary>
	public void setSoulToSell( int value )
	{
		this.trade.price_Sell_Soul = ( value ^ this.trade.key );
	}
}
