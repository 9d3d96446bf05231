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
			if (false == f.IsLiteral || false == f.Name.StartsWith("TYPENAME_")) continue;
			DHSoundDefine.Type type = DHSoundDefine.ToType((string)f.GetValue(null));
			Assert.NotEqual(DHSoundDefine.Type.Invalid, type);
			Assert.False(seen.ContainsKey(type), f.Name + " converts to the sound of " + (seen.ContainsKey(type) ? seen[type] : ""));
			seen[type] = f.Name;
		}
		Assert.Equal(DHSoundDefine.Type.Invalid, DHSoundDefine.ToType("NoSuchSound"));
	}
}
