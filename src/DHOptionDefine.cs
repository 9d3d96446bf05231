/*
 * String keys for stored option preferences, each followed by the integer codes that option may
 * take.
 */
using UnityEngine;



public static class DHOptionDefine
{
	public const string PREFERENCEKEY_SOUND_BGM												= "SoundBGM";
	
	public const int OPTIONCODE_SOUNDBGM_DEFAULT											= 0;
	public const int OPTIONCODE_SOUNDBGM_ON													= 1;
	public const int OPTIONCODE_SOUNDBGM_OFF												= 2;
	
	public const string PREFERENCEKEY_SOUND_FX												= "SoundFX";
	
	public const int OPTIONCODE_SOUNDFX_DEFAULT												= 0;
	public const int OPTIONCODE_SOUNDFX_ON													= 1;
	public const int OPTIONCODE_SOUNDFX_OFF													= 2;
	
	/// <summary>
	/// Vibration uses 1 for on and 0 for off and has no default code. The other three options use 0
	/// for default, 1 for on and 2 for off.
	/// </summary>
	public const string PREFERENCEKEY_VIBRATION												= "VibrateFX";
	
	public const int OPTIONCODE_VIBRATION_ON												= 1;
	public const int OPTIONCODE_VIBRATION_OFF												= 0;
	
	public const string PREFERENCEKEY_INVITE												= "InviteFX";
	
	public const int OPTIONCODE_INVITE_DEFAULT												= 0;
	public const int OPTIONCODE_INVITE_ON													= 1;
	public const int OPTIONCODE_INVITE_OFF													= 2;
	
	
}
