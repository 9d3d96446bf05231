using UnityEngine;

/// <summary>
/// The skin choice of the PvP room.
/// </summary>
public class DHPvPRoom_SelectSkin : MonoBehaviour
{
	/// <summary>
	/// Another hero was chosen (its middle code): a skin belongs to one hero, so the choice goes back to the hero's own
	/// look unless the chosen skin is this hero's.
	/// </summary>
	public void RoomMenuSelect_RoomMenu_Skin(byte HeroType)
	{
		if (HeroType != DHUniqueCodeInfo.GetMiddleCode(DHMyInfoManager.Singleton.SelectHeroSkinItem))
			DHMyInfoManager.Singleton.SelectHeroSkinItem = 0;
	}
}
