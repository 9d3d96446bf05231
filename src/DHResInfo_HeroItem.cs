/*
 * Describes a hero item: its type, how it is used, its cooldown, its display text, its item data
 * and an optional composition record that is null by default.
 */
using UnityEngine;

public class DHResInfo_HeroItem
{
	public uint                      code
		= 0;
	public DHHeroItemDefine.Type     type
		= DHHeroItemDefine.Type.Invalid;
	public DHHeroItemDefine.UseType  useType
		= DHHeroItemDefine.UseType.Invalid;
	public float                     cooldownTime
		= 0f;
	public string                    name
		= string.Empty;
	public string                    description
		= string.Empty;
	public DHHeroItemBase            data  = null;

	public DHResInfo_HeroItemComposition  composition
		= null;
}
