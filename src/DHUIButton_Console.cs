/*
 * Reads space-separated debug commands typed into an NGUI input and applies them to the local
 * game: sending a chat message, levelling up the player or enemy, overriding stats, applying
 * buffs, and sending events. OnClick passes the field's text to Interpret and then clears the
 * field. Commands that touch the character cast the current scene to the gameplay scene. SendEvent
 * takes one event object from the event manager and picks receivers by the second word, and
 * SendEventToTarget sets the event type from the third word before sending.
 */
#define DHDEBUG_TRACER

using System;
using System.Collections.Generic;
using UnityEngine;

public class DHUIButton_Console : MonoBehaviour {
#region public variable definition
	public NGUIInput nguiInput;

	/// <summary>
	/// Size of the current input text, recomputed every frame in Update and zero until the first
	/// frame runs.
	/// </summary>
	public Vector3 textSize = Vector3.zero;
#endregion
#region static variable definition
	
	static Dictionary<string, int> InGameItemID;
	static Dictionary<string, int> SkillID;

#endregion
#region private variable definition
#endregion
#region public functions
	public void Awake() {
	}

	public void OnClick() {
		Interpret(nguiInput.text);
		nguiInput.text = string.Empty;
	}

	void Update ()
	{
	    // The printed size is scaled by the font size, so text measured as (3, 1) with font size
	    // 20 gives (60, 20).
	    textSize = nguiInput.label.font.CalculatePrintedSize(nguiInput.text, false, NGUIFont.SymbolStyle.None) * 
	               nguiInput.label.font.size;
	}

#endregion

#region logic functions
	private void Interpret(string StringObj) {
		// The text is split on single spaces, so "LevelUp 3" gives String[0] "LevelUp" and
		// String[1] "3". A first word matching no case does nothing.
		string[] String = StringObj.Split(' ');

		switch (String[0]) {
			case "SendMessage":
				DHNetworkManager.Singleton.eventPlayGame.SendGamePlayChatSample(String[1]);
			break;

			case "MakeSuperUnit":
				DHScene_GamePlay Scene = (DHScene_GamePlay)DHGameManager.Singleton.currScene;
				// The count is parsed once from the second word: "MakeSuperUnit 5" calls
				// ConsoleLevelUp five times, and zero or a negative number calls it none.
				for (int AddingLevel = Convert.ToInt32(String[1]), i = 0; i < AddingLevel; i++) {
					DHGameWorldEvent.ConsoleLevelUp();
				}
				// These overrides run after the level-ups, so they replace whatever values the
				// level-ups set for these three stats.
				Scene.myCharacter.Combat.CurrentAttackSpeedRate = 0.5f;
				Scene.myCharacter.Combat.CurrentLifePoint = 20000;
				Scene.myCharacter.Combat.CurrentPhysicalDamage = 20000;
				break;

			case "SendEvent":
				SendEvent(String);
				break;
			
			case "LevelUp":
				DHScene_GamePlay Scene2 = (DHScene_GamePlay)DHGameManager.Singleton.currScene;
				for (int AddingLevel = Convert.ToInt32(String[1]), i = 0; i < AddingLevel; i++) {
					DHGameWorldEvent.ConsoleLevelUp();
				}
				break;
			
			case "LevelUpEnemy":
				DHScene_GamePlay Scene3 = (DHScene_GamePlay)DHGameManager.Singleton.currScene;
				for (int AddingLevel = Convert.ToInt32(String[1]), i = 0; i < AddingLevel; i++) {
					DHGameWorldEvent.ConsoleEnemyLevelUp();
				}
				break;
			
			case "CoolReset":
			    // Each buff command creates a new buff from the factory, sets its fields, then
			    // applies it to the player's character with 1 as the second argument.
			    DHBuffScrollRecoverSkillCooldown CReset = DHBuffFactory.CreateBuff<DHBuffScrollRecoverSkillCooldown>();
                CReset.totalDuration = 1;
			    DHScene_GamePlay Scene4 = (DHScene_GamePlay)DHGameManager.Singleton.currScene;
                Scene4.myCharacter.Buff.ApplyBuff(CReset, 1, null);
         	break;
			case "HPRecover":
			    DHBuffScrollRecoverHPMP RecoverHpMp = DHBuffFactory.CreateBuff<DHBuffScrollRecoverHPMP>();
			    RecoverHpMp.totalDuration = 1;
                RecoverHpMp.recoveringHP = 20;
                RecoverHpMp.recoveringMP = 20;
			    DHScene_GamePlay Scene5 = (DHScene_GamePlay)DHGameManager.Singleton.currScene;
                Scene5.myCharacter.Buff.ApplyBuff(RecoverHpMp, 1, null);
			break;
			case "IncSpeed":
			    DHBuffScrollIncStatus BuffIncStatus = DHBuffFactory.CreateBuff<DHBuffScrollIncStatus>();
			    BuffIncStatus.totalDuration = 10;
			    // The second word is parsed as a float, so "IncSpeed 1.5" gives a 10-duration buff
			    // with moveSpeedInc 1.5.
			    BuffIncStatus.moveSpeedInc = System.Convert.ToSingle(String[1]);
			    DHScene_GamePlay Scene6 = (DHScene_GamePlay)DHGameManager.Singleton.currScene;
                Scene6.myCharacter.Buff.ApplyBuff(BuffIncStatus, 1, null);
			break;
		}
	}

	private void SendEvent(string[] Data) {
		// Expects "SendEvent <target> <eventName>". With fewer than two words it returns before
		// any event object is taken.
		if(Data.Length < 2) {return;}
		DHScene_GamePlay Scene = (DHScene_GamePlay)DHGameManager.Singleton.currScene;
		DHEventObject EventObject = DHEventManager.Singleton.GetEventObject();
		// The receive time and the console sender are set once, before a receiver is chosen.
		EventObject.SetReceivingTimeAsNow();
		EventObject.senderID = (int)DHEventComponentID.CONSOLE;

		// A target word matching no case sends nothing.
		switch (Data[1]) {
			case "SendToAll":
				EventObject.receiverID = (int)DHEventComponentID.EVENT_SEND_ALL;
				SendEventToTarget(EventObject.receiverID, EventObject, Data);
				break;
			case "MyCharacter":
				EventObject.receiverID = Scene.myCharacter.instanceID;
				SendEventToTarget(EventObject.receiverID, EventObject, Data);
				break;
			case "EnemyCharacter":
				// The same event object is given each non-null hero's instanceID in turn and is
				// sent once per hero.
				foreach (DHUnitEntity hero in Scene.EnemyTeamInfo.contHero) {
					if(hero == null) {continue;}
					EventObject.receiverID = hero.instanceID;
					SendEventToTarget(EventObject.receiverID, EventObject, Data);
				}
				break;
		}
	}

	private void SendEventToTarget(int Receiver, DHEventObject EventObject, string[] Data) {

		if(Data.Length < 3) {return;}
		// The third word becomes the event type. Every event sent here goes to the OUT_GAME
		// component.
		EventObject.eventType = DHEventDefine.ToType(Data[2]);
		EventObject.receiverComponent = (int)DHEventComponentID.OUT_GAME;
		DHEventManager.Singleton.SendEvent(EventObject);
	
	}

#endregion
}
