/*
 * Keeps per-stage and memo progress flags in one EventSaveData object, stored as JSON in
 * PlayerPrefs under a single key. initData sets that key and loads the object. If nothing is
 * stored yet, a new object gets starting values: stage 1 is set to 1 and every other flag to 0.
 * The mod methods change only the object in memory, so progress reaches PlayerPrefs only when
 * saveData is called. Stage flags move from 0 toward 2, and modStageAppearFlag never lowers a 2.
 * Memo flags go from 0 to 1 and are keyed by stage numbers 5 to 13.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class EventSaveDataManager {

	/// <summary>
	/// Null until initData sets it, and both loadData and saveData read it, so initData has to run
	/// before saving or loading.
	/// </summary>
	public string prefKey;
	
	/// <summary>
	/// Null until loadData runs, and every other method dereferences it, so any call made before
	/// initData throws.
	/// </summary>
	public EventSaveData eventSaveData {
		get;
		set;
	}
	
	public EventSaveDataManager() {
	
	}
	
	/// <summary>
	/// Entry point for this class: the key must be set before loadData reads it.
	/// </summary>
	public void initData(){
		prefKey = "eventSaveData";
		loadData();
	}
	
	private void loadData(){

		// Only when the key has never been stored: the defaults built here exist in memory only
		// and are rebuilt on the next launch unless saveData runs first.
		if (PlayerPrefs.HasKey(prefKey) == false) {
			eventSaveData = new EventSaveData();
			initSavedata ();
			return;
		}
		
		string jsonString = PlayerPrefs.GetString(prefKey);
		// A stored value replaces the whole object, and initSavedata is not applied on this path.
		eventSaveData = JsonMapper.ToObject<EventSaveData>(jsonString);
	}
	
	public void saveData() {
		// Serializes the whole object each time, so every flag is rewritten together;
		// PlayerPrefs.Save then writes the changed prefs to disk.
		string jsonString = JsonMapper.ToJson(eventSaveData);
		PlayerPrefs.SetString(prefKey, jsonString);
		PlayerPrefs.Save();
	}

	//各イベントのステータスを初期化
	private void initSavedata(){
		//1.表示可
		eventSaveData.stageFlag1 = 1;
		
		//0.非表示
		//1.表示可
		//2.クリア済
		eventSaveData.stageFlag2 = 0;
		// Stages 2 to 26 start at 0, so on a new save only stage 1 can be shown.
		eventSaveData.stageFlag3 = 0;
		eventSaveData.stageFlag4 = 0;
		eventSaveData.stageFlag5 = 0;
		eventSaveData.stageFlag6 = 0;
		eventSaveData.stageFlag7 = 0;
		eventSaveData.stageFlag8 = 0;
		eventSaveData.stageFlag9 = 0;
		eventSaveData.stageFlag10 = 0;
		eventSaveData.stageFlag11 = 0;
		eventSaveData.stageFlag12 = 0;
		eventSaveData.stageFlag13 = 0;
		eventSaveData.stageFlag14 = 0;
		eventSaveData.stageFlag15 = 0;
		eventSaveData.stageFlag16 = 0;
		eventSaveData.stageFlag17 = 0;
		eventSaveData.stageFlag18 = 0;
		eventSaveData.stageFlag19 = 0;
		eventSaveData.stageFlag20 = 0;
		eventSaveData.stageFlag21 = 0;
		eventSaveData.stageFlag22 = 0;
		eventSaveData.stageFlag23 = 0;
		eventSaveData.stageFlag24 = 0;
		eventSaveData.stageFlag25 = 0;
		eventSaveData.stageFlag26 = 0;

		//メモ
		eventSaveData.memoFlag1 = 0;
		// All nine memo flags start at 0, which makes judgeMemoNonGet true and judgeMemoAllGet
		// false for a new save.
		eventSaveData.memoFlag2 = 0;
		eventSaveData.memoFlag3 = 0;
		eventSaveData.memoFlag4 = 0;
		eventSaveData.memoFlag5 = 0;
		eventSaveData.memoFlag6 = 0;
		eventSaveData.memoFlag7 = 0;
		eventSaveData.memoFlag8 = 0;
		eventSaveData.memoFlag9 = 0;
	}
	
	//ステージのクリアフラグをON
	public void modStageClearFlag(int stage_no){
		// Sets 2 with no check of the old value, so a stage can go straight from 0 to cleared;
		// numbers outside 1 to 26 fall to default and change nothing.
		switch (stage_no){
		case 1:
			eventSaveData.stageFlag1 = 2;
			break;
		case 2:
			eventSaveData.stageFlag2 = 2;
			break;
		case 3:
			eventSaveData.stageFlag3 = 2;
			break;
		case 4:
			eventSaveData.stageFlag4 = 2;
			break;
		case 5:
			eventSaveData.stageFlag5 = 2;
			break;
		case 6:
			eventSaveData.stageFlag6 = 2;
			break;
		case 7:
			eventSaveData.stageFlag7 = 2;
			break;
		case 8:
			eventSaveData.stageFlag8 = 2;
			break;
		case 9:
			eventSaveData.stageFlag9 = 2;
			break;
		case 10:
			eventSaveData.stageFlag10 = 2;
			break;
		case 11:
			eventSaveData.stageFlag11 = 2;
			break;
		case 12:
			eventSaveData.stageFlag12 = 2;
			break;
		case 13:
			eventSaveData.stageFlag13 = 2;
			break;
		case 14:
			eventSaveData.stageFlag14 = 2;
			break;
		case 15:
			eventSaveData.stageFlag15 = 2;
			break;
		case 16:
			eventSaveData.stageFlag16 = 2;
			break;
		case 17:
			eventSaveData.stageFlag17 = 2;
			break;
		case 18:
			eventSaveData.stageFlag18 = 2;
			break;
		case 19:
			eventSaveData.stageFlag19 = 2;
			break;
		case 20:
			eventSaveData.stageFlag20 = 2;
			break;
		case 21:
			eventSaveData.stageFlag21 = 2;
			break;
		case 22:
			eventSaveData.stageFlag22 = 2;
			break;
		case 23:
			eventSaveData.stageFlag23 = 2;
			break;
		case 24:
			eventSaveData.stageFlag24 = 2;
			break;
		case 25:
			eventSaveData.stageFlag25 = 2;
			break;
		case 26:
			eventSaveData.stageFlag26 = 2;
			break;
		default:
			break;
		}
	}
	
	//ステージの表示フラグをON
	public void modStageAppearFlag(int stage_no){
		// Raises a stage to 1 unless it is already 2, so a cleared stage is never set back: stage
		// 3 at 0 becomes 1, while stage 3 at 2 stays 2.
		switch (stage_no){
		case 1:
			if(eventSaveData.stageFlag1 != 2){
				eventSaveData.stageFlag1 = 1;
			}
			break;
		case 2:
			if(eventSaveData.stageFlag2 != 2){
				eventSaveData.stageFlag2 = 1;
			}
			break;
		case 3:
			if(eventSaveData.stageFlag3 != 2){
				eventSaveData.stageFlag3 = 1;
			}
			break;
		case 4:
			if(eventSaveData.stageFlag4 != 2){
				eventSaveData.stageFlag4 = 1;
			}
			break;
		case 5:
			if(eventSaveData.stageFlag5 != 2){
				eventSaveData.stageFlag5 = 1;
			}
			break;
		case 6:
			if(eventSaveData.stageFlag6 != 2){
				eventSaveData.stageFlag6 = 1;
			}
			break;
		case 7:
			if(eventSaveData.stageFlag7 != 2){
				eventSaveData.stageFlag7 = 1;
			}
			break;
		case 8:
			if(eventSaveData.stageFlag8 != 2){
				eventSaveData.stageFlag8 = 1;
			}
			break;
		case 9:
			if(eventSaveData.stageFlag9 != 2){
				eventSaveData.stageFlag9 = 1;
			}
			break;
		case 10:
			if(eventSaveData.stageFlag10 != 2){
				eventSaveData.stageFlag10 = 1;
			}
			break;
		case 11:
			if(eventSaveData.stageFlag11 != 2){
				eventSaveData.stageFlag11 = 1;
			}
			break;
		case 12:
			if(eventSaveData.stageFlag12 != 2){
				eventSaveData.stageFlag12 = 1;
			}
			break;
		case 13:
			if(eventSaveData.stageFlag13 != 2){
				eventSaveData.stageFlag13 = 1;
			}
			break;
		case 14:
			if(eventSaveData.stageFlag14 != 2){
				eventSaveData.stageFlag14 = 1;
			}
			break;
		case 15:
			if(eventSaveData.stageFlag15 != 2){
				eventSaveData.stageFlag15 = 1;
			}
			break;
		case 16:
			if(eventSaveData.stageFlag16 != 2){
				eventSaveData.stageFlag16 = 1;
			}
			break;
		case 17:
			if(eventSaveData.stageFlag17 != 2){
				eventSaveData.stageFlag17 = 1;
			}
			break;
		case 18:
			if(eventSaveData.stageFlag18 != 2){
				eventSaveData.stageFlag18 = 1;
			}
			break;
		case 19:
			if(eventSaveData.stageFlag19 != 2){
				eventSaveData.stageFlag19 = 1;
			}
			break;
		case 20:
			if(eventSaveData.stageFlag20 != 2){
				eventSaveData.stageFlag20 = 1;
			}
			break;
		case 21:
			if(eventSaveData.stageFlag21 != 2){
				eventSaveData.stageFlag21 = 1;
			}
			break;
		case 22:
			if(eventSaveData.stageFlag22 != 2){
				eventSaveData.stageFlag22 = 1;
			}
			break;
		case 23:
			if(eventSaveData.stageFlag23 != 2){
				eventSaveData.stageFlag23 = 1;
			}
			break;
		case 24:
			if(eventSaveData.stageFlag24 != 2){
				eventSaveData.stageFlag24 = 1;
			}
			break;
		case 25:
			if(eventSaveData.stageFlag25 != 2){
				eventSaveData.stageFlag25 = 1;
			}
			break;
		case 26:
			if(eventSaveData.stageFlag26 != 2){
				eventSaveData.stageFlag26 = 1;
			}
			break;
		default:
			break;
		}
	}
	
	//ステージフラグを返します
	public int getStageFlag(int stage_no){
		// Stays 0 when stage_no is outside 1 to 26, for example 0 or 27, because no list index
		// matches.
		int stage_flag = 0;
		
		// Rebuilt on each call in stage order, so index i holds the flag of stage i + 1.
		List<int> stageFlagList = new List<int>();
		stageFlagList.Add(eventSaveData.stageFlag1);
		stageFlagList.Add(eventSaveData.stageFlag2);
		stageFlagList.Add(eventSaveData.stageFlag3);
		stageFlagList.Add(eventSaveData.stageFlag4);
		stageFlagList.Add(eventSaveData.stageFlag5);
		stageFlagList.Add(eventSaveData.stageFlag6);
		stageFlagList.Add(eventSaveData.stageFlag7);
		stageFlagList.Add(eventSaveData.stageFlag8);
		stageFlagList.Add(eventSaveData.stageFlag9);
		stageFlagList.Add(eventSaveData.stageFlag10);
		stageFlagList.Add(eventSaveData.stageFlag11);
		stageFlagList.Add(eventSaveData.stageFlag12);
		stageFlagList.Add(eventSaveData.stageFlag13);
		stageFlagList.Add(eventSaveData.stageFlag14);
		stageFlagList.Add(eventSaveData.stageFlag15);
		stageFlagList.Add(eventSaveData.stageFlag16);
		stageFlagList.Add(eventSaveData.stageFlag17);
		stageFlagList.Add(eventSaveData.stageFlag18);
		stageFlagList.Add(eventSaveData.stageFlag19);
		stageFlagList.Add(eventSaveData.stageFlag20);
		stageFlagList.Add(eventSaveData.stageFlag21);
		stageFlagList.Add(eventSaveData.stageFlag22);
		stageFlagList.Add(eventSaveData.stageFlag23);
		stageFlagList.Add(eventSaveData.stageFlag24);
		stageFlagList.Add(eventSaveData.stageFlag25);
		stageFlagList.Add(eventSaveData.stageFlag26);
		
		// Scans all 26 entries and keeps the one whose index equals stage_no - 1: stage_no 4
		// matches i = 3, which is stageFlag4.
		for(int i=0; i < stageFlagList.Count ; i ++ ){
			if (i == (stage_no-1)){
				stage_flag = stageFlagList[i];
			}
		}

		return stage_flag;
	}

	//メモフラグ
	public void modMemoFlag(int stage_no){
		// The memo slot is stage_no minus 4, so stage 5 sets memoFlag1 and stage 13 sets
		// memoFlag9; other stages change nothing, and no path sets a memo flag back to 0.
		switch (stage_no){
		case 5:
			eventSaveData.memoFlag1 = 1;
			break;
		case 6:
			eventSaveData.memoFlag2 = 1;
			break;
		case 7:
			eventSaveData.memoFlag3 = 1;
			break;
		case 8:
			eventSaveData.memoFlag4 = 1;
			break;
		case 9:
			eventSaveData.memoFlag5 = 1;
			break;
		case 10:
			eventSaveData.memoFlag6 = 1;
			break;
		case 11:
			eventSaveData.memoFlag7 = 1;
			break;
		case 12:
			eventSaveData.memoFlag8 = 1;
			break;
		case 13:
			eventSaveData.memoFlag9 = 1;
			break;
		default:
			break;
		}
	}

	//メモフラグリスト
	public List<int> getMemoFlagList(){
		// A new list in memo order, with index 0 holding memoFlag1; the values are int copies, so
		// editing the list does not change the saved data.
		List<int> memoFlagList = new List<int>();
		memoFlagList.Add(eventSaveData.memoFlag1);
		memoFlagList.Add(eventSaveData.memoFlag2);
		memoFlagList.Add(eventSaveData.memoFlag3);
		memoFlagList.Add(eventSaveData.memoFlag4);
		memoFlagList.Add(eventSaveData.memoFlag5);
		memoFlagList.Add(eventSaveData.memoFlag6);
		memoFlagList.Add(eventSaveData.memoFlag7);
		memoFlagList.Add(eventSaveData.memoFlag8);
		memoFlagList.Add(eventSaveData.memoFlag9);

		return memoFlagList;
	}
	
	//すべてのメモを取ったかを判定
	public bool judgeMemoAllGet(){
		bool memoAllGetFlg = false;
		// True only when each of the nine flags equals exactly 1.
		if (eventSaveData.memoFlag1 == 1 && eventSaveData.memoFlag2 == 1 && eventSaveData.memoFlag3 == 1 && eventSaveData.memoFlag4 == 1 && eventSaveData.memoFlag5 == 1 && eventSaveData.memoFlag6 == 1 && eventSaveData.memoFlag7 == 1 && eventSaveData.memoFlag8 == 1 && eventSaveData.memoFlag9 == 1 ){
			memoAllGetFlg = true;
		}
		return memoAllGetFlg;
	}

	//メモを一つも取ってないかを判定
	public bool judgeMemoNonGet(){
		bool memoNonGetFlg = false;
		// True only when each flag equals 0, so a partly collected set makes both judge methods
		// return false.
		if (eventSaveData.memoFlag1 == 0 && eventSaveData.memoFlag2 == 0 && eventSaveData.memoFlag3 == 0 && eventSaveData.memoFlag4 == 0 && eventSaveData.memoFlag5 == 0 && eventSaveData.memoFlag6 == 0 && eventSaveData.memoFlag7 == 0 && eventSaveData.memoFlag8 == 0 && eventSaveData.memoFlag9 == 0){
			memoNonGetFlg = true;
		}
		return memoNonGetFlg;
	}
}
