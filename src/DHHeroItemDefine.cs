/// <summary>
/// Definitions of the in-match hero items: the item types and how an item is used.
/// </summary>
public static class DHHeroItemDefine
{
	/// <summary>
	/// Item type; the names match the "Type" values of the HeroItem design table.
	/// </summary>
	public enum Type
	{
		Invalid = -1,
		HammerOfBattleGod,
		FeatherFancyGreatSword,
		ExpertedBattleHammer,
		GreatSword,
		HandHammer,
		DullEdgedSword,
		AmethystWand,
		FeatherFancyOfMana,
		WandOfMage,
		OldTreeStaff,
		AncientMagicalBook,
		StaffOfExpertMage,
		BrokenWand,
		BrokenStaff,
		WoodStaff,
		FeatherFancyDagger,
		FeatherFancyKnife,
		DaggerOfBeginner,
		HuntingDagger,
		StaffOfHealing,
		ArmorOfTemplar,
		ArmorOfMotality,
		ScaleMail,
		TextBookOfWorrior,
		SuperiorCrystalOfLife,
		MythrylArmor,
		ChainMail,
		RustedArmor,
		TravelerCloak,
		AmethystCrystal,
		TextBookOfMidClassMagic,
		TextBookOfHighClassMagic,
		SmallMagicalCrystal,
		BlueCrystalStone,
		WornOutMagicalBook,
		KiteShield,
		FeatherPatteredShield,
		WroughtIronShield,
		CircleWoodShield,
		RustedShield,
		CircleRustedShield,
		WornOutWoodShield,
		ManaShield,
		AncientCloak,
		MantleOfMystic,
		WoodFancyShield,
		MantleOfMagicalBegginer,
		WornOutCloak,
		ShieldOfOldTree,
		FeatherDecoration,
		Feather,
		FeatherFancyOfMystic,
		MessengersShoes,
		LeatherShoes,
		BootsOfWorrior,
		ShoesOfAssassin,
		SoulCube,
		SoulGem,
		DucumentOfWorrior,
		DucumentOfMage,
		CurePotion_Composition,
		CurePotion_Life,
		CurePotion_Magic,
	}

	/// <summary>
	/// How an item is used; the names match the "UseType" values of the HeroItem design table.
	/// </summary>
	public enum UseType
	{
		Invalid = -1,
	}
}
