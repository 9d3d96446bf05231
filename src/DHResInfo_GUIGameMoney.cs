/*
 * Describes a game money product: the amount given, its price, its display text, and the messages
 * shown when confirming and completing a purchase.
 */
using UnityEngine;

public class DHResInfo_GUIGameMoney
{
	public uint      code
		= 0;
	public int       amount
		= 0;
	public int       price
		= 0;
	public string    name
		= string.Empty;
	public string    description
		= string.Empty;
	
	public string    UIString_CheckBuy
		= string.Empty;
	public string    UIString_CompleteBuy
		= string.Empty;
}
