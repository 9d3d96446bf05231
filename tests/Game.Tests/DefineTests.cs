/*
 * Checks the name tables of the game's define classes. Each public const TYPENAME_ string of the
 * sound defines must convert to a valid sound that no other constant converts to, and an unknown
 * name must give Invalid. Entity forms, skill identifiers and a few event names must come back
 * unchanged from a trip through their string form, and every effect type must have a file name.
 */
using System.Collections.Generic;
using System.Reflection;
using Xunit;

public class DefineTests
{
	[Fact]
	public void EverySoundNameConvertsToItsOwnSound()
	{
		Dictionary<DHSoundDefine.Type, string> seen = new Dictionary<DHSoundDefine.Type, string>();
		foreach (FieldInfo f in typeof(DHSoundDefine).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			// IsLiteral keeps only const fields, so static readonly fields are skipped even when
			// their names match.
			if (false == f.IsLiteral || false == f.Name.StartsWith("TYPENAME_")) continue;
			DHSoundDefine.Type type = DHSoundDefine.ToType((string)f.GetValue(null));
			Assert.NotEqual(DHSoundDefine.Type.Invalid, type);
			// The message names the earlier constant that already converts to the same sound.
			Assert.False(seen.ContainsKey(type), f.Name + " converts to the sound of " + (seen.ContainsKey(type) ? seen[type] : ""));
			seen[type] = f.Name;
		}
		Assert.Equal(DHSoundDefine.Type.Invalid, DHSoundDefine.ToType("NoSuchSound"));
	}

	[Fact]
	public void EveryNameTableConvertsBothWays()
	{
		foreach (DHGameDataDefine.EntityForm form in System.Enum.GetValues(typeof(DHGameDataDefine.EntityForm)))
		{
			// Invalid, the _Start and _End range markers and Max are markers rather than forms, so
			// no round trip is expected for them.
			if (form.ToString().StartsWith("Invalid") || form.ToString().EndsWith("_Start") || form.ToString().EndsWith("_End") || DHGameDataDefine.EntityForm.Max == form) continue;
			Assert.Equal(form, DHGameDataDefine.ToEntityForm(DHGameDataDefine.ToString(form)));
		}
		foreach (DHSkillScriptDefine.Identifier skill in System.Enum.GetValues(typeof(DHSkillScriptDefine.Identifier)))
		{
			if (DHSkillScriptDefine.Identifier.Invalid == skill) continue;
			Assert.Equal(skill, DHSkillScriptDefine.ToIdentifier(DHSkillScriptDefine.ToString(skill)));
		}
		foreach (string name in new string[] { "OnCrystalDeath", "Move_Camera_To_Hero", "BuyHeroItem", "SellHeroItem" })
			Assert.Equal(name, DHEventDefine.ToType(DHEventDefine.ToType(name)));
		Assert.Equal(DHSoundDefine.Type.me_Skill3, DHSoundDefine.ToType("me_Skill3"));
		foreach (DHXffectDefine.Type effect in System.Enum.GetValues(typeof(DHXffectDefine.Type)))
			if (DHXffectDefine.Type.Invalid != effect)
				Assert.NotNull(DHXffectDefine.TypeToFileName(effect));
	}
}
