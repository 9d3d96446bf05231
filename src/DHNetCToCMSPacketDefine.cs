/// <summary>
/// Integer keys in two sets. Codes 0 to 14 are sequential and cover turn, slave, seed, surrender
/// vote, position and health sync, message and sync report entries. The HASH_ codes start at 100
/// and step by 10 up to 310, grouped by action: turn event, execution number and slave, destination
/// and direction x/y/z, shooter, target, skill and scroll, buy and sell item, hero item use, force
/// kill, and vote-ended game. No value appears twice across the struct.
/// </summary>
public struct DHNetCToCMSPacketDefine
{
	//Variable hash type defines
	public const int GAME_EVENT_DEFINE								=0;
	public const int TOTAL_TURN_COUNT								=1;

	public const int EXECUTE_TURN									=2;
	public const int OCCURED_TURN									=3;
	public const int SLAVE_ID										=4;
	
	public const int RAND_SEED_NUMBER								=5;
	
	public const int SURRENDER_VOTE_STATUS							=6;
	public const int SURRENDER_TOTAL_VOTE_STATUS					=7;
	public const int SURRENDER_TOTAL_VOTE_ID						=8;
	public const int SURRENDER_FORCE_VALUE							=9;
	
	public const int POSITION_SYNC_VALUE							=10;
	public const int HEALTH_SYNC_VALUE								=11;
	
	public const int MSG											=12;
	
	public const int SYNC_SUCCESS_VALUE								=13;
	public const int SYNC_REPORT_STRING								=14;
	
	public const int HASH_TURN_EVENT_DEFINE							=100;
	public const int HASH_TURN_EXECUTION_NUMBER						=110;
	public const int HASH_SLAVE_ID									=120;
	public const int HASH_DES_X										=130;
	public const int HASH_DES_Y										=140;
	public const int HASH_DES_Z										=150;
	public const int HASH_DIR_X										=160;
	public const int HASH_DIR_Y										=170;
	public const int HASH_DIR_Z										=180;
	
	public const int HASH_SHOOTER_ID								=190;
	public const int HASH_TARGET_ID									=200;
	public const int HASH_SKILL_NUMBER								=210;
	public const int HASH_SCROLL_NUMBER								=220;
	
	public const int HASH_BUY_ITEM_TARGET_ID						=230;
	public const int HASH_BUY_ITEM_ITEM_CODE						=240;
	
	public const int HASH_SELL_ITEM_TARGET_ID						=250;
	public const int HASH_SELL_ITEM_SLOT_INDEX						=260;
	
	public const int HASH_USE_HEROITEM_TARGET_ID					=270;
	public const int HASH_USE_HEROITEM_SLOT_INDEX					=280;
	
	public const int HASH_FORCE_KILL_TARGET_ID						=290;
	public const int HASH_FORCE_KILL_KILLER_ID						=300;
	
	public const int HASH_GAME_ENDED_DUE_TO_VOTE_FORCE              =310;
}
