using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Describes a cash product per localization location, and each location lists its price per
/// market. Lookups walk the lists in order and return the first match, or null when nothing
/// matches.
/// </summary>
public class DHResInfo_GUIGameCash 
{
	public uint             code
		= 0;
	public string           name
		= string.Empty;
	public string           description
		= string.Empty;	
	
	public List<Location>   locationInfoContainer
		= new List<Location>();
	


	public Location GetLocationInfo(DHLocalization.Location Type)
	{
		if (Type == DHLocalization.Location.Invalid) return null;

		foreach (Location iterSelect in locationInfoContainer) 
		{
		    // When Type equals 0 and 0 is not the Invalid value, the first location is returned
		    // whatever its type.
		    if (Type == iterSelect.locationType || Type == 0) 
			{
				return iterSelect;
			}
		}

        return null;
	}


	public class Location
	{
		public DHLocalization.Location      locationType
			= DHLocalization.Location.Invalid;
		public int                  amount
			= 0;
		public List<Market>         marketInfoContainer
			= new List<Market>();

		public string               UIString_CheckBuy
			= string.Empty;
		public string               UIString_CompleteBuy
			= string.Empty;



		public Market GetMarketInfo(DHInAppPurchaseEvent.Market MarketType)
		{
			// An Invalid market never matches, so it returns null without scanning.
			if (MarketType == DHInAppPurchaseEvent.Market.Invalid) return null;

			foreach (Market iterMarket in marketInfoContainer) 
			{
			    // For 0 or Demo, the first Google entry is returned. For Demo, an earlier entry
			    // whose type is Demo still wins through the exact match below.
			    if (MarketType == 0 || DHInAppPurchaseEvent.Market.Demo == MarketType)
				{
			        if (iterMarket.marketType == DHInAppPurchaseEvent.Market.Google) 
			        {
				        return iterMarket;
			        }
				}

			    if (MarketType == iterMarket.marketType) 
				{
				    return iterMarket;
			    }
			}

			return null;
		}

	}	// public class Location


	public class Market
	{
        public DHInAppPurchaseEvent.Market  marketType
			= DHInAppPurchaseEvent.Market.Invalid;
		public float                realMoney
			= 0f;
		public string               textureName
			= string.Empty;
	}

}	// public class DHResInfo_GUIGameCash
