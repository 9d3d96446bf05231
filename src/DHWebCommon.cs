/*
 * Plain data records for web server replies (users, characters, items, chests, notices, web pages
 * and promotions), made only of public fields with no logic. The login screen reads Notice.type
 * and Notice.link to decide whether to end the game or open a link.
 */
using System.Collections.Generic;

// 클래스간 커뮤니케이션을 도와주기 위한 클래스들이 정의되어 있습니다.

public class MyInfoClient
{
}

public class User
{
	public uint no;
}

public class Chara
{
	public uint no;
	public uint user_no;
	public uint character;
	public int lv;
}

public class Item
{
	public uint no;
	public uint user_no;
	public string item_id;
}

public class ChestData
{
	public uint no;
	public uint user_no;
	public byte grade;
	public int slot;
	public int open_chance;
	public System.DateTime open_time;
}

public class Notice
{
	public uint no;
	public string title;
	public string link;
	public string img;
	public System.DateTime start_dt;
	public System.DateTime end_dt;
	public string type;
	public System.DateTime reg_dt;
	public string ver;
}

public class WebPage
{
	public uint no;
	public string url;
	public string img;
}

public class PromotionAttend
{
	public uint event_no;
	public uint attend_check;
	public uint attend_reward;
}

public class PromotionEvent
{
	public uint quest_no;
	public uint quest_type;
	public string quest_text;
	public uint quest_count;
	public uint quest_reward;
	public uint attend_link;
};

public class PromotionInfo
{
	/// <summary>
	/// Starts with no attendance record and an empty event list, so readers must check AttendInfo
	/// for null.
	/// </summary>
	public bool bAttendSuccess = false;
	public PromotionAttend AttendInfo = null;
	public List<PromotionEvent> EventInfo = new List<PromotionEvent>();
};
