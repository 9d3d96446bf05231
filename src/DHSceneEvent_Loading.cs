
/*
 * Drives the loading screen. Initialize finds the main panel and background sprite under the owner
 * scene's UI screen-space object, sizes the background to the screen, and fills four hero slots
 * with sprites and names. That data comes from the saved previous-room info when rejoining, from
 * the live network room otherwise, or from local data in skirmish. Process relies on the fields
 * Initialize fills: it rescales the background when the resolution changes, returns to the main
 * menu on an exit-room event, and hides a slot's Loading child once that user reaches GamePlay.
 */
using UnityEngine;

public class DHSceneEvent_Loading
{
	DHScene_Loading ownerScene;

	int lastScreenWidth;
	int lastScreenHeight;

	public NGUIPanel panel_Main;
	public NGUISprite sprite_Background;

	/// <summary>
	/// Slot order is 0 BlueTeam/Hero1, 1 RedTeam/Hero1, 2 BlueTeam/Hero2, 3 RedTeam/Hero2, so
	/// indexes alternate teams and line up with room user indexes 0 to 3.
	/// </summary>
	Transform[] hero = new Transform[4];

	private DHSceneEvent_Loading() { }
	public DHSceneEvent_Loading( DHScene_Loading Owner )
	{
		ownerScene = Owner;
	}

	public bool  Initialize()
	{
		// Lookups run only when the public field is still unassigned; each chained FindChild needs
		// the whole path to exist.
		if( null == panel_Main )
		{
			Transform The_UIScreenSpaceCamera = ownerScene.object_UIScreenSpace.FindChild( "Camera" );
			Transform The_Anchor_Main = The_UIScreenSpaceCamera.FindChild( "Anchor_Main" );
			panel_Main = The_Anchor_Main.FindChild( "Panel_Main" ).GetComponent<NGUIPanel>( );
		}
		
		if( null == sprite_Background )
		{
			sprite_Background = panel_Main.transform.FindChild( "Sprite_Background" ).GetComponent<NGUISprite>( );
		}
		// Also records the current screen size, so Process sees no change until the resolution
		// actually differs.
		AutoSelectBackgoundTexture( );


		hero[0] = panel_Main.transform.FindChild( "BlueTeam" ).FindChild("Hero1");
		hero[1] = panel_Main.transform.FindChild( "RedTeam" ).FindChild("Hero1");
		hero[2] = panel_Main.transform.FindChild( "BlueTeam" ).FindChild( "Hero2" );
		hero[3] = panel_Main.transform.FindChild( "RedTeam" ).FindChild( "Hero2" );

		// A rejoin takes precedence in network play; offline play always uses the one-on-one
		// skirmish layout.
		if( DHNetworkManager.Singleton.isNetworkPlay )
		{
			if( DHGlobalData.RejoinState.Enable == DHGlobalData.Singleton.isRejoining )
			{
				InitializeHeroSkinSpriteRejoin( );
			}
			else
			{
				InitializeHeroSkinSpritePvP( );
			}
		}
		else
		{
			InitializeHeroSkinSpriteSkirmish( );
		}
		return true;
	}

	public void Process( )
	{
		// 바뀐 해상도에 맞추어 배경화면 재조정
		if( ( lastScreenWidth != Screen.width ) || ( lastScreenHeight != Screen.height ) )
		{
			AutoSelectBackgoundTexture( );
		}

		if( DHNetworkManager.Singleton.isNetworkPlay )
		{
			// Exit-room events are only checked in network play.
			if( DHNetworkManager.Singleton.isEvent( DHNetworkManager.GS_Event.ExitRoom ) )
			{
				Application.LoadLevel( "Scene_MainMenu" );
			}
		}

		// 영웅 정보 로딩 스프라이트 처리
		{
			DHGameRoomData The_Room = DHNetworkManager.Singleton.currRoom;
			if( The_Room != null )
			{
				// Because setup may swap entries, hero[i] here is whichever transform now shows
				// user i.
				for( int i = 0 ; i < 4 ; ++i )
				{
					DHUserData The_User = The_Room.GetUser( i );
					if( The_User == null )
					{
						continue;
					}
					if( The_User.CurrentPlayStatus == DHUserData.PlayStatus.GamePlay )
					{
						hero[i].FindChild( "Loading" ).gameObject.SetActive( false );
					}
				}
			}
		}
	}

	void	InitializeHeroSkinSpritePvP( )
	{
		DHGameRoomData The_Room = DHNetworkManager.Singleton.currRoom;
		if( The_Room == null )
		{
			return;
		}
		// With two players only the two Hero1 slots stay visible, centred at x -350 and 350.
		if( 2 == The_Room.joinUserCount )
		{
			hero[0].transform.localPosition = new Vector3( -350.0f, -170.0f, 0.0f );
			hero[1].transform.localPosition = new Vector3( 350.0f, -170.0f, 0.0f );
			hero[2].gameObject.SetActive( false );
			hero[3].gameObject.SetActive( false );
			if( ( null == The_Room.GetUser( 1 ) ) && ( null != The_Room.GetUser( 3 ) ) )
			{
				// 2 대 2 상황. Idx 가 1번 자리에 사람이 없어지면 3번이 i 가 2일 때 1번 위치로 이동하기 때문에 미리 스왑함.
				Transform Swap = hero[1];
				hero[1] = hero[3];
				hero[3] = Swap;
			}
		}
		// Occupied indexes get a sprite and "Lv.<level> <nickname>"; empty indexes hide their
		// slot.
		for( int i = 0 ; i < 4 ; ++i )
		{
			DHUserData The_User = The_Room.GetUser( i );
			if( The_User != null )
			{
				NGUISprite The_Role = hero[i].FindChild( "Hero" ).GetComponent<NGUISprite>( );
				// Middle code minus 3 is the row in the Heros table, e.g. middle code 5 gives row
				// 2.
				int TheHeroIdx = (int)DHUniqueCodeInfo.GetMiddleCode( The_User.Hero ) - 3;
				The_Role.spriteName = DHHeroDataDefine.Heros[ TheHeroIdx, (int)DHHeroUtility.eSting.WithOuterLine ];
				// Skin 0 keeps the base sprite name; skin n appends n-1, e.g. skin 2 appends "1".
				if( 0 != The_User.HeroSkin )
				{
					int SkinIdx = The_User.HeroSkin - 1;
					The_Role.spriteName += SkinIdx.ToString( );
				}

				NGUILabel The_HeroName = hero[i].FindChild( "Name" ).GetComponent<NGUILabel>( );
				The_HeroName.text = "Lv." + The_User.Level + " " + The_User.Nickname;
			}
			else
			{
				hero[i].gameObject.SetActive( false );
			}
		}
	}
	void InitializeHeroSkinSpriteSkirmish( )
	{
		// Skirmish is always one player against one AI hero, so the second-row slots are hidden.
		hero[0].transform.localPosition = new Vector3( -350.0f, -170.0f, 0.0f );
		hero[1].transform.localPosition = new Vector3( 350.0f, -170.0f, 0.0f );
		hero[2].gameObject.SetActive( false );
		hero[3].gameObject.SetActive( false );
		for( int i = 0 ; i < 2 ; ++i )
		{
			NGUISprite The_Role = hero[i].FindChild( "Hero" ).GetComponent<NGUISprite>( );
			NGUILabel The_HeroName = hero[i].FindChild( "Name" ).GetComponent<NGUILabel>( );
			// Defaults to the AI enemy's hero; slot 0 replaces it with the local player's hero.
			uint TheHeroCode = DHUniqueCodeInfo.GetMiddleCode( DHMyInfoManager.Singleton.selectedEnemyAIHero );
			int HeroIdx = -1;
			if( 0 == i )
			{
				TheHeroCode = DHUniqueCodeInfo.GetMiddleCode( DHNetworkManager.Singleton.ClientData.UserData.Hero );
				The_HeroName.text = "Lv." + DHNetworkManager.Singleton.ClientData.UserData.Level + " " + DHNetworkManager.Singleton.ClientData.UserData.Nickname;
				HeroIdx = (int)TheHeroCode - 3;
				{
					The_Role.spriteName = DHHeroDataDefine.Heros[ HeroIdx, (int)DHHeroUtility.eSting.WithOuterLine ];
					// The skin value is appended as is here, e.g. skin 2 appends "2".
					if( 0 != DHMyInfoManager.Singleton.skin )
					{
						The_Role.spriteName += DHMyInfoManager.Singleton.skin.ToString( );
					}
				}
			}
			else
			{
				HeroIdx = (int)TheHeroCode - 3;
				// The AI slot shows the hero's name from the table instead of level and nickname.
				The_HeroName.text = DHHeroDataDefine.Heros[ HeroIdx, (int)DHHeroUtility.eSting.Name ];
				The_Role.spriteName = DHHeroDataDefine.Heros[ HeroIdx, (int)DHHeroUtility.eSting.WithOuterLine ];
			}
		}
	}
	void	InitializeHeroSkinSpriteRejoin( )
	{
		DHGlobalData.PreviousRoomInfo HeroData = DHGlobalData.Singleton.PrevRoomInfo;

		if( HeroData.allPlayersHero == null )
		{
			return;
		}
		// Entries with a nickname count as present players and decide the layout.
		int HeroCountInfo = 0;
		for( int i = 0; i < HeroData.allPlayersHero.Length; ++i )
		{
			if( false == string.IsNullOrEmpty( HeroData.allPlayersHero[ i ].nickname ) )
			{
				++HeroCountInfo;
			}
		}

		if( 2 == HeroCountInfo )
		{
			hero[0].transform.localPosition = new Vector3( -350.0f, -170.0f, 0.0f );
			hero[1].transform.localPosition = new Vector3( 350.0f, -170.0f, 0.0f );
			hero[2].gameObject.SetActive( false );
			hero[3].gameObject.SetActive( false );
			// The length check keeps index 3 in range before reading it.
			if( ( 4 == HeroData.allPlayersHero.Length ) && string.IsNullOrEmpty( HeroData.allPlayersHero[ 1 ].nickname ) && ( false == string.IsNullOrEmpty( HeroData.allPlayersHero[ 3 ].nickname ) ) )
			{
				// PvP 와 같이 1번 자리가 비고 3번에 사람이 있으면 미리 스왑함.
				Transform Swap = hero[1];
				hero[1] = hero[3];
				hero[3] = Swap;
			}
		}
		// Entries whose selected hero code is not valid hide their slot.
		for( int i = 0 ; i < HeroData.allPlayersHero.Length ; ++i )
		{
			if( DHUniqueCodeInfo.IsValid( HeroData.allPlayersHero[ i ].selectedHero ) )
			{
				NGUISprite The_Role = hero[i].FindChild( "Hero" ).GetComponent<NGUISprite>( );
				uint middleCode = DHUniqueCodeInfo.GetMiddleCode( HeroData.allPlayersHero[ i ].selectedHero );
				int HeroIdx = (int)middleCode - 3;
				The_Role.spriteName = DHHeroDataDefine.Heros[ HeroIdx, (int)DHHeroUtility.eSting.WithOuterLine ];
				DHGameRoomData The_Room = DHNetworkManager.Singleton.currRoom;
				// The skin comes from the live room's user at the same index, not from the saved
				// info.
				DHUserData The_User = The_Room.GetUser( i );
				if( The_User != null && The_User.HeroSkin != 0 )
				{
					int SkinIdx = The_User.HeroSkin - 1;
					The_Role.spriteName += SkinIdx.ToString( );
				}


				NGUILabel The_HeroName = hero[i].FindChild( "Name" ).GetComponent<NGUILabel>( );
				The_HeroName.text = string.Format( "Lv.{0} {1}", HeroData.allPlayersHero[ i ].clientLevel, HeroData.allPlayersHero[ i ].nickname );
			}
			else
			{
				hero[i].gameObject.SetActive( false );
			}
		}


	}

	/// <summary>
	/// Scales the background to the whole screen in UI units: the ratio is manualHeight over screen
	/// height, e.g. manualHeight 720 on 1920x1080 gives 0.667 and a scale of 1280x720.
	/// </summary>
	void	AutoSelectBackgoundTexture( )
	{
		lastScreenWidth = Screen.width;
		lastScreenHeight = Screen.height;

		NGUIRoot uiRoot = ownerScene.object_UIScreenSpace.GetComponent<NGUIRoot>( );
		float ManualHeightRatio = ( (float)uiRoot.manualHeight/(float)Screen.height );
		sprite_Background.transform.localScale = new Vector3( Screen.width*ManualHeightRatio, Screen.height*ManualHeightRatio, 1.0f );
	}
}
