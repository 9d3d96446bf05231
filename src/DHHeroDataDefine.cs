/// <summary>
/// Display data of the heroes, by hero index (the hero code's middle code less 3): the portrait sprite (with its
/// outer line; a skin's number is appended to it) and the name.
/// </summary>
public static class DHHeroDataDefine
{
	public static readonly string[,] Heros =
	{
		{ "Hero_Worrior_Line",			"Worrior" },			// 3
		{ "Hero_Magician_Line",			"Magician" },			// 4
		{ "Hero_Archer_Line",			"Archer" },				// 5
		{ "Hero_Berserker_Line",		"Berserker" },			// 6
		{ "",							"" },					// 7
		{ "Hero_Minotour_Line",			"Minotour" },			// 8
		{ "Hero_SpringDoll_Line",		"SpringDoll" },			// 9
		{ "Hero_Hunter_Line",			"Hunter" },				// 10
		{ "",							"" },					// 11
		{ "Hero_BatGorilla_Line",		"BatGorilla" },			// 12
		{ "Hero_DevilSummoner_Line",	"DevilSummoner" },		// 13
		{ "Hero_IllusionMagician_Line",	"IllusionMagician" },	// 14
		{ "Hero_Bella_Line",			"Bella" },				// 15
		{ "Hero_Lucal_Line",			"Lucal" },				// 16
	};

	/// <summary>
	/// A hero's portrait on the HUD: the portrait of its form, with its player's skin number appended as in the
	/// loading scene; empty for a form that is no hero.
	/// </summary>
	public static string HeroMiniMap(DHUnitEntity Unit, DHGameDataDefine.EntityForm Form)
	{
		int heroIndex = (int)DHUniqueCodeInfo.GetMiddleCode(DHGlobalData.Singleton.ConvertBasicEntityFromForm(Form)) - 3;
		if (heroIndex < 0 || heroIndex >= Heros.GetLength(0))
			return string.Empty;

		string spriteName = Heros[heroIndex, (int)DHHeroUtility.eSting.WithOuterLine];
		if (null != Unit.linkedUserData && 0 != Unit.linkedUserData.HeroSkin)
			spriteName += (Unit.linkedUserData.HeroSkin - 1).ToString();
		return spriteName;
	}
}
