using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's network: the web server (accounts, notices), the game server (rooms and matches), the events that
/// they raise for the scenes, and the ads.
/// </summary>
public class DHNetworkManager : MonoBehaviour
{
	static DHNetworkManager instance;

	public static DHNetworkManager Singleton
	{
		get
		{
			if (null == instance)
			{
				GameObject managerObject = new GameObject("DHNetworkManager");
				DontDestroyOnLoad(managerObject);
				instance = managerObject.AddComponent<DHNetworkManager>();
			}
			return instance;
		}
	}

	#region Events
	/// <summary>
	/// What the servers tell the scenes; a scene takes an event once.
	/// </summary>
	public enum GS_Event
	{
		JoinRoom,
		UpdateRoom,
		MatchingFail,
		KickOut,
		StartGame,
		StartTurn,
		ExitRoom,
		Countdown,
		Disconnect,
		StandbyAD,
	}

	readonly HashSet<GS_Event> contEvent = new HashSet<GS_Event>();

	public void setEvent(GS_Event Event)
	{
		contEvent.Add(Event);
	}

	/// <summary>
	/// True once after the event was set.
	/// </summary>
	public bool isEvent(GS_Event Event)
	{
		return contEvent.Remove(Event);
	}

	public void clearEvent()
	{
		contEvent.Clear();
	}
	#endregion

	#region Web server
	public DHWebServerRequest webServer = new DHWebServerRequest();

	/// <summary>
	/// The logged-in player (null until the web server's login).
	/// </summary>
	public DHClientData ClientData;
	public List<Notice> notices = new List<Notice>();
	public List<string> webpages = new List<string>();
	#endregion

	#region Game server
	/// <summary>
	/// The room of the game server that the player is in (null: none).
	/// </summary>
	public DHGameRoomData currRoom;
	public bool isNetworkPlay;
	public bool isInvitation;

	/// <summary>
	/// The match's events with the other players (chat, turn data, votes) through the game server.
	/// </summary>
	public DHNetworkEvent_ClientToClient eventPlayGame = new DHNetworkEvent_ClientToClient();
	#endregion

	#region Ads
	// The ad network is not here: an ad is ready at once and showing it does nothing.
	bool adReady;

	public void StandbyAD()
	{
		adReady = true;
		setEvent(GS_Event.StandbyAD);
	}

	public bool isReadyAD()
	{
		return adReady;
	}

	public void ShowAD()
	{
		adReady = false;
	}
	#endregion
}
