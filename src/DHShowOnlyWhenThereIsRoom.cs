/*
 * Rejoins a saved earlier room when clicked. The object hides itself in Awake, so other code must
 * activate it before a click can arrive. The click starts a coroutine that shows an input-blocking
 * loading alert, points the network manager at the saved server, channel and room, and starts the
 * join.
 */
using System.Collections;
using UnityEngine;

public class DHShowOnlyWhenThereIsRoom : MonoBehaviour
{
	bool isReady;

	public void Awake()
	{
		this.gameObject.SetActive( false );
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	void OnClick()
	{
		DHGlobalData.PreviousRoomInfo Data = DHGlobalData.Singleton.PrevRoomInfo;
		StartCoroutine( RejoiningSequence( Data ) );
	}

	IEnumerator RejoiningSequence( DHGlobalData.PreviousRoomInfo Data )
	{
		DHUIAlertView AV = DHUIAlertView.GetAlertView();
		AV.SetInterfaceType( DHUIAlertView.InputInterfaceType.LoadingIndicator );
		AV.SetTitle( DHUIAlertView.TitleType.Notice );
		AV.SetMainText( DHLocalization.getString( "msg13" ) );
		AV.SetInputBlockingField( true );	// disable all input buttons
		AV.SetVisible( true );

		DHClientData MyClient = DHNetworkManager.Singleton.ClientData;
		DHUserData MyUserData = MyClient.UserData;

		DHNetworkManager.Singleton.isInvitation = true;
		DHNetworkManager.Singleton.adress_GameServer = Data.serverAddress;
		MyClient.channel = Data.channelNumber;
		DHNetworkManager.Singleton.JoinRoom( Data.roomNumber, Data.roomMasterUSN, Data.logID );
		DHNetworkManager.Singleton.isNetworkPlay = true;

		// Polls the global game state once per frame. On JoinFailed the alert is closed and the
		// sequence ends. On JoinSuccess the saved hero and skin are applied and the start-game
		// event fires. The loop has no time limit, so it waits until one of those states is set.
		while ( DHGlobalData.Singleton.gameState != DHGlobalData.GameState.JoinSuccess ) {
			if ( DHGlobalData.Singleton.gameState == DHGlobalData.GameState.JoinFailed ) {
				AV.SetInputBlockingField( false );
				AV.SetVisible( false );
				yield break;
			}
			yield return null;
		}

		DHNetworkManager.Singleton.ClientData.UserData.Hero = Data.selectedMyHero;
		DHNetworkManager.Singleton.ClientData.UserData.Skin = Data.selectedMySkin;
		DHNetworkManager.Singleton.setEvent( DHNetworkManager.GS_Event.StartGame );
	}
}
