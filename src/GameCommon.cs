/*
 * Runs one stage of a grid-based map: Awake builds a fixed 10 by 11 grid of reusable tile objects
 * and starts the selected stage. initStartStage then resets the timer, loads the stage's XML
 * layout into mapDataList and places the hero. Each frame, Update slides the hero one 32-unit tile
 * at a time, counts the timer down in tenths and reads the stored directional input. It hands the
 * target tile to checkMapPoint, which lets the hero walk, blocks it, shows checkBtn for an event
 * tile, switches area or clears the stage. onCheckBtn dispatches on checkData.eventNo, loads the
 * matching MainEventData into event_data and usually calls checkCommon, which rewrites tile data
 * and sprites and then continues through startAction (animation) or nextCommon, while
 * endActionNormal and endActionOther1 are the public re-entry points that resume play. gameStatus
 * is the shared gate: only 0 lets input and the timer run, and the paths that start scenes,
 * animations or transitions set it to 1 or 2.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using LitJson;

public class GameCommon : MonoBehaviour {
	/// <summary>
	/// Set to the latest instance in Awake, so other components reach the active stage controller
	/// through this static property; a second instance would overwrite it.
	/// </summary>
	public static GameCommon m_instance { get; set; }

	public GameObject mainCameraOwner;
	public GameObject backFloorImgView;
	public GameObject checkBtn;
	public GameObject itemBarView;
	public GameObject commandKeyView;
	public ItemNewBar itemBar;
	public GameObject mapSprite;
	public GameObject timeView1;
	public GameObject timeView2;
	public GameObject timeView3;
	public GameObject timeView4;
	public GameObject tutoView;
	public GameObject otherCaseView;

	/// <summary>
	/// Digits of id_no from each MAIN_EVENT_COUNT press, appended in order and trimmed from the
	/// front in onCheckBtn so it holds only the latest presses; initStartStage empties it for each
	/// stage.
	/// </summary>
	string countEventStr;

	public GameObject heroSprite;
	/// <summary>
	/// The hero's 'hero_front' child, found once in Awake; its HeroSpriteScript holds
	/// heroHoseiPoint, the area-local tile the hero stands on, and its SpriteRenderer's
	/// sortingOrder is kept relative to the tile under it.
	/// </summary>
	GameObject heroSpriteChild;
	public GameObject heroAcitonOwner;

	/// <summary>
	/// The 11 rows of 10 tile objects built once in Awake and reused for every stage and area,
	/// indexed [y][x] in area-local coordinates.
	/// </summary>
	public List<List<GameObject>> mapSpriteList;
	/// <summary>
	/// Tile data for the whole stage, one list per row, with all areas stacked: area n occupies
	/// rows n*mapchip_y to n*mapchip_y+10, so row = local y + mapchip_y * nowAreaNo. Each
	/// MapPartsData.mapPoint keeps this global row, so it matches a grid object only while its area
	/// is shown.
	/// </summary>
	public List<List<MapPartsData>> mapDataList;
	/// <summary>
	/// The tile being checked or acted on. It normally refers to an element of mapDataList, so
	/// checkCommon's in-place edits change the stored map; after an afterDirectFlag event it
	/// instead points at a detached MapPartsData that stays in use until another tile is assigned.
	/// </summary>
	MapPartsData checkData;
	/// <summary>
	/// Set together with checkData when checkCommon builds a detached tile, and cleared at the end
	/// of onCheckBtn.
	/// </summary>
	MapPartsData directCheckData;

	MyAppCommon myAppCommon;

	/// <summary>
	/// The event being processed. Each onCheckBtn branch reloads it from mainEventDataManager by
	/// (nowMapNo, subEventNo), and checkCommon, startAction and nextCommon read it afterwards.
	/// </summary>
	public MainEventData event_data;
	public GameObject area_obj;

	public GameObject fadeView;

	/// <summary>
	/// Overlay prefab cloned by mapActionOwnerCreate when ownerNo is 1; mapActionOwner2 is cloned
	/// for any other ownerNo.
	/// </summary>
	public GameObject mapActionOwner;
	public GameObject mapActionOwner2;

	//マップ用画像
	Sprite[] mapSprites;

	/*ゲームステート
	 * 0 ゲーム中（動かすゲーム本編）
	 * 1 シーン中（シーンイベント時）
	 * 2 カウント中（動かせない時間）
	*/
	public int gameStatus;
	
	//マップのサイズ
	public int mapchip_x;
	public int mapchip_y;

	//今いるマップ番号
	public int nowMapNo;
	/// <summary>
	/// Index of the area currently drawn; it selects which block of mapchip_y rows in mapDataList
	/// the grid shows. It is reset to 0 per stage and changed by moveNormalMap.
	/// </summary>
	public int nowAreaNo;

	/// <summary>
	/// Direction of the latest checkMapPoint attempt, stored even when the step is refused.
	/// </summary>
	public int checkStat;

	/// <summary>
	/// Stage loaded by setNextStage. Awake seeds it with the selected stage, and toClear sets it to
	/// the incremented nowMapNo only on the paths that save progress.
	/// </summary>
	int nextMapNo;

	//カウント処理
	int conma;
	/// <summary>
	/// Whole seconds left. With limitConma as the tenths digit, the timer reads second.limitConma,
	/// and reaching 0.0 ends the stage in Update.
	/// </summary>
	int second;
	/// <summary>
	/// Tenths digit from 0 to 9, decremented every 6 frames in Update; when it drops below 0 it
	/// wraps to 9 and second drops by one.
	/// </summary>
	int limitConma;

	//移動制御変数
	bool moveFlag;
	/// <summary>
	/// Input latch. Update sets it when it acts on a direction, and it is cleared on arrival after
	/// a slide and by most refusal paths in checkMapPoint, so a held stick starts only one slide
	/// before the next direction is read.
	/// </summary>
	bool keyFlag;

	int moveStat;//方向
	/// <summary>
	/// Units left in the current slide: mapChangeImg sets it to 32, one tile, and Update subtracts
	/// 2 a frame, so a slide takes 16 frames.
	/// </summary>
	float moveCnt;//移動カウント

	/// <summary>
	/// Last input vector from changeCommandKey; it is zeroed while gameStatus is not 0 and by
	/// endCommandKey.
	/// </summary>
	Vector2 key_input_point;
	/// <summary>
	/// While true, Update still runs the timer but ignores input. startAction sets it together with
	/// gameStatus 0 for effects played around the hero, and endActionNormal clears it.
	/// </summary>
	bool eventMoveFlag;

	/// <summary>
	/// Set by checkMapPoint when the hero walks onto a MAIN_EVENT_NON tile that has event data, so
	/// Update calls onCheckBtn on arrival instead of waiting for the button.
	/// </summary>
	bool moveAfterCheckFlag;

	/// <summary>
	/// Shared managers taken from MyAppCommon.m_instance in Awake; mainEventDataManager and
	/// itemDataManager lookups are keyed by the stage number and an id.
	/// </summary>
	EventSaveDataManager eventSaveDataManager;
	ItemNewDataManager itemDataManager;
	MainEventDataManager mainEventDataManager;
	XmlDataManager xmlDataManager;
	MyAudioPlayManager myAudioPlayManager;

	void Start () {
	}

	//クリア時の処理
	void toClear(){
		// Marks nowMapNo cleared, then advances it and picks the transition by the new number. 27
		// and 101 change music and fade with nextStatus 4, while 99 and 100 fade with nextStatus 2
		// and 3. 26 saves and fades with nextStatus 0, and any other number saves and loads
		// StageClearScene additively. Because nowMapNo is already advanced, code that runs after
		// this call, such as the rest of nextCommon, sees the next stage's number.
		keyFlag = false;
		tutoView.SetActive (false);
		eventSaveDataManager.modStageClearFlag (nowMapNo);
		// Example: clearing stage 5 marks 5 cleared and continues with 6, which takes the final
		// branch; that branch marks 6 as appeared, saves, and leaves nextMapNo at 6 for
		// setNextStage.
		nowMapNo++;
		if (nowMapNo == 27) {
			myAppCommon.myAudioPlayManager.playBackMusic (5);
			fadeView.SetActive (true);
			FadeViewCommon fadeCommon = fadeView.GetComponent<FadeViewCommon> ();
			fadeCommon.nextStatus = 4;
			Animator fadeViewAnime = fadeView.GetComponent<Animator> ();
			fadeViewAnime.Play ("sceneFadeIn2");
		}else if (nowMapNo == 99) {
			fadeView.SetActive (true);
			FadeViewCommon fadeCommon = fadeView.GetComponent<FadeViewCommon> ();
			fadeCommon.nextStatus = 2;
			Animator fadeViewAnime = fadeView.GetComponent<Animator> ();
			fadeViewAnime.Play ("sceneFadeIn");
		}else if (nowMapNo == 100) {
			fadeView.SetActive (true);
			FadeViewCommon fadeCommon = fadeView.GetComponent<FadeViewCommon> ();
			fadeCommon.nextStatus = 3;
			Animator fadeViewAnime = fadeView.GetComponent<Animator> ();
			fadeViewAnime.Play ("sceneFadeIn");
		} else if (nowMapNo == 101) {
			myAppCommon.myAudioPlayManager.playBackMusic(4);
			fadeView.SetActive (true);
			FadeViewCommon fadeCommon = fadeView.GetComponent<FadeViewCommon> ();
			fadeCommon.nextStatus = 4;
			Animator fadeViewAnime = fadeView.GetComponent<Animator> ();
			fadeViewAnime.Play ("sceneFadeIn2");
		} else if (nowMapNo == 26) {
			//6ステージの攻略中にエンディングへ移行する演出を挟む
			eventSaveDataManager.modStageAppearFlag (nowMapNo);
			eventSaveDataManager.saveData ();
			// Only this branch and the final one update nextMapNo and save; the 27, 99, 100 and
			// 101 branches hand over to the fade view without touching either.
			nextMapNo = nowMapNo;
			fadeView.SetActive (true);
			FadeViewCommon fadeCommon = fadeView.GetComponent<FadeViewCommon> ();
			fadeCommon .nextStatus = 0;
			Animator fadeViewAnime = fadeView.GetComponent<Animator> ();
			fadeViewAnime.Play ("sceneFadeIn3");
		} else {
			eventSaveDataManager.modStageAppearFlag (nowMapNo);
			eventSaveDataManager.saveData ();
			nextMapNo = nowMapNo;
			// Disabling the command key's collider stops it receiving touches while the additive
			// scene is shown; the same step comes before MessageScene, FirstPersonScene1 and
			// GameOverScene are loaded.
			commandKeyView.GetComponent<BoxCollider2D> ().enabled = false;
			UnityEngine.Application.LoadLevelAdditive("StageClearScene");
		}
		// Status 2 freezes input and the timer for every branch. The next stage's initStartStage
		// also starts in status 2 until startCountProcess sets 0.
		gameStatus = 2;
	}

	//マップチップの座標から指定マップチップを取る
	GameObject getMapChip(MapPartsData target_data){
		// Finds the grid object showing target_data by a linear scan of all grid objects,
		// comparing integer mapPoints. Grid objects carry the global mapPoint of the tile last
		// drawn on them, so tiles of areas not currently shown give null.
		int target_x = (int)target_data.mapPoint.x;
		int target_y = (int)target_data.mapPoint.y;
		foreach(List<GameObject> list1_s in mapSpriteList){
			foreach(GameObject check_obj in list1_s){
				MapSpriteCommon mapSpriteScript = check_obj.GetComponent<MapSpriteCommon>();
				int lx = (int)mapSpriteScript.mapPoint.x;
				int ly = (int)mapSpriteScript.mapPoint.y;
				if(target_x == lx && target_y == ly){
					return check_obj;
				}
			}
		}
		return null;
	}

	public void nextCommon(){
		// Continues after an event. It re-sorts the hero against its tile and runs toClear if the
		// event clears the stage. It shows checkBtn again when checkData is still an event tile
		// (anything but NON or WALL), except on stage 16 after event 8. If the event chains, it
		// checks the tile again at once through onCheckBtn. toClear does not stop these later
		// steps.
		heroLayerSetting ();
		if (event_data.clearEventFlag) {
			toClear ();
		}
		if (checkData.eventNo == DefinesCommon.MAIN_EVENT_NON || checkData.eventNo == DefinesCommon.MAIN_EVENT_WALL) {
		
		} else {
			//6マップ目の最後のときは、時計は表示しない
			if (nowMapNo == 16 && event_data.event_no == 8) {
			
			} else {
				checkBtn.SetActive (true);
			}
		}
		// nextEventFlag chains events without a tap: onCheckBtn reads checkData again, which
		// checkCommon may have just rewritten, so a chain runs until an event leaves this flag
		// false.
		if (event_data.nextEventFlag) {
			onCheckBtn ();
		}
	}

	public void endActionOther1(){
		//エラア変更後の操作
		HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
		heroScript.changeCharaDir(DefinesCommon.STAT_MOVE_RIGHT);

		gameStatus = 0;
		nextCommon ();
	}

	public void endActionNormal(){//移動のあるアクション
		// Re-entry after an animation: it releases input and resumes play, but if the timer has
		// already hit 0.0, gameStatus is left as is, so the game over set by Update is not undone.
		eventMoveFlag = false;
		if (second == 0 && limitConma == 0) {
			//0なら進行しない
		} else {
			gameStatus = 0;
			nextCommon ();
		}
	}

	void startChangeAction(MainEventData event_data,GameObject c_view){
		// Plays the animation for a tile rewritten by a change event; c_view is the grid object
		// returned by changeMapChip, and the branch is chosen by stage and event number. Branches
		// spawn one or two overlays with mapActionOwnerCreate at the tile, sort them relative to
		// the tile's own sprite, play a named clip on each, and mostly play a mapClear clip on the
		// tile's sprite. Precondition: when any branch matches, c_view must be a shown grid
		// object, since each branch reads its MapSprite child.
		GameObject mapSpriteGameObj = null;
		SpriteRenderer mapSpriteRenderer = null;
		if(c_view != null){
			// MapSprite is the tile's own image; overlays take their sortingOrder from it at
			// offsets such as +1, +11 or +30, and a higher order draws later within the same
			// sorting layer.
			mapSpriteGameObj = c_view.transform.FindChild ("MapSprite").gameObject;
			mapSpriteRenderer = mapSpriteGameObj.GetComponent<SpriteRenderer> ();
		}


		if (nowMapNo == 12 && event_data.event_no == 3) {
			GameObject view1 = mapActionOwnerCreate (1, 111);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("cAction12_3");

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear020");
		}else if (nowMapNo == 12 && event_data.event_no == 6) {
			GameObject view1 = mapActionOwnerCreate (1, 111);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("cAction12_6");

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear020");
		}else if (nowMapNo == 13 && event_data.event_no == 4) {
			GameObject view1 = mapActionOwnerCreate (1, 111);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("cAction12_3");

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear020");
		}else if (nowMapNo == 21 && event_data.event_no == 3) {
			GameObject view1 = mapActionOwnerCreate (2,0);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 11;
			// The first overlay sits 5 units above the tile, and the second copies its position
			// and sorts one higher, so the two clips play stacked at the same spot.
			Vector2 pos = c_view.transform.position;
			pos.y = pos.y + 5;
			view1.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction21_4");

			GameObject view2 = mapActionOwnerCreate (2,0);
			GameObject child_obj2 = view2.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer2 = child_obj2.GetComponent<SpriteRenderer> ();
			sRenderer2.sortingOrder = sRenderer.sortingOrder + 1;
			view2.transform.position = view1.transform.position;
			Animator anime2 = child_obj2.GetComponent<Animator> ();
			anime2.Play ("sAction21_3");

			Animator anime3 = mapSpriteGameObj.GetComponent<Animator> ();
			anime3.Play ("mapClear060");
		}else if (nowMapNo == 21 && event_data.event_no == 7) {
			GameObject view1 = mapActionOwnerCreate (2,0);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction21_7");

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear060");
		}else if (nowMapNo == 21 && event_data.event_no == 10) {
			GameObject view1 = mapActionOwnerCreate (2,0);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction21_10");

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear020");
		}else if (nowMapNo == 22 && event_data.event_no == 3) {
			GameObject view1 = mapActionOwnerCreate (1, 6);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("cAction22_3");

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear020");
		}else if (nowMapNo == 23 && event_data.event_no == 3) {
			GameObject view1 = mapActionOwnerCreate (1, 111);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 11;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("cAction23_3");

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear020");
		}else if (nowMapNo == 6 && event_data.event_no == 16) {
			GameObject view1 = mapActionOwnerCreate (2, 56);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
			Vector2 pos = c_view.transform.position;
			// Bottom-aligns the overlay with the tile by moving its centre up by half the height
			// difference: a 96-unit overlay over a 32-unit tile rises (96-32)/2 = 32. The bounds
			// already reflect the new sprite, because mapActionOwnerCreate set it.
			pos.y = pos.y + (sRenderer.bounds.size.y - mapSpriteRenderer.bounds.size.y)/2;
			view1.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction2_c_6_16");

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear040");
		}else if (nowMapNo == 6 && event_data.event_no == 26) {
			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear020");

			GameObject view1 = mapActionOwnerCreate (1, 52);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction_c_6_26");
		}else if(nowMapNo == 7 && event_data.event_no == 10){
			GameObject view1 = mapActionOwnerCreate (1, 60);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction_c_7_10");

			GameObject view2 = mapActionOwnerCreate (1, 64);
			GameObject child_obj2 = view2.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer2 = child_obj2.GetComponent<SpriteRenderer> ();
			sRenderer2.sortingOrder = mapSpriteRenderer.sortingOrder;
			view2.transform.position = c_view.transform.position;
			Animator anime2 = child_obj2.GetComponent<Animator> ();
			anime2.Play ("mapAction_wait020");
		
			Animator anime3 = mapSpriteGameObj.GetComponent<Animator> ();
			anime3.Play ("mapClear020");
		}else if(nowMapNo == 7 && event_data.event_no == 15){
			// gameStatus 1 keeps input and the timer stopped after this clip starts; play resumes
			// only when a later call sets it back to 0, as endActionNormal and endActionOther1 do.
			gameStatus = 1;
			GameObject view1 = mapActionOwnerCreate (2,0);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 30;
			Vector2 pos = c_view.transform.position;
			pos.y = pos.y + (sRenderer.bounds.size.y - mapSpriteRenderer.bounds.size.y)/2;
			view1.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction2_c_7_15");
		}else if(nowMapNo == 8 && (event_data.event_no == 19 || event_data.event_no == 20 || event_data.event_no == 21 || event_data.event_no == 22 || event_data.event_no == 23 || event_data.event_no == 24 || event_data.event_no == 25 || event_data.event_no == 26)){
			GameObject view1 = mapActionOwnerCreate (2, 0);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			if(event_data.event_no == 19){
				anime.Play ("mapAction2_tori2");
			}else if(event_data.event_no == 20){
				anime.Play ("mapAction2_tori1");
			}else if(event_data.event_no == 21){
				anime.Play ("mapAction2_tori3");
			}else if(event_data.event_no == 22){
				anime.Play ("mapAction2_tori2");
			}else if(event_data.event_no == 23){
				anime.Play ("mapAction2_tori1");
			}else if(event_data.event_no == 24){
				anime.Play ("mapAction2_tori4");
			}else if(event_data.event_no == 25){
				anime.Play ("mapAction2_tori3");
			}else if(event_data.event_no == 26){
				anime.Play ("mapAction2_tori4");
			}

			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear120");
		}else if(nowMapNo == 9 && event_data.event_no == 9){
			Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
			anime2.Play ("mapClear80");

			gameStatus = 1;
			GameObject view = mapActionOwnerCreate (1, 77);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
			view.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction_c_9_9");
		}else if(nowMapNo == 9 && event_data.event_no == 11){
			gameStatus = 1;
			GameObject view = mapActionOwnerCreate (1, 78);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
			view.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction_c_9_11");
		}else if(nowMapNo == 9 && event_data.event_no == 13){
			GameObject view1 = mapActionOwnerCreate (2,0);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction2_c_9_13");

			GameObject view2 = mapActionOwnerCreate (1, 77);
			GameObject child_obj2 = view2.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer2 = child_obj2.GetComponent<SpriteRenderer> ();
			sRenderer2.sortingOrder = mapSpriteRenderer.sortingOrder;
			view2.transform.position = c_view.transform.position;
			Animator anime2 = child_obj2.GetComponent<Animator> ();
			anime2.Play ("mapAction_wait040");

			Animator anime3 = mapSpriteGameObj.GetComponent<Animator> ();
			anime3.Play ("mapClear040");
		}else if(nowMapNo == 9 && event_data.event_no == 18){
			GameObject view1 = mapActionOwnerCreate (1, 38);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view1.transform.position = c_view.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction_c_9_18_2");

			GameObject view2 = mapActionOwnerCreate (1, 1);
			GameObject child_obj2 = view2.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer2 = child_obj2.GetComponent<SpriteRenderer> ();
			sRenderer2.sortingOrder = mapSpriteRenderer.sortingOrder;
			view2.transform.position = c_view.transform.position;
			Animator anime2 = child_obj2.GetComponent<Animator> ();
			anime2.Play ("mapAction_c_9_18");

			Animator anime3 = mapSpriteGameObj.GetComponent<Animator> ();
			anime3.Play ("mapClear020");
		}
	}

	void startItemUseAction(){

	}

	//actionObjectの作成
	GameObject mapActionOwnerCreate(int ownerNo,int spriteNo){
		// Clones one of the two overlay prefabs and sets its mapActionChild sprite to
		// mapSprites[spriteNo], the same atlas the tiles use; callers place, sort and animate the
		// returned object. spriteNo must lie inside the atlas, or the array index throws, and the
		// clone is not destroyed here.
		GameObject view_obj = null;
		if (ownerNo == 1) {
			view_obj = (GameObject)Instantiate (mapActionOwner);
		} else {
			view_obj = (GameObject)Instantiate (mapActionOwner2);
		}
		
		Sprite sprite = mapSprites [spriteNo];

		GameObject child_obj = view_obj.transform.FindChild ("mapActionChild").gameObject;
		SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
		sRenderer.sprite = sprite;

		return view_obj;
	}

	void startAction(){
		// Starts the animation for event_data on checkData's tile. gameStatus is set to 1 first,
		// so play stays paused unless a branch resets it. Branches spawn overlays anchored at the
		// tile (partnerObj) or at the hero, change lighting, or hand the animation to
		// HeroSpriteScript.
		gameStatus = 1;
		// checkData must lie in the shown area so getMapChip finds its grid object. A detached
		// tile from afterDirectFlag has mapPoint (0,0), so it resolves to the object showing
		// global tile (0,0), which exists only while area 0 is shown.
		GameObject partnerObj = getMapChip (checkData);
		GameObject mapSpriteGameObj = partnerObj.transform.FindChild ("MapSprite").gameObject;
		SpriteRenderer mapSpriteRenderer = mapSpriteGameObj.GetComponent<SpriteRenderer> ();
		if (nowMapNo == 6 && event_data.event_no == 6) {
			//6-6
			GameObject view = mapActionOwnerCreate (1, 69);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			Vector2 pos = partnerObj.transform.position;
			pos.y = pos.y + (sRenderer.bounds.size.y - mapSpriteRenderer.bounds.size.y)/2;
			view.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction6_6");
		}else if (nowMapNo == 9 && event_data.event_no == 4) {
			//9ステージ中の太陽ぱかーん
			gameStatus = 0;
			// Here play resumes at once (gameStatus 0) but eventMoveFlag blocks input, so the
			// timer keeps running during the effect until endActionNormal clears the flag.
			eventMoveFlag = true;
			GameObject view = mapActionOwnerCreate (2,0);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			SpriteRenderer heroRenderer = heroSpriteChild.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = heroRenderer.sortingOrder;
			Vector2 pos = heroSprite.transform.position;
			// Effects anchored to the hero sit 32 units, one tile, above its position and share
			// its sortingOrder.
			pos.y = pos.y + 32;
			view.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction9_4");
		}else if (nowMapNo == 10 && event_data.event_no == 8) {
			//10ステージ敵移動
			GameObject view = mapActionOwnerCreate (2,0);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			Vector2 pos = partnerObj.transform.position;
			pos.y = pos.y + (sRenderer.bounds.size.y - mapSpriteRenderer.bounds.size.y)/2;
			view.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction10_8");
		}else if (nowMapNo == 15 && event_data.event_no == 2) {
			//15スタート地点
			GameObject view = mapActionOwnerCreate (2,0);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			SpriteRenderer heroRenderer = heroSpriteChild.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = heroRenderer.sortingOrder;
			Vector2 pos = heroSprite.transform.position;
			pos.y = pos.y + 32;
			view.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction15_2");
			// Replaces the stage's 10-second start time with 99.9. Update's stage-15 check then
			// calls timeEvent when the display reaches 90.0, 9.9 seconds later.
			second = 99;
			limitConma = 9;
		}else if (nowMapNo == 16 && event_data.event_no == 7) {
			//16　落下動作
			HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
			heroScript.startNewEventAnime (nowMapNo, event_data.event_no);

			GameObject view = mapActionOwnerCreate (1,0);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
			view.transform.position = partnerObj.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("mapAction_waitToEvent060");
		} else if (nowMapNo == 18 && event_data.event_no == 2) {
			//18 明るく変更
			RenderSettings.ambientLight = new Color(1,1,1);
			// No overlay is spawned, so the event finishes at once through endActionNormal, which
			// also continues with nextCommon.
			endActionNormal ();
		} else if (nowMapNo == 18 && event_data.event_no == 3) {
			//18 暗く変更
			RenderSettings.ambientLight = new Color(0.4f,0.4f,0.4f);
			endActionNormal ();
		}else if (nowMapNo == 23 && event_data.event_no == 7) {
			//23　扉が風によって開くアニメ
			GameObject view1 = mapActionOwnerCreate (1, 161);
			GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			Vector2 pos = partnerObj.transform.position;
			pos.y = pos.y + (sRenderer.bounds.size.y - mapSpriteRenderer.bounds.size.y)/2;
			view1.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction23_7");
		} else if (nowMapNo == 25 && event_data.event_no == 5) {
			//25ステージ攻略中に起こるイベント
			RenderSettings.ambientLight = new Color(0.8f,0,0);
			HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
			heroScript.changeCharaDir (8);
			GameObject view = mapActionOwnerCreate (2,0);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
			view.transform.position = partnerObj.transform.position;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction25_5");
		}else if (nowMapNo == 26 && event_data.event_no == 2) {
			//ラスボスステージ開始イベント
			GameObject view = mapActionOwnerCreate (2,0);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			SpriteRenderer heroRenderer = heroSpriteChild.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = heroRenderer.sortingOrder;
			Vector2 pos = heroSprite.transform.position;
			pos.y = pos.y + 32;
			view.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction26_2");
		}else if (nowMapNo == 26 && event_data.event_no == 3) {
			//ステージ中の太陽ぱかーん
			gameStatus = 0;
			eventMoveFlag = true;
			GameObject view = mapActionOwnerCreate (2,0);
			GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
			SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
			SpriteRenderer heroRenderer = heroSpriteChild.GetComponent<SpriteRenderer> ();
			sRenderer.sortingOrder = heroRenderer.sortingOrder;
			Vector2 pos = heroSprite.transform.position;
			pos.y = pos.y + 32;
			view.transform.position = pos;
			Animator anime = child_obj.GetComponent<Animator> ();
			anime.Play ("sAction26_3");
		} else {
		

			//鳥との衝突角
			if (nowMapNo == 3 &&
				(event_data.event_no == 4 || event_data.event_no == 5 || event_data.event_no == 6 || event_data.event_no == 7)) {
				GameObject view = mapActionOwnerCreate (1, 0);
				GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
				sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
				view.transform.position = partnerObj.transform.position;
				Animator anime = child_obj.GetComponent<Animator> ();
				anime.Play ("mapAction_waitToEvent020");
			} else if (nowMapNo == 3 && event_data.event_no == 16) {
				//3-16 岩の転がり
				HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
				heroScript.startEventAnime (nowMapNo, event_data.event_no);
			} else if (nowMapNo == 4 && event_data.event_no == 5) {
				//4-5 上から岩が降ってくる
				GameObject view1 = mapActionOwnerCreate (1, 34);
				GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
				sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
				Vector2 pos = partnerObj.transform.position;
				// A 16-unit offset, half a tile, starts the falling overlay above the tile. A
				// second overlay at the tile's own sortingOrder is placed under it while the tile
				// sprite plays its mapClear clip.
				pos.y = pos.y + 16;
				view1.transform.position = pos;
				Animator anime = child_obj.GetComponent<Animator> ();
				anime.Play ("mapAction_fall1");

				GameObject view2 = mapActionOwnerCreate (1, 12);
				GameObject child_obj2 = view2.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer2 = child_obj2.GetComponent<SpriteRenderer> ();
				sRenderer2.sortingOrder = mapSpriteRenderer.sortingOrder;
				view2.transform.position = partnerObj.transform.position;
				Animator anime2 = child_obj2.GetComponent<Animator> ();
				anime2.Play ("mapAction_wait020");

				Animator anime3 = mapSpriteGameObj.GetComponent<Animator> ();
				anime3.Play ("mapClear020");
			} else if (nowMapNo == 4 && event_data.event_no == 13) {
				//4-13 蜂に刺される
				HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
				heroScript.startEventAnime (nowMapNo, event_data.event_no);
			} else if (nowMapNo == 5 && (event_data.event_no == 11 || event_data.event_no == 22)) {
				//5-11 5-22：トゲにぶつかる
				HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
				heroScript.startEventAnime (nowMapNo, event_data.event_no);
			} else if (nowMapNo == 5 && event_data.event_no == 28) {
				//5-28：岩落下
				GameObject view1 = mapActionOwnerCreate (1, 38);
				GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
				sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
				view1.transform.position = partnerObj.transform.position;
				Animator anime = child_obj.GetComponent<Animator> ();
				anime.Play ("mapAction_fall2");

				GameObject view2 = mapActionOwnerCreate (1, 1);
				GameObject child_obj2 = view2.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer2 = child_obj2.GetComponent<SpriteRenderer> ();
				sRenderer2.sortingOrder = mapSpriteRenderer.sortingOrder;
				view2.transform.position = partnerObj.transform.position;
				Animator anime2 = child_obj2.GetComponent<Animator> ();
				anime2.Play ("mapAction_wait020");

				Animator anime3 = mapSpriteGameObj.GetComponent<Animator> ();
				anime3.Play ("mapClear020");
			} else if (nowMapNo == 6 && event_data.event_no == 18) {
				//6-18　とげに刺さる
				GameObject view = mapActionOwnerCreate (1, 45);
				GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
				sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
				view.transform.position = partnerObj.transform.position;
				Animator anime = child_obj.GetComponent<Animator> ();
				anime.Play ("mapAction_s_6_18");
			} else if (nowMapNo == 7 && event_data.event_no == 7) {
				//7-7 魔王　魔王の性格に変身
				HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
				heroScript.startEventAnime (nowMapNo, event_data.event_no);

				GameObject view = mapActionOwnerCreate (1, 57);
				GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
				sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
				view.transform.position = partnerObj.transform.position;
				Animator anime = child_obj.GetComponent<Animator> ();
				anime.Play ("mapAction_wait010");
			} else if (nowMapNo == 7 && event_data.event_no == 8) {
				//7-8 火の玉による衝突　爆発
				GameObject view = mapActionOwnerCreate (1, 61);
				GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
				sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 5;
				view.transform.position = partnerObj.transform.position;
				Animator anime = child_obj.GetComponent<Animator> ();
				anime.Play ("mapAction_s_7_8");

				Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
				anime2.Play ("mapClear300");
			} else if (nowMapNo == 7 && event_data.event_no == 11) {
				//7-11 爆発
				GameObject view = mapActionOwnerCreate (2, 61);
				GameObject child_obj = view.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
				sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 1;
				view.transform.position = partnerObj.transform.position;
				Animator anime = child_obj.GetComponent<Animator> ();
				anime.Play ("mapAction2_s_7_11");

				Animator anime2 = mapSpriteGameObj.GetComponent<Animator> ();
				anime2.Play ("mapClear80");
			} else if (nowMapNo == 8 && (event_data.event_no == 7 || event_data.event_no == 8 || event_data.event_no == 9 || event_data.event_no == 10)) {
				//8-7　8-8 8-9 8-10　ハチの大群
				HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
				heroScript.startEventAnime (nowMapNo, event_data.event_no);
			} else if (nowMapNo == 8 &&(event_data.event_no == 17 || event_data.event_no == 18)) {
				//8-17　8-18 鍵
				GameObject view1 = mapActionOwnerCreate (1, 0);
				GameObject child_obj = view1.transform.FindChild ("mapActionChild").gameObject;
				SpriteRenderer sRenderer = child_obj.GetComponent<SpriteRenderer> ();
				sRenderer.sortingOrder = mapSpriteRenderer.sortingOrder;
				view1.transform.position = partnerObj.transform.position;
				Animator anime = child_obj.GetComponent<Animator> ();
				anime.Play ("mapAction_waitToEvent120");
			} else {
				// Any event not listed above is animated by HeroSpriteScript alone, keyed by stage
				// and event number; nothing is spawned here.
				HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
				heroScript.startEventAnime (nowMapNo, event_data.event_no);
			}
		}
	}

	//マップの変更
	GameObject changeMapChip(MapPartsData target_data){
		// Redraws the grid object showing target_data with its current imgNo, sorting layer and
		// animation, and returns it, or returns null when the tile is not in the shown area. The
		// object is shifted so the sprite's bottom edge stays on the tile: going from a height of
		// 32 to 64 moves it up (64-32)/2 = 16, and changing back moves it down 16.
		int target_x = (int)target_data.mapPoint.x;
		int target_y = (int)target_data.mapPoint.y;
		foreach(List<GameObject> list1_s in mapSpriteList){
			foreach(GameObject check_obj in list1_s){
				MapSpriteCommon mapSpriteScript = check_obj.GetComponent<MapSpriteCommon>();
				int lx = (int)mapSpriteScript.mapPoint.x;
				int ly = (int)mapSpriteScript.mapPoint.y;
				if(target_x == lx && target_y == ly){
					Sprite sprite = mapSprites [target_data.imgNo];
					GameObject child_mapsprite = check_obj.transform.FindChild ("MapSprite").gameObject;
					SpriteRenderer mapSprite = child_mapsprite.GetComponent<SpriteRenderer> ();
					if(target_data.layerEventNo == 1){
						mapSprite.sortingLayerName = "mapheroback";
					}else{
						mapSprite.sortingLayerName = "mapmain";
					}
					// The old height must be read before the sprite is replaced, because
					// afterwards the bounds reflect the new sprite.
					float spriteHeight = mapSprite.bounds.size.y;
					mapSprite.sprite = sprite;
					Vector2 pos = check_obj.transform.position;
					pos.y = pos.y + (mapSprite.bounds.size.y - spriteHeight)/2;
					check_obj.transform.position = pos;
					Animator anime = child_mapsprite.GetComponent<Animator> ();
					// Clip names are 'mapAnime' plus animeImgNo; mapAnime0 resets a tile that no
					// longer animates, so a reused object does not keep the previous tile's
					// animation.
					if (target_data.animeFlag) {
						string animeName = "mapAnime" + target_data.animeImgNo;
						anime.Play (animeName);
					} else {
						//アニメの初期化
						anime.Play ("mapAnime0");
					}
					return check_obj;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Applies event_data to the map and then continues. It first applies the after-change for the
	/// checked tile, then the change list for other tiles, and finally calls startAction if the
	/// event animates or nextCommon if it does not. Callers set event_data before calling.
	/// </summary>
	public void checkCommon(){
		//eventに変化がある場合
		if (event_data.afterFlag) {
			//上書き
			if(event_data.afterDirectFlag){
				// With afterDirectFlag, checkData is not edited but replaced by a new MapPartsData
				// holding the after-values, imgNo 0 and mapPoint (0,0). The stored map and the
				// grid keep their old look, and nextCommon and a chained onCheckBtn read the
				// detached tile.
				MapPartsData checkData1 = new MapPartsData ();
				checkData1.imgNo = 0;
				checkData1.eventNo = event_data.afterMainEventNo;
				checkData1.subEventNo = event_data.afterSubEventNo;
				checkData1.layerEventNo = event_data.afterLayerNo;
				checkData1.mapPoint = new Vector2 (0,0);
				checkData = checkData1;
				directCheckData = checkData1;
			}else{
				// Otherwise checkData, an element of mapDataList, is edited in place, so the
				// change persists for the stage and area switches redraw it. Animation data is
				// reloaded for the new subEventNo, and with no event data animeFlag stays false.
				checkData.eventNo = event_data.afterMainEventNo;
				checkData.subEventNo = event_data.afterSubEventNo;
				checkData.imgNo = event_data.afterImgNo;
				checkData.layerEventNo = event_data.afterLayerNo;
				checkData.animeFlag = false;
				MainEventData checkEventData = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				if (checkEventData != null) {
					checkData.animeFlag = checkEventData.animeFlag;
					checkData.animeImgNo = checkEventData.animeImgNo;
				}
				changeMapChip (checkData);
			}
		}
		//changeの場合
		if (event_data.changeFlag) {
			//変化を検出
			foreach (string event_no_str in event_data.changeEventArray) {
				// int.Parse throws on any entry that is not an integer. Entries are processed in
				// array order and rewrite the stored data, so a later entry also matches tiles
				// that an earlier entry just rewrote.
				int event_no = int.Parse (event_no_str);
				MainEventData changeEventData = mainEventDataManager.getDataId (nowMapNo, event_no);
				// Scans every area, not only the shown one: tiles whose subEventNo equals the
				// listed event's event_no take its change values. For tiles outside the shown
				// area, changeMapChip finds no grid object and returns null, and the new data is
				// drawn when that area is loaded.
				foreach (List<MapPartsData> list1_s in mapDataList) {
					foreach (MapPartsData mapPartsData in list1_s) {

						//変化
						if (mapPartsData.subEventNo == changeEventData.event_no) {
							mapPartsData.eventNo = changeEventData.changeMainEventNo;
							mapPartsData.subEventNo = changeEventData.changeSubEventNo;
							mapPartsData.imgNo = changeEventData.changeImgNo;
							mapPartsData.layerEventNo = changeEventData.changeLayerNo;
							mapPartsData.animeFlag = false;
							MainEventData checkEventData = mainEventDataManager.getDataId (nowMapNo, mapPartsData.subEventNo);
							if (checkEventData != null) {
								mapPartsData.animeFlag = checkEventData.animeFlag;
								mapPartsData.animeImgNo = checkEventData.animeImgNo;
							}
							GameObject result = changeMapChip (mapPartsData);
							if (changeEventData.changeActionFlag) {
								startChangeAction (changeEventData, result);
							}
						}
					}
				}
			}
		}
		//マップチップ変更、アクション起動完了
		if (event_data.actionEventFlag) {
			//何かのアクション起動
			startAction ();
		} else {
			// Without an animation the event finishes here; with one, continuing is left to
			// endActionNormal or endActionOther1 after startAction.
			nextCommon ();
		}
	}

	public void stage2TutoDisp(){
		// Replays tutoaction1 on tutoView without activating the view; initStartStage activates it
		// only for stages 1 and 2.
		Animator anime = tutoView.GetComponent<Animator> ();
		anime.Play ("tutoaction1");
	}

	//アクションチェック完了後
	public void onCheckBtn(){
		// Handles a tap on checkBtn, or an automatic check from Update or nextCommon. The button
		// is hidden first, nothing else happens once time is 0.0, and otherwise the branch is
		// chosen by checkData.eventNo. Each branch loads event_data for (nowMapNo,
		// checkData.subEventNo) before acting. Most branches then play onSe and call checkCommon,
		// while message, hint and first-person events load another scene additively instead.
		checkBtn.SetActive (false);
		//0なら進行しない
		if (second == 0 && limitConma == 0) {

		} else {
			//3-8 家の説明
			if (nowMapNo == 2 && checkData.eventNo == DefinesCommon.MAIN_EVENT_ITEMGET) {
				Animator anime = tutoView.GetComponent<Animator> ();
				anime.Play ("tutoaction3");
			}
			if (checkData.eventNo == DefinesCommon.MAIN_EVENT_ITEMUSE) {
				//アイテム持っている必要がある場合
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				// id2_no selects the ownership test: 0 or 2 use itemOwnJudge, and 1 uses
				// itemOwnNoEquipJudge. When the test fails nothing happens and the button stays
				// hidden.
				ItemNewData itemData = itemDataManager.getDataId (nowMapNo, event_data.id_no);
				if ((event_data.id2_no == 0 || event_data.id2_no == 2) && itemBar.itemOwnJudge (itemData)) {
					//進める
					myAudioPlayManager.playSe (event_data.onSe);
					checkCommon ();
				} else if (event_data.id2_no == 1 && itemBar.itemOwnNoEquipJudge (itemData)) {
					//進める
					myAudioPlayManager.playSe (event_data.onSe);
					checkCommon ();
				}
			} else if (checkData.eventNo == DefinesCommon.MAIN_EVENT_MES_ITEMUSE) {
				//条件付きアイテムイベント
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				ItemNewData itemData = itemDataManager.getDataId (nowMapNo, event_data.id_no);
				if (itemBar.itemOwnJudge (itemData)) {
					//進める
					myAudioPlayManager.playSe (event_data.onSe);
					checkCommon ();
				} else {
					//進めない
					myAudioPlayManager.playSe (event_data.noSe);
					// On failure the message scene is shown and checkCommon is skipped, so the
					// tile keeps its event and can be checked again.
					commandKeyView.GetComponent<BoxCollider2D> ().enabled = false;
					UnityEngine.Application.LoadLevelAdditive("MessageScene");
				}
			} else if (checkData.eventNo == DefinesCommon.MAIN_EVENT_OTHEREVENT_ITEMUSE) {
				//条件付きアイテムイベント（分岐）
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				ItemNewData itemData = itemDataManager.getDataId (nowMapNo, event_data.id_no);
				if (itemBar.itemOwnJudge (itemData)) {
					//進める
					myAudioPlayManager.playSe (event_data.onSe);
					checkCommon ();
				} else {
					//進めない
					myAudioPlayManager.playSe (event_data.noSe);
					// On failure id2_no is used as the number of a fallback event, which is
					// applied instead, so both outcomes go through checkCommon.
					event_data = mainEventDataManager.getDataId (nowMapNo, event_data.id2_no);
					checkCommon ();
				}
			} else if (checkData.eventNo == DefinesCommon.MAIN_EVENT_ACTION_ITEMUSE) {
				//アイテム使う場所に行く
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				// Unlike MAIN_EVENT_ITEMUSE, checkMapPoint showed the button for this tile whether
				// or not the item is held; without the item only noSe plays and startItemUseAction
				// is called.
				ItemNewData itemData = itemDataManager.getDataId (nowMapNo, event_data.id_no);
				//進める
				if (itemBar.itemOwnJudge (itemData)) {
					myAudioPlayManager.playSe (event_data.onSe);
					checkCommon ();
				} else {
					//進めない
					myAudioPlayManager.playSe (event_data.noSe);
					//アイテムを使う
					startItemUseAction ();
				}
			} else if (checkData.eventNo == DefinesCommon.MAIN_EVENT_ITEMGET) {
				//アイテムの入手
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				// onSe 1 is played as menu sound 3 instead of through playSe.
				if (event_data.onSe == 1) {
					myAudioPlayManager.playMenuSe (3);
				} else {
					myAudioPlayManager.playSe (event_data.onSe);
				}
				ItemNewData getItemData = itemDataManager.getDataId (nowMapNo, event_data.id_no);
				itemBar.itemGet (getItemData);
				checkCommon ();
			} else if (checkData.eventNo == DefinesCommon.MAIN_EVENT_MESSAGE) {
				//メッセージ表示イベント
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				myAudioPlayManager.playSe (event_data.onSe);
				// This branch does not call checkCommon, so the message tile's event stays as it
				// is.
				commandKeyView.GetComponent<BoxCollider2D> ().enabled = false;
				UnityEngine.Application.LoadLevelAdditive("MessageScene");
			} else if (checkData.eventNo == DefinesCommon.MAIN_EVENT_NON || checkData.eventNo == DefinesCommon.MAIN_EVENT_NORMAL) {
				//アクション変更
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				myAudioPlayManager.playSe (event_data.onSe);
				checkCommon ();
			} else if (checkData.eventNo == DefinesCommon.MAIN_EVENT_SECRET) {
				//暗号メモ
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				if (event_data.onSe == 1) {
					myAudioPlayManager.playMenuSe (3);
				}
				// Unlike the message and hint branches, checkCommon runs right after the secret
				// memo scene is requested.
				UnityEngine.Application.LoadLevelAdditive("SecretMemoScene");
				checkCommon ();
			} else if (checkData.eventNo == DefinesCommon.MAIN_EVENT_SC_HINT) {
				//ヒントメモ
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				myAudioPlayManager.playSe (event_data.onSe);
				UnityEngine.Application.LoadLevelAdditive("HintScene");
			}else if(checkData.eventNo == DefinesCommon.MAIN_EVENT_FIRSTPERSON){
				//ラストシーンへ移動
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				// Only stages 2, 3 and 4 with id_no 1 open FirstPersonScene1; other first-person
				// events load their data and stop.
				if (nowMapNo == 2 && event_data.id_no == 1
					|| nowMapNo == 3 && event_data.id_no == 1
					|| nowMapNo == 4 && event_data.id_no == 1
				) {
					commandKeyView.GetComponent<BoxCollider2D> ().enabled = false;
					UnityEngine.Application.LoadLevelAdditive ("FirstPersonScene1");
				}
			}else if(checkData.eventNo == DefinesCommon.MAIN_EVENT_COUNT){
				//ボタンゲーム
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				myAudioPlayManager.playSe (event_data.onSe);

				// Appends the pressed button's id_no; with single-digit ids each press adds one
				// character.
				countEventStr += event_data.id_no.ToString ();
			
				//20 22 24 25はボタンチェックゲーム
				if (nowMapNo == 20) {
					// Each press is applied first through checkCommon. The string is then cut to
					// its last 5 characters and compared with the stage's fixed sequence; on a
					// match event 200 is applied as a second event.
					checkCommon ();
					// Only one character is removed per press, so the window stays at the target
					// length only while each id_no is a single digit.
					if (countEventStr.Length > 5) {
						countEventStr = countEventStr.Remove (0, 1);
					}
					if (countEventStr == "12211") {
						checkBtn.SetActive (false);
						//ボタンチェックを発動する
						event_data = mainEventDataManager.getDataId (nowMapNo, 200);
						myAudioPlayManager.playSe (6);
						checkCommon ();
					}
				} else if (nowMapNo == 22) {
					checkCommon ();
					if (countEventStr.Length > 20) {
						countEventStr = countEventStr.Remove (0, 1);
					}
					if (countEventStr == "11111111111111111111") {
						checkBtn.SetActive (false);
						//ボタンチェックを発動する
						event_data = mainEventDataManager.getDataId (nowMapNo, 200);
						myAudioPlayManager.playSe (6);
						checkCommon ();
					}
				} else if (nowMapNo == 24) {
					checkCommon ();
					// Example with window 4: presses with ids 3, 1, 2, 3, 4 build '31234', which
					// is trimmed to '1234' and matches.
					if (countEventStr.Length > 4) {
						countEventStr = countEventStr.Remove (0, 1);
					}
					if (countEventStr == "1234") {
						checkBtn.SetActive (false);
						//ボタンチェックを発動する
						event_data = mainEventDataManager.getDataId (nowMapNo, 200);
						myAudioPlayManager.playSe (6);
						checkCommon ();
					}
				} else if (nowMapNo == 25) {
					checkCommon ();
					if (countEventStr.Length > 9) {
						countEventStr = countEventStr.Remove (0, 1);
					}
					if (countEventStr == "111222333") {
						checkBtn.SetActive (false);
						//ボタンチェックを発動する
						event_data = mainEventDataManager.getDataId (nowMapNo, 200);
						myAudioPlayManager.playSe (29);
						checkCommon ();
					}
				}else if(nowMapNo == 8){
				
				}
			}else if(checkData.eventNo == DefinesCommon.MAIN_EVENT_SWITCH){
				//順番ボタンイベント
				event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
				myAudioPlayManager.playSe (event_data.onSe);
				// The switch's own event is applied first, so the scan below sees any tile data it
				// rewrote.
				checkCommon ();

				// Maps id2_no to id_no for every MAIN_EVENT_SWITCH tile in all areas; a duplicate
				// id2_no makes Add throw ArgumentException.
				Dictionary<string,string> btnClickDic = new Dictionary<string, string> ();
				//今まで押したものを監視
				foreach (List<MapPartsData> list1_s in mapDataList) {
					foreach (MapPartsData mapPartsData in list1_s) {
						//15のタイプのみ
						if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_SWITCH) {
							MainEventData eventData = mainEventDataManager.getDataId (nowMapNo, mapPartsData.subEventNo);

							btnClickDic.Add (eventData.id2_no.ToString (), eventData.id_no.ToString ());
						}
					}
				}
				string btnClickStr = string.Empty;
				// Concatenates the id_no values in id2_no order 1, 2, ... Count; the keys must run
				// from 1 without gaps, or the indexer throws KeyNotFoundException. Example: four
				// switches with id2_no 1 to 4 whose events have id_no 2, 1, 1, 2 give '2112', the
				// string stage 17 compares against.
				for (int i = 0; i < btnClickDic.Count; i++) {
					string line = btnClickDic [(i + 1).ToString ()];
					btnClickStr += line;
				}
				//14　15ゲーム
				if (nowMapNo == 14) {
					// On stages 14 and 17, a match applies event 400 and any other state applies
					// event 401, so every press ends in one of the two.
					if (btnClickStr == "21221") {
						myAudioPlayManager.playSe (6);
						//ボタンチェックを発動する
						event_data = mainEventDataManager.getDataId (nowMapNo, 400);
						checkCommon ();
					} else {
						event_data = mainEventDataManager.getDataId (nowMapNo, 401);
						checkCommon ();
					}
				} else if (nowMapNo == 17) {
					if (btnClickStr == "2112") {
						myAudioPlayManager.playSe (6);
						//ボタンチェックを発動する
						event_data = mainEventDataManager.getDataId (nowMapNo, 400);
						checkCommon ();
					}else{
						event_data = mainEventDataManager.getDataId (nowMapNo, 401);
						checkCommon ();
					}
				}
			}else if(checkData.eventNo == DefinesCommon.MAIN_EVENT_EX){
				// Special cases keyed by stage and sub-event. The three door cases apply the
				// event, then force gameStatus to 1 and play a clip on otherCaseView's 'other'
				// object raised to sortingOrder 30, above its initial 20. The forced status
				// overrides whatever checkCommon left.
				if (nowMapNo == 6 && checkData.subEventNo == 7) {
					//6-7 ドア開く
					myAudioPlayManager.playSe (6);
					myAudioPlayManager.playSe (26);
					event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
					checkCommon ();
					gameStatus = 1;
					GameObject gameObj = otherCaseView.transform.FindChild ("other").gameObject;
					SpriteRenderer render = gameObj.GetComponent<SpriteRenderer> ();
					render.sortingOrder = 30;
					Animator anime = gameObj.GetComponent<Animator> ();
					anime.Play ("otherAction6_2");

					//キャラの方向制御
					HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
					heroScript.startNewEventAnime (nowMapNo, event_data.event_no);
					
				} else if (nowMapNo == 10 && checkData.subEventNo == 9) {
					//10-9 鍵ドア開く
					myAudioPlayManager.playSe (6);
					myAudioPlayManager.playSe (28);
					event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
					checkCommon ();
					gameStatus = 1;
					GameObject gameObj = otherCaseView.transform.FindChild ("other").gameObject;
					SpriteRenderer render = gameObj.GetComponent<SpriteRenderer> ();
					render.sortingOrder = 30;
					Animator anime = gameObj.GetComponent<Animator> ();
					anime.Play ("otherAction10_2");

					//キャラの方向制御
					HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
					heroScript.startNewEventAnime (nowMapNo, event_data.event_no);
				} else 	if (nowMapNo == 23 && checkData.subEventNo == 8) {
					//23-8 扉開かない
					myAudioPlayManager.playSe (6);
					myAudioPlayManager.playSe (26);
					event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);
					checkCommon ();
					gameStatus = 1;
					GameObject gameObj = otherCaseView.transform.FindChild ("other").gameObject;
					SpriteRenderer render = gameObj.GetComponent<SpriteRenderer> ();
					render.sortingOrder = 30;
					Animator anime = gameObj.GetComponent<Animator> ();
					anime.Play ("otherAction23_2");

					//キャラの方向制御
					HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
					heroScript.startNewEventAnime (nowMapNo, event_data.event_no);
				}else if(nowMapNo == 25 && checkData.subEventNo == 6){
					//25-6 ステージクリア
					toClear ();
				}else if(nowMapNo == 26 && checkData.subEventNo == 5){
					//26-5 ステージクリア
					HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
					heroScript.changeCharaDir(10);
					toClear ();
				}
			}
		}
		// Only directCheckData is cleared; checkData still points at the detached tile if one was
		// made.
		if (directCheckData != null) {
			directCheckData = null;
		}
	}

	/// <summary>
	/// Starts a one-tile slide in dir; Update moves the sprite and updates heroHoseiPoint on
	/// arrival. Only an upward move re-sorts the hero now, giving it the destination tile's order +
	/// 1: at (4,5) moving up it drops from 56 (54 + 2 from heroLayerSetting) to 45 (44 + 1). Other
	/// directions keep the order until heroLayerSetting runs on arrival.
	/// </summary>
	void mapChangeImg(int dir){
		//バグが出ていたので、下に表示されているイベント画像だけを出す。
		if (dir == DefinesCommon.STAT_MOVE_UP) {
			HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
			// y-1 is at least 0 here because checkMapPoint rejects targets outside the grid before
			// calling.
			List<GameObject> list1_s = mapSpriteList[(int)heroScript.heroHoseiPoint.y-1];
			GameObject target_obj = list1_s [(int)heroScript.heroHoseiPoint.x];
			SpriteRenderer heroRenderer = heroSpriteChild.GetComponent<SpriteRenderer> ();
			GameObject mapSpriteObj = target_obj.transform.FindChild ("MapSprite").gameObject;
			SpriteRenderer mapSpriteRenderer = mapSpriteObj.GetComponent<SpriteRenderer> ();
			heroRenderer.sortingOrder = mapSpriteRenderer.sortingOrder+1;
		} else if (dir == DefinesCommon.STAT_MOVE_DOWN) {
		} else if (dir == DefinesCommon.STAT_MOVE_LEFT) {
		} else if (dir == DefinesCommon.STAT_MOVE_RIGHT) {
		}
		moveStat = dir;
		moveCnt = 32f;
		moveFlag = true;
	}

	//2016/05/16　マップの操作速度バグつないじょう
	bool checkMapPoint(int dir){
		// Decides what happens when the hero tries to step in dir, and returns true only when
		// mapChangeImg has started a slide. This local moveFlag shadows the field of the same
		// name, which only mapChangeImg sets. Most refusals clear keyFlag so Update tries again on
		// the next frame while input is held. An event tile refuses the step but shows checkBtn
		// and stores the tile in checkData.
		bool moveFlag = false;

		Vector2 checkPoint = new Vector2(0,0);
		HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
		if (dir == DefinesCommon.STAT_MOVE_UP) {
			checkPoint = new Vector2( heroScript.heroHoseiPoint.x,heroScript.heroHoseiPoint.y - 1);
		} else if (dir == DefinesCommon.STAT_MOVE_DOWN) {
			checkPoint = new Vector2( heroScript.heroHoseiPoint.x,heroScript.heroHoseiPoint.y + 1);
		} else if (dir == DefinesCommon.STAT_MOVE_LEFT) {
			checkPoint = new Vector2( heroScript.heroHoseiPoint.x - 1,heroScript.heroHoseiPoint.y);
		} else if (dir == DefinesCommon.STAT_MOVE_RIGHT) {
			checkPoint = new Vector2( heroScript.heroHoseiPoint.x + 1,heroScript.heroHoseiPoint.y);
		}
		checkStat = dir;

		// Target tile in area-local coordinates: a hero at (0,3) moving left gives (-1,3), which
		// the bounds test below refuses.
		int x = (int)checkPoint.x;
		int y = (int)checkPoint.y;

		//外に出ていたらチェックしない
		if (x < 0 || y < 0 || x >= mapchip_x || y >= mapchip_y) {
			keyFlag = false;
			return moveFlag;
		}
		//0なら進行しない
		if (second == 0 && limitConma == 0) {
			keyFlag = false;
			return moveFlag;
		}

		//2016/05/16　マップの操作速度バグつないじょう
		List<MapPartsData> list_1s = mapDataList [y + mapchip_y * nowAreaNo];
		MapPartsData mapPartsData = list_1s [x];

		MainEventData mData = mainEventDataManager.getDataId (nowMapNo,mapPartsData.subEventNo);
		// check_dir limits the approach direction that can interact: STAT_CHECK_ALL allows all
		// four, LR and UD allow one axis, and otherwise check_dir must equal dir. A tile with no
		// event data has no such limit.
		if (mData != null) {
			if (mData.check_dir == DefinesCommon.STAT_CHECK_ALL ||
			mData.check_dir == dir ||
			(mData.check_dir == DefinesCommon.STAT_CHECK_LR && (dir == DefinesCommon.STAT_MOVE_LEFT || dir == DefinesCommon.STAT_MOVE_RIGHT)) ||
			(mData.check_dir == DefinesCommon.STAT_CHECK_UD && (dir == DefinesCommon.STAT_MOVE_UP || dir == DefinesCommon.STAT_MOVE_DOWN))
			) {} else {
				keyFlag = false;
				return moveFlag;
			}
		}

		checkBtn.SetActive (false);
		moveAfterCheckFlag = false;
		//イベントチェック
		if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_NON) {
			//移動先に画像を置く、ボタンを表示
			mapChangeImg(dir);
			// A plain tile with event data is walked onto and then checked on arrival, because
			// Update calls onCheckBtn when moveAfterCheckFlag is set.
			if (mData != null) {
				checkData = mapPartsData;
				moveAfterCheckFlag = true;
			}
			moveFlag = true;
		} else if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_STARTPOINT) {
			//移動先に画像を置く
			mapChangeImg(dir);
			moveFlag = true;
		} else if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_WALL) {
			//壁
			keyFlag = false;
		} else if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_CLEARPOINT) {
			//クリア
			if (nowMapNo < 25) {
				//ステージ移動分岐
				if (nowMapNo == 7) {
					Animator cameraAnime = Camera.main.GetComponent<Animator> ();
					cameraAnime.Play ("camera_clear3");
					heroScript.heroHoseiPoint = new Vector2 (heroScript.heroHoseiPoint.x - 1, heroScript.heroHoseiPoint.y);
					heroLayerSetting ();
					heroScript.changeCharaDir (DefinesCommon.STAT_MOVE_CLEAR2);
				} else if (nowMapNo == 18) {
					Animator cameraAnime = Camera.main.GetComponent<Animator> ();
					cameraAnime.Play ("camera_clear2");
					heroScript.heroHoseiPoint = new Vector2 (heroScript.heroHoseiPoint.x + 1, heroScript.heroHoseiPoint.y);
					heroLayerSetting ();
					heroScript.changeCharaDir (DefinesCommon.STAT_MOVE_CLEAR3);
				} else {
					Animator cameraAnime = Camera.main.GetComponent<Animator> ();
					cameraAnime.Play ("camera_clear1");
					heroScript.heroHoseiPoint = new Vector2 (heroScript.heroHoseiPoint.x, heroScript.heroHoseiPoint.y-1);
					heroLayerSetting ();
					heroScript.changeCharaDir (DefinesCommon.STAT_MOVE_CLEAR1);
				}
			} else if (nowMapNo == 25) {
				//ステージクリアへ移動
			}
			// Every clear tile ends in toClear whatever the stage. Below stage 25, the branches
			// above first shift heroHoseiPoint one tile (left on 7, right on 18, up otherwise)
			// without moving the sprite, so heroLayerSetting sorts the hero against that tile.
			toClear ();
		} else if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_NORMAL || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_ITEMGET || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_MESSAGE 
			|| mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_SECRET || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_MES_ITEMUSE || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_SC_HINT
			|| mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_COUNT || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_ACTION_ITEMUSE || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_SWITCH
			|| mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_FIRSTPERSON || mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_OTHEREVENT_ITEMUSE) {
			keyFlag = false;
			checkBtn.SetActive (true);
			checkData = mapPartsData;
		} else if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_ITEMUSE) {
			// mData is read without a null test here, so an item-use tile requires event data for
			// its subEventNo.
			ItemNewData itemData = itemDataManager.getDataId (nowMapNo, mData.id_no);
			// id2_no 0 and 2 require the item through itemOwnCheck, and 1 uses
			// itemOwnNoEquipCheck. If id2_no is 2 and the test fails, the tile is walkable and no
			// button appears; other failures block.
			if ((mData.id2_no == 0 || mData.id2_no == 2) && itemBar.itemOwnCheck (itemData)) {
				keyFlag = false;
				checkBtn.SetActive (true);
				checkData = mapPartsData;
			} else if (mData.id2_no == 1 && itemBar.itemOwnNoEquipCheck(itemData)) {
				keyFlag = false;
				checkBtn.SetActive (true);
				checkData = mapPartsData;
			} else if (mData.id2_no == 2) {
				//子供で、取っていない場合は通る＆ボタンは出さない
				mapChangeImg(dir);
				moveFlag = true;
			} else {
				keyFlag = false;
			}
		} else if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_MOVEAREA) {
			//マップ移動
			//ボタンは表示しない
			checkData = mapPartsData;
			// An area change returns false, so Update only turns the hero; moveNormalMap has
			// already placed it on the linked tile in the new area and redrawn the grid.
			moveNormalMap ();
			keyFlag = false;
		} else if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_EX) {
			
		}
		return moveFlag;
	}

	/// <summary>
	/// Fires once on stage 15, from Update. It applies event 200 through checkCommon and plays
	/// otherAction15_2 on the 'other' object at sortingOrder 30. Unlike the door cases in
	/// onCheckBtn, it does not set gameStatus itself.
	/// </summary>
	void timeEvent(){
		//15ステージ15秒経過後に起こるイベント
		myAudioPlayManager.playSe (6);
		myAudioPlayManager.playSe (26);
		event_data = mainEventDataManager.getDataId (nowMapNo, 200);
		checkCommon ();
		GameObject gameObj = otherCaseView.transform.FindChild ("other").gameObject;
		SpriteRenderer render = gameObj.GetComponent<SpriteRenderer> ();
		render.sortingOrder = 30;
		Animator anime = gameObj.GetComponent<Animator> ();
		anime.Play ("otherAction15_2");
	}

	void Update () {
		// Per-frame loop in three steps: advance any slide, run the timer while gameStatus is 0,
		// then read input unless eventMoveFlag is set. A frame that finishes a slide onto a
		// pending event returns before the timer and input steps.
		HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
		if (moveFlag) {
			// 2 units per frame against moveCnt 32 gives 16 frames per tile, and the camera owner
			// follows the hero at z = -10.
			float MOVE = 2;
			moveCnt-=MOVE;
			if (moveStat == DefinesCommon.STAT_MOVE_UP) {
				heroSprite.transform.position = new Vector2 (heroSprite.transform.position.x,heroSprite.transform.position.y + MOVE);
			} else if (moveStat == DefinesCommon.STAT_MOVE_DOWN) {
				heroSprite.transform.position = new Vector2 (heroSprite.transform.position.x,heroSprite.transform.position.y - MOVE);
			} else if (moveStat == DefinesCommon.STAT_MOVE_LEFT) {
				heroSprite.transform.position = new Vector2 (heroSprite.transform.position.x - MOVE,heroSprite.transform.position.y);
			} else if (moveStat == DefinesCommon.STAT_MOVE_RIGHT) {
				heroSprite.transform.position = new Vector2 (heroSprite.transform.position.x + MOVE,heroSprite.transform.position.y);
			}
			mainCameraOwner.transform.position = new Vector3 (heroSprite.transform.position.x, heroSprite.transform.position.y, -10);
			// The logical tile changes only on arrival, so during the slide heroHoseiPoint still
			// names the starting tile.
			if (moveCnt <= 0) {
				if (moveStat == DefinesCommon.STAT_MOVE_UP) {
					heroScript.heroHoseiPoint = new Vector2 (heroScript.heroHoseiPoint.x, heroScript.heroHoseiPoint.y-1);
				} else if (moveStat == DefinesCommon.STAT_MOVE_DOWN) {
					heroScript.heroHoseiPoint = new Vector2 (heroScript.heroHoseiPoint.x, heroScript.heroHoseiPoint.y+1);
				} else if (moveStat == DefinesCommon.STAT_MOVE_LEFT) {
					heroScript.heroHoseiPoint = new Vector2 (heroScript.heroHoseiPoint.x -1, heroScript.heroHoseiPoint.y);
				} else if (moveStat == DefinesCommon.STAT_MOVE_RIGHT) {
					heroScript.heroHoseiPoint = new Vector2 (heroScript.heroHoseiPoint.x + 1, heroScript.heroHoseiPoint.y);
				}
				heroLayerSetting ();
				moveFlag = false;
				keyFlag = false;
				//1つ先がイベントだった場合の処理
				if (moveAfterCheckFlag) {
					// A pending event is checked at once on arrival, before the timer runs this
					// frame.
					onCheckBtn ();
					heroScript.endAnime ();
					return;
				}
			}
		} else if(gameStatus == 0){
			// While idle and in play, endAnime is called every frame.
			heroScript.endAnime ();
		}

		//pauseなら以降処理しない
		if(gameStatus != 0){
			return;
		}

		//カウント管理
		conma++;
		// At the 60 frames per second set in Awake, 6 frames are 0.1 s. Example: starting at 80.0,
		// frame 6 makes limitConma -1, which wraps to 9 with second 79, showing 79.9; setTimeImg
		// redraws on both steps.
		if (conma % 6 == 0) {
			conma = 0;
			limitConma--;
			setTimeImg ();
		}
		if (limitConma < 0) {
			limitConma = 9;
			second--;
			setTimeImg ();
		}
		// Time is up when the display reaches 0.0. gameStatus 1 stops this block from running
		// again, and checkMapPoint, onCheckBtn and endActionNormal also refuse to proceed at 0.0.
		if (second == 0 && limitConma == 0) {
			//動きを止める
			Animator cameraAnime = Camera.main.GetComponent<Animator> ();
			cameraAnime.Play ("camera_over1");
			commandKeyView.GetComponent<BoxCollider2D> ().enabled = false;
			UnityEngine.Application.LoadLevelAdditive("GameOverScene");
			gameStatus = 1;
			heroScript.changeCharaDir (DefinesCommon.STAT_MOVE_OVER);
		}
		// conma is 0 here only on the frame limitConma changed, so this fires once, on the frame
		// the display turns 90.0.
		if (nowMapNo == 15 && second == 90 && limitConma == 0 && conma == 0) {
			//15の場合は、15秒で特殊イベント発動
			timeEvent ();
		}
		if (eventMoveFlag) {
			return;
		}

		// xall is the horizontal size of the input and yall the vertical size; the larger one
		// picks the axis. Equal sizes, including no input, do nothing.
		float xall = Math.Abs (key_input_point.x);
		float yall = Math.Abs (key_input_point.y);
		// Only one direction is tried per latch: a true result from checkMapPoint starts the walk
		// animation, and otherwise the hero just turns to face dir.
		if (xall - yall != 0 && keyFlag == false) {
			keyFlag = true;
			if (xall > yall) {
				if (key_input_point.x > 0) {
					if (checkMapPoint (DefinesCommon.STAT_MOVE_RIGHT)) {
						heroScript.startAnime (DefinesCommon.STAT_MOVE_RIGHT);
					} else {
						heroScript.changeCharaDir (DefinesCommon.STAT_MOVE_RIGHT);
					}
				} else {
					if (checkMapPoint (DefinesCommon.STAT_MOVE_LEFT)) {
						heroScript.startAnime (DefinesCommon.STAT_MOVE_LEFT);
					} else {
						heroScript.changeCharaDir (DefinesCommon.STAT_MOVE_LEFT);
					}
				}
			} else {
				if (key_input_point.y > 0) {
					if (checkMapPoint (DefinesCommon.STAT_MOVE_UP)) {
						heroScript.startAnime (DefinesCommon.STAT_MOVE_UP);
					} else {
						heroScript.changeCharaDir (DefinesCommon.STAT_MOVE_UP);
					}
				} else {
					if (checkMapPoint (DefinesCommon.STAT_MOVE_DOWN)) {
						heroScript.startAnime (DefinesCommon.STAT_MOVE_DOWN);
					} else {
						heroScript.changeCharaDir (DefinesCommon.STAT_MOVE_DOWN);
					}
				}
			}
		}
	}

	public void changeCommandKey(Vector2 j_point){
		// Input arriving while not in play is discarded rather than stored, so input held through
		// an event does not move the hero when play resumes until a new value arrives.
		if (gameStatus != 0) {
			key_input_point = new Vector2 (0, 0);
			return;
		}
		key_input_point = j_point;
	}

	public void endCommandKey(){
		key_input_point = new Vector2 (0, 0);
	}

	public void heroLayerSetting(){
		// Sorts the hero 2 above the grid object under heroHoseiPoint. Grid orders are y * 10 + x
		// from Awake, so at (3,2) the hero gets 23 + 2 = 25; heroHoseiPoint must lie inside the 10
		// by 11 grid.
		HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
		List<GameObject> list1_s = mapSpriteList[(int)heroScript.heroHoseiPoint.y];
		GameObject target_obj = list1_s [(int)heroScript.heroHoseiPoint.x];
		SpriteRenderer heroRenderer = heroSpriteChild.GetComponent<SpriteRenderer> ();
		GameObject mapSpriteObj = target_obj.transform.FindChild ("MapSprite").gameObject;
		SpriteRenderer mapSpriteRenderer = mapSpriteObj.GetComponent<SpriteRenderer> ();
		heroRenderer.sortingOrder = mapSpriteRenderer.sortingOrder + 2;
	}

	//背景画像再読み込み
	void changeFloorImg(){
		// Picks the floor image by stage (back2 for 3, 4, 9, 10, 15, 16, 21 and 22, back3 for 26,
		// back1 otherwise) and loads it from Resources on every redraw.
		Sprite sprite = null;
		if (nowMapNo == 3
			|| nowMapNo == 4
			|| nowMapNo == 9
			|| nowMapNo == 10
			|| nowMapNo == 15
			|| nowMapNo == 16
			|| nowMapNo == 21
			|| nowMapNo == 22) {
			sprite = Resources.Load<Sprite> ("Sprite/MapBaseParts/back2");
		} else if (nowMapNo == 26) {
			sprite = Resources.Load<Sprite> ("Sprite/MapBaseParts/back3");
		} else {
			sprite = Resources.Load<Sprite> ("Sprite/MapBaseParts/back1");
		}
		SpriteRenderer floorRenderer = backFloorImgView.GetComponent<SpriteRenderer> ();
		floorRenderer.sprite = sprite;
	}

	//マップイメージを配置
	void createMapCommon(){
		// Draws the shown area onto the reused grid. Each object gets its tile's image, sorting
		// layer, position, mapPoint and animation, so it carries the global mapPoint of the tile
		// it shows. Sprites are bottom-aligned to the tile: a 64-unit sprite in row 2 is placed at
		// y = -64 + (64-32)/2 = -48.
		for (int y = 0; y < mapchip_y; y++) {
			List<GameObject> list1_s = mapSpriteList[y];
			List<MapPartsData> list2_s = mapDataList [y + mapchip_y * nowAreaNo];

			for (int x = 0; x < mapchip_x; x++) {
				GameObject mapObj = list1_s [x];
				MapPartsData mData = list2_s [x];
				Sprite sprite = mapSprites [mData.imgNo];
				GameObject child_mapsprite = mapObj.transform.FindChild ("MapSprite").gameObject;
				SpriteRenderer mapSprite = child_mapsprite.GetComponent<SpriteRenderer> ();
				if(mData.layerEventNo == 1){
					mapSprite.sortingLayerName = "mapheroback";
				}else{
					mapSprite.sortingLayerName = "mapmain";
				}
				mapSprite.sprite = sprite;
				Vector2 pos = mapObj.transform.position;
				pos.x = x * 32;
				pos.y = -y * 32+ (mapSprite.bounds.size.y-32) / 2;
				mapObj.transform.position = pos;
				mapObj.SetActive (true);

				Animator anime = child_mapsprite.GetComponent<Animator> ();
				MapSpriteCommon mapSpriteScript = mapObj.GetComponent<MapSpriteCommon>();
				// getMapChip and changeMapChip match on this mapPoint, so it must be refreshed
				// whenever the area changes.
				mapSpriteScript.mapPoint = mData.mapPoint;
				if (mData.animeFlag) {
					string animeName = "mapAnime" + mData.animeImgNo;
					anime.Play (animeName);
				} else {
					//アニメの初期化
					anime.Play ("mapAnime0");
				}
			}
		}
		//カメラステータスを整える
		mainCameraOwner.transform.position = new Vector3 (heroSprite.transform.position.x, heroSprite.transform.position.y, -10);
		// Recentres the camera owner on the hero and plays camera_stop, replacing any clip left
		// over from a clear or game over.
		Animator cameraAnime = Camera.main.GetComponent<Animator> ();
		cameraAnime.Play ("camera_stop");

		//背景画像の初期化
		changeFloorImg();
	}

	void moveNormalMap(){
		// Moves the hero through an area link. The move_map_list row whose first value equals
		// checkData.subEventNo gives the destination area (second value) and the target link
		// number (third). Rows are scanned to the end, so the last matching row wins; with no
		// match the area stays and moveTo stays 0.
		int subEventNo1 = checkData.subEventNo;
		int moveTo = 0;
		List<List<int>> list1_s = xmlDataManager.move_map_list;
		for (int i = 0; i < list1_s.Count; i++) {
			List<int> line = list1_s[i];
			int moveNo = line [0];
			if (moveNo == subEventNo1) {
				//areaチェンジ
				nowAreaNo = line [1];
				moveTo = line [2];
			}
		}
		for (int y = 0; y < mapchip_y; y++) {
			List<MapPartsData> list2_s = mapDataList [y + mapchip_y * nowAreaNo];
			for (int x = 0; x < mapchip_x; x++) {
				MapPartsData mData = list2_s [x];
				// The hero lands on the MOVEAREA tile of the new area whose subEventNo is moveTo.
				// Example: such a tile stored at global (3,15) in area 1 gives heroHoseiPoint
				// (3,4) and a sprite position of x = 96, y = -128 plus half the hero's extra
				// height.
				if (mData.eventNo == DefinesCommon.MAIN_EVENT_MOVEAREA && mData.subEventNo == moveTo) {
					HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
					heroScript.heroHoseiPoint = new Vector2 (mData.mapPoint.x,mData.mapPoint.y - mapchip_y * nowAreaNo);
					Vector2 pos = heroSprite.transform.position;
					SpriteRenderer heroRenderer = heroSpriteChild.GetComponent<SpriteRenderer> ();
					pos.x = heroScript.heroHoseiPoint.x * 32;
					pos.y = -heroScript.heroHoseiPoint.y * 32 + (heroRenderer.bounds.size.y - 32) / 2;
					heroSprite.transform.position = pos;
					heroLayerSetting ();
				}
			}
		}
		// The grid is redrawn only after the hero is placed; grid sortingOrders do not depend on
		// the area, so heroLayerSetting above is already valid.
		createMapCommon ();
	}

	//マップイメージをxmlファイルを読み込んで作成
	void createNormalMap(){
		// Loads the stage layout from the TextAsset at XmlFile/mapFile/map<nowMapNo> and rebuilds
		// mapDataList. The root's 'array' children are rows, each row's 'array' children are
		// cells, and each cell's first four 'string' values are imgNo, eventNo, subEventNo and
		// layerEventNo. Cells get their global (x, y) as mapPoint and their animation data from
		// the event with the same subEventNo.
		if (mapDataList != null) {
			mapDataList.Clear ();
		}

		string map_file_path = "XmlFile/mapFile/map" + nowMapNo.ToString ();
		TextAsset txtAsset = (TextAsset)Resources.Load(map_file_path);
		System.IO.StringReader reader = new System.IO.StringReader(txtAsset.text);
		XmlTextReader xmlReader = new XmlTextReader (reader);
		// A null XmlResolver stops the reader from resolving external resources named in the
		// document.
		xmlReader.XmlResolver = null;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(xmlReader);

		mapDataList = new List<List<MapPartsData>>();
		XmlElement root = xmlDoc.DocumentElement;
		XmlNodeList nodes = root.SelectNodes("array");
		int y = 0;
		foreach (XmlNode node in nodes)
		{
			XmlNodeList lineNode = node.SelectNodes("array");
			List<MapPartsData> oneLineList = new List<MapPartsData>();
			int x = 0;
			foreach(XmlNode nod2 in lineNode){
				XmlNodeList lineNode2 = nod2.SelectNodes("string");
				MapPartsData partsData = new MapPartsData ();
				partsData.initMydata ();
				// int.Parse throws FormatException on a non-numeric value, and a cell with fewer
				// than four values makes Item return null, so the read fails.
				partsData.imgNo = int.Parse (lineNode2.Item(0).InnerText);
				partsData.eventNo = int.Parse (lineNode2.Item(1).InnerText);
				partsData.subEventNo = int.Parse (lineNode2.Item(2).InnerText);
				partsData.layerEventNo = int.Parse (lineNode2.Item(3).InnerText);
				partsData.mapPoint = new Vector2 (x,y);
				MainEventData mData = mainEventDataManager.getDataId (nowMapNo, partsData.subEventNo);
				if (mData != null) {
					partsData.animeFlag = mData.animeFlag;
					partsData.animeImgNo = mData.animeImgNo;
				}
				oneLineList.Add (partsData);
				x++;
			}
			mapDataList.Add (oneLineList);
			y++;
		}

		//主人公位置の初期化
		foreach (List<MapPartsData> list1_s in mapDataList) {
			foreach (MapPartsData mapPartsData in list1_s) {
				if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_STARTPOINT) {
					HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
					heroScript.heroHoseiPoint = new Vector2 (mapPartsData.mapPoint.x,mapPartsData.mapPoint.y - mapchip_y * nowAreaNo);
					Vector2 pos = heroSprite.transform.position;
					SpriteRenderer heroRenderer = heroSpriteChild.GetComponent<SpriteRenderer> ();
					pos.x = heroScript.heroHoseiPoint.x * 32;
					pos.y = -heroScript.heroHoseiPoint.y * 32 + (heroRenderer.bounds.size.y - 32) / 2;
					heroSprite.transform.position = pos;
					heroLayerSetting ();
					MainEventData eventData = mainEventDataManager.getDataId (nowMapNo, mapPartsData.subEventNo);
					// Facing comes from the start event's id2_no, except on stage 26, which uses
					// 9; on other stages the start tile needs event data.
					if (nowMapNo == 26) {
						heroScript.changeCharaDir (9);
					} else {
						heroScript.changeCharaDir (eventData.id2_no);
					}
				}
			}
		}
		createMapCommon ();
	}

	/// <summary>
	/// Begins play after the start count. It hides the fade, takes the last start tile as
	/// checkData, and runs that tile's event through checkCommon if it has one. gameStatus becomes
	/// 0 either way, and an animating start event sets it back to 1 inside startAction.
	/// </summary>
	public void startCountProcess(){
		//移動状態を戻す
		fadeView.SetActive(false);

		foreach (List<MapPartsData> list1_s in mapDataList) {
			foreach (MapPartsData mapPartsData in list1_s) {
				if (mapPartsData.eventNo == DefinesCommon.MAIN_EVENT_STARTPOINT) {
					checkData = mapPartsData;
				}
			}
		}

		event_data = mainEventDataManager.getDataId (nowMapNo, checkData.subEventNo);

		if (event_data != null) {
			gameStatus = 0;
			checkCommon ();
		} else {
			//スタートステータスにする
			gameStatus = 0;
		}
	}

	int getStageTime() {
		// Seconds allowed per stage: 30 on 7, 9 and 18, 10 on 15, 15 on 26 and 80 elsewhere. The
		// tenths start at 0, so stage 7 begins at 30.0.
		switch (nowMapNo) {
		case 7: case 9: case 18:
			return 30;
		case 15:
			return 10;
		case 26:
			return 15;
		default:
			return 80;
		}
	}

	void setTimeImg(){
		// Redraws the four timer digits from sprites named in NumSpriteAtlas, reloading the atlas
		// on each call. Two-digit seconds show blue tens, ones, point and tenths; one digit hides
		// the tens view and uses red. Example: second 45 with limitConma 7 uses blue4, blue5,
		// blue_p and blue7, while second 9 with limitConma 3 uses red9, red_p and red3. Array.Find
		// returns null for a missing name, leaving that renderer with no sprite.
		Sprite[] sp = Resources.LoadAll<Sprite>("Sprite/NumSpriteAtlas");
		string second_str = second.ToString ();
		// Only the first two characters are shown, so this layout covers 0 to 99 seconds, the
		// range set by getStageTime and startAction.
		if (second_str.Length > 1) {
			timeView1.SetActive (true);
			string first_str = second_str.Substring (0, 1);
			string second_str2 = second_str.Substring (1, 1);

			String spriteName = "blue" + first_str;
			Sprite result = System.Array.Find(sp, sprite => sprite.name.Equals(spriteName));
			SpriteRenderer render = timeView1.GetComponent<SpriteRenderer> ();
			render.sprite = result;

			spriteName = "blue" + second_str2;
			result = System.Array.Find(sp, sprite => sprite.name.Equals(spriteName));
			render = timeView2.GetComponent<SpriteRenderer> ();
			render.sprite = result;

			spriteName = "blue_p";
			result = System.Array.Find(sp, sprite => sprite.name.Equals(spriteName));
			render = timeView3.GetComponent<SpriteRenderer> ();
			render.sprite = result;

			spriteName = "blue" + limitConma;
			result = System.Array.Find(sp, sprite => sprite.name.Equals(spriteName));
			render = timeView4.GetComponent<SpriteRenderer> ();
			render.sprite = result;
		} else {
			timeView1.SetActive (false);

			String spriteName = "red" + second_str;
			Sprite result = System.Array.Find(sp, sprite => sprite.name.Equals(spriteName));
			SpriteRenderer render = timeView2.GetComponent<SpriteRenderer> ();
			render.sprite = result;

			spriteName = "red_p";
			result = System.Array.Find(sp, sprite => sprite.name.Equals(spriteName));
			render = timeView3.GetComponent<SpriteRenderer> ();
			render.sprite = result;

			spriteName = "red" + limitConma;
			result = System.Array.Find(sp, sprite => sprite.name.Equals(spriteName));
			render = timeView4.GetComponent<SpriteRenderer> ();
			render.sprite = result;
		}
	}

	public void initStartStage(){
		// Prepares nowMapNo for play. It clears unused assets, sets the tutorial, resets items,
		// timer and area, builds the map and places the hero. It then sets lighting, the stage
		// object and music, loads StartCountScene and fades in. gameStatus stays 2, so nothing
		// moves until startCountProcess.
		Resources.UnloadUnusedAssets ();//メモリ開放
		if (nowMapNo == 1) {
			tutoView.SetActive (true);
			Animator anime = tutoView.GetComponent<Animator> ();
			anime.Play ("tutoaction1");
		} else if (nowMapNo == 2) {
			tutoView.SetActive (true);
			Animator anime = tutoView.GetComponent<Animator> ();
			anime.Play ("tutoaction2");
		}else{
			tutoView.SetActive (false);
		}

		itemBar.stageInit ();
		checkBtn.SetActive (false);
		gameStatus = 2;
		conma = 0;
		second = getStageTime();
		// The timer starts at second.0, for example 80.0, and is drawn before the map is built.
		limitConma = 0;
		setTimeImg ();
		nowAreaNo = 0;
		createNormalMap ();
		heroSprite.SetActive (true);

		//イベント処理用にアクションを保存するリスト
		countEventStr = string.Empty;

		//カメラ特殊演出
		if (nowMapNo == 18 || nowMapNo == 25 || nowMapNo == 26) {
			// Stages 18, 25 and 26 start with dimmed ambient light; startAction changes it for
			// stage 18 events 2 and 3 and for stage 25 event 5.
			RenderSettings.ambientLight = new Color(0.4f,0.4f,0.4f);
		} else {
			RenderSettings.ambientLight = new Color(1,1,1);
		}

		//otherObj
		if (nowMapNo == 6) {
			// Stages 6, 10, 15 and 23 show otherCaseView's 'other' object at sortingOrder 20 with
			// the stage's first clip; onCheckBtn and timeEvent later raise it to 30 for the second
			// clip.
			otherCaseView.SetActive (true);
			GameObject gameObj = otherCaseView.transform.FindChild ("other").gameObject;
			SpriteRenderer render = gameObj.GetComponent<SpriteRenderer> ();
			render.sortingOrder = 20;
			Animator anime = gameObj.GetComponent<Animator> ();
			anime.Play ("otherAction6_1");
		}else if (nowMapNo == 10) {
			otherCaseView.SetActive (true);
			GameObject gameObj = otherCaseView.transform.FindChild ("other").gameObject;
			SpriteRenderer render = gameObj.GetComponent<SpriteRenderer> ();
			render.sortingOrder = 20;
			Animator anime = gameObj.GetComponent<Animator> ();
			anime.Play ("otherAction10_1");
		}else if (nowMapNo == 15) {
			otherCaseView.SetActive (true);
			GameObject gameObj = otherCaseView.transform.FindChild ("other").gameObject;
			SpriteRenderer render = gameObj.GetComponent<SpriteRenderer> ();
			render.sortingOrder = 20;
			Animator anime = gameObj.GetComponent<Animator> ();
			anime.Play ("otherAction15_1");
		}else if (nowMapNo == 23) {
			otherCaseView.SetActive (true);
			GameObject gameObj = otherCaseView.transform.FindChild ("other").gameObject;
			SpriteRenderer render = gameObj.GetComponent<SpriteRenderer> ();
			render.sortingOrder = 20;
			Animator anime = gameObj.GetComponent<Animator> ();
			anime.Play ("otherAction23_1");
		}else{
			otherCaseView.SetActive (false);
		}


		if (nowMapNo == 25) {
			myAppCommon.myAudioPlayManager.stopBackMusic();
		} else {
			myAppCommon.myAudioPlayManager.playBackMusic (2);
		}
		UnityEngine.Application.LoadLevelAdditive ("StartCountScene");
		fadeView.SetActive (true);
		Animator fadeViewAnime = fadeView.GetComponent<Animator> ();
		fadeViewAnime.Play ("sceneFadeOut");
	}


	public void setNextStage()
	{
		// Loads nextMapNo, which toClear sets on the save paths; Awake calls this once to start
		// the selected stage.
		nowMapNo = nextMapNo;
		initStartStage ();
	}

	void Awake () {

		// Runs before Start. It publishes m_instance, fixes the frame rate the timer counts on,
		// takes the shared managers from MyAppCommon.m_instance and resets movement state. It then
		// builds the reusable grid and hero references and starts the selected stage, so
		// MyAppCommon.m_instance must already exist.
		m_instance = this;

		//アプリ初期化
		Application.targetFrameRate = 60;
		myAppCommon = MyAppCommon.m_instance;
		eventSaveDataManager = myAppCommon.eventSaveDataManager;
		itemDataManager = myAppCommon.itemNewDataManager;
		mainEventDataManager = myAppCommon.mainEventDataManager;
		myAudioPlayManager = myAppCommon.myAudioPlayManager;
		xmlDataManager = myAppCommon.xmlDataManager;

		//各種ゲーム変数の初期化
		moveFlag = false;
		keyFlag = false;
		moveStat = 0;
		moveCnt = 0.0f;
		key_input_point = new Vector2(0,0);
		eventMoveFlag = false;
		moveAfterCheckFlag = false;

		//通常のUIマップサイズ定義
		mapchip_x = 10;
		mapchip_y = 11;

		//前ステージ番号の入手
		nowMapNo = myAppCommon.selectStageNo;
		nextMapNo = nowMapNo;

		/*初期化系メソッド*/
		checkBtn.SetActive(false);

		//item本体
		itemBar = itemBarView.GetComponent<ItemNewBar> ();
		itemBar.initMyView ();

		//fadeView
		fadeView.SetActive (false);
		fadeView.transform.localScale = new Vector3(UnityEngine.Screen.width / 2,UnityEngine.Screen.height / 2,1);

		//マップチップの位置計算速度を向上させるため定義しておく
		mapSprites = Resources.LoadAll<Sprite>("Sprite/MapSpriteAtlas");
		mapSpriteList = new List<List<GameObject>> ();
		// 110 grid objects are created once. Each row's objects start at y = -row * 32 and get
		// sortingOrder y * 10 + x, from 0 to 109, which heroLayerSetting and the overlays build
		// on.
		for (int y = 0; y < mapchip_y; y++) {
			List<GameObject> list2 = new List<GameObject>();
			for (int x = 0; x < mapchip_x; x++) {
				GameObject mapObj = (GameObject)Instantiate(mapSprite);
				Vector2 pos = mapObj.transform.position;
				pos.y = -y * 32;
				pos.x = x*32;
				mapObj.transform.position = pos;
				GameObject child_mapsprite = mapObj.transform.FindChild ("MapSprite").gameObject;
				SpriteRenderer mapSpriteRenderer = child_mapsprite.GetComponent<SpriteRenderer> ();
				mapSpriteRenderer.sortingOrder = y * mapchip_x + x;
				list2.Add (mapObj);
			}
			mapSpriteList.Add (list2);
		}
		// heroSpriteChild must be found before setNextStage, since placing the hero reads its
		// HeroSpriteScript and SpriteRenderer.
		heroSpriteChild = heroSprite.transform.FindChild ("hero_front").gameObject;
		HeroSpriteScript heroScript = heroSpriteChild.GetComponent<HeroSpriteScript> ();
		heroScript.initMyView ();

		//ゲーム開始
		setNextStage();
	}
}
