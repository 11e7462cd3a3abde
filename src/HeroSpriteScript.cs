/*
 * Drives the hero sprite's Animator: walking direction changes go through startAnime and
 * changeCharaDir, and story events go through a start/end pair that remembers the stage and event
 * numbers in between. startEventAnime hides this sprite, spawns an action object from
 * GameCommon.heroAcitonOwner at the hero's position and plays a state named after the event on its
 * child. When that child's animation ends, HeroActionChild calls endEventAnime, which makes the
 * hero visible again, shifts the parent object and heroHoseiPoint by the event's fixed offset, and
 * asks GameCommon to redo the hero layering. initMyView must run first, since it is the only place
 * the Animator is fetched.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroSpriteScript : MonoBehaviour
{
	/// <summary>
	/// Null until initMyView runs; every Play call below depends on it.
	/// </summary>
	private Animator animator;
	//前回の移動状態
	private int beforeMoveStat;
	//アニメ切り替え用
	private int stage_no;
	/// <summary>
	/// stage_no and event_no are written by the start methods and read by the end methods, so an
	/// end call acts on the pair from the most recent start call.
	/// </summary>
	private int event_no;
	//向き直しの座標　　戻すときに使用するプロパティー
	public Vector2 heroHoseiPoint { get; set; }
	
	public void startAnime (int move_stat)
	{
		// Returns early when the direction is unchanged, so repeated calls with the same value do
		// not restart the walk state; for example startAnime(2) twice plays walk_hidari once.
		// Values outside 0 to 3 are still stored but play nothing.
		if (beforeMoveStat == move_stat) {
			return;
		}
		
		beforeMoveStat = move_stat;
		
		if (move_stat == 0) {
			
			animator.Play ("walk_ue");	
		} else if (move_stat == 1) {
			
			animator.Play ("walk_shita");	
		} else if (move_stat == 2) {
			
			animator.Play ("walk_hidari");	
		} else if (move_stat == 3) {
			
			animator.Play ("walk_migi");	
		}
		
	}

	/// <summary>
	/// Does nothing; the current state keeps playing.
	/// </summary>
	public void endAnime ()
	{
	}
	
	//キャラチェンジ　向き指定の方法
	public void changeCharaDir (int move_stat)
	{
		// Unlike startAnime this always plays, even for the current value, and it updates
		// beforeMoveStat, so a later startAnime with the same number is skipped. Codes 0 to 3
		// match startAnime's walk states, 4 to 10 select the other states below, and any other
		// value plays nothing.
		beforeMoveStat = move_stat;
		
		if (beforeMoveStat == 0) {
			
			animator.Play ("walk_ue");
			
		} else if (beforeMoveStat == 1) {
			
			animator.Play ("walk_shita");
			
		} else if (beforeMoveStat == 2) {
			
			animator.Play ("walk_hidari");
			
		} else if (beforeMoveStat == 3) {
			
			animator.Play ("walk_migi");
			
		} else if (beforeMoveStat == 4) {
			
			animator.Play ("walk_over");
			
		} else if (beforeMoveStat == 5) {
			
			animator.Play ("walk_clear1");
			
		} else if (beforeMoveStat == 6) {
			
			animator.Play ("walk_clear2");
			
		} else if (beforeMoveStat == 7) {
			
			animator.Play ("walk_clear3");
			
		} else if (beforeMoveStat == 8) {
			
			animator.Play ("stop_ue");
			
		} else if (beforeMoveStat == 9) {
			
			animator.Play ("stop_migi");
			
		} else if (beforeMoveStat == 10) {
			
			animator.Play ("walk_clear4");
			
		}
	}
	
	//新規イベント用
	public void startNewEventAnime (int stageNo, int eventNo)
	{
		stage_no = stageNo;
		event_no = eventNo;
		// Stage 10 event 9 and stage 23 event 8 reuse the heroAction6_7 state; any other pair
		// plays nothing but still overwrites the stored numbers.
		if (stage_no == 6 && event_no == 7) {
			animator.Play ("heroAction6_7");
		} else if (stage_no == 10 && event_no == 9) {
			animator.Play ("heroAction6_7");
		} else if (stage_no == 16 && event_no == 7) {
			animator.Play ("heroAction16_7");
		} else if (stage_no == 23 && event_no == 8) {
			animator.Play ("heroAction6_7");
		}
	}
	public void endNewEventAnime ()
	{
		// Reads the pair stored by the last start call, so this must follow startNewEventAnime for
		// the same event; each matched pair returns to walk_ue.
		if (stage_no == 6 && event_no == 7) {
			animator.Play ("walk_ue");
		} else if (stage_no == 10 && event_no == 9) {
			animator.Play ("walk_ue");
		} else if (stage_no == 16 && event_no == 7) {
			animator.Play ("walk_ue");
		} else if (stage_no == 23 && event_no == 8) {
			animator.Play ("walk_ue");
		}
	}
	
	//イベントアニメ用
	//stageNo,eventNoを退避しておく　enemyプレフアブ作成が入るため
	public void startEventAnime (int stageNo, int eventNo)
	{
		// Stored first because endEventAnime, called later through HeroActionChild, needs them to
		// pick its position offset.
		stage_no = stageNo;
		event_no = eventNo;
		GameCommon gameCommon = GameCommon.m_instance ;
		//キャラ移動は停止
		//キャラは非表示にする
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		Color c = spriteRenderer.color;
		// Alpha 0 hides this sprite while the spawned action object plays the event in its place;
		// endEventAnime makes it visible again.
		c.a = 0;//255:0  - 0:255
		spriteRenderer.color = c;
		
		//プレフアブで押し出しオブジェクトを作成
		GameObject obj = Instantiate(gameCommon.heroAcitonOwner ) as GameObject;
		//座標を同じスプライト位置へ
		obj.transform.position = gameCommon.heroSprite.transform.position;
		//アニメーターを入れたオブジェクトを取得
		GameObject  myHeroActionChild = obj.transform.FindChild("heroActionChild").gameObject;
		
		//2017/5/27イベント手前でキャラの絵が見えるようになる問題を解消・螺旋階段のところから実施
		if(stage_no == 1&&event_no == 22
			||stage_no == 2&&event_no == 24
			||stage_no == 3&&event_no == 16
			||stage_no == 4&&event_no == 13
			||stage_no == 5&&event_no == 11
			||stage_no == 9&&event_no == 15
			||stage_no == 14&&event_no == 34
			||stage_no == 14&&event_no == 37
			||stage_no == 14&&event_no == 38)
		{
			//なんとか応急処置で見えるようになった　座標を目と鼻の先まで持っていかないといけない
			Vector2 _yajirusi_point = new Vector2(heroHoseiPoint.x,heroHoseiPoint.y+1);
			// mapSpriteList is indexed by row then column, so the y coordinate picks the row; the
			// point one row past heroHoseiPoint must lie inside the grid. The action child gets
			// that tile's sorting order plus one, e.g. a tile at order 5 puts the action at 6,
			// drawing it above the tile.
			List<GameObject> rowList = gameCommon.mapSpriteList[(int)_yajirusi_point.y];
			GameObject mapObj = rowList[(int)_yajirusi_point.x];
			
			GameObject MapSpriteObject =  mapObj.transform.FindChild("MapSprite").gameObject;
			SpriteRenderer _MapSpriteRenderer = MapSpriteObject.GetComponent<SpriteRenderer>();
			
			SpriteRenderer actionSpriteRenderer = myHeroActionChild.GetComponent<SpriteRenderer>();
			actionSpriteRenderer.sortingOrder = _MapSpriteRenderer.sortingOrder + 1;
			
		}else 	if(stage_no == 14&&event_no == 36){
			
			// Same as the branch above, but the reference tile is three rows past heroHoseiPoint.
			Vector2 _yajirusi_point = new Vector2(heroHoseiPoint.x,heroHoseiPoint.y+3);
			List<GameObject> rowList = gameCommon.mapSpriteList[(int)_yajirusi_point.y];
			GameObject mapObj = rowList[(int)_yajirusi_point.x];
			
			GameObject MapSpriteObject =  mapObj.transform.FindChild("MapSprite").gameObject;
			SpriteRenderer _MapSpriteRenderer = MapSpriteObject.GetComponent<SpriteRenderer>();
			
			SpriteRenderer actionSpriteRenderer = myHeroActionChild.GetComponent<SpriteRenderer>();
			actionSpriteRenderer.sortingOrder = _MapSpriteRenderer.sortingOrder + 1;
		}else{
			
			// All other events keep the action at the hero sprite's own sorting order.
			SpriteRenderer actionSpriteRenderer = myHeroActionChild.GetComponent<SpriteRenderer>();
			actionSpriteRenderer.sortingOrder = spriteRenderer.sortingOrder ;
		}
		
		
		
		
		
		//制御スクリプトに自身を渡してるとこ　このスプライト
		HeroActionChild 	_HeroAction 	= myHeroActionChild.GetComponent<HeroActionChild>();		
		// Gives HeroActionChild a handle to this sprite so its actionEnd1 can call endEventAnime
		// here.
		_HeroAction.heroSpriteChild = this.gameObject;
		
		//やっとアニメー^スプライトにアニメ取りつけたみたい
		Animator  animatorAction 		= myHeroActionChild.GetComponent<Animator>();
		
		
		// The state name is built from the stored pair, e.g. stage 14 event 36 gives
		// heroAction14_36, so the action Animator needs a state with that exact name.
		string spriteName = "heroAction"+stage_no+"_"+event_no;
		animatorAction.Play(spriteName );
		
		
		//向きアニメ変更が必要なもの
		if(stage_no == 5&&event_no == 22
			||stage_no == 9&&event_no == 15
			||stage_no == 17&&event_no == 7){
			// Faces the hero using changeCharaDir codes: 3 is walk_migi here, 0 walk_ue and 1
			// walk_shita in the branches below; other events keep the current facing.
			changeCharaDir(3);
		}else if(stage_no == 14&&event_no == 34
			||stage_no == 14&&event_no == 37
			||stage_no == 15&&event_no == 3
			||stage_no == 16&&event_no == 4
			||stage_no == 17&&event_no == 4){
			changeCharaDir(0);
		}else if(stage_no == 14&&event_no == 36
			||stage_no == 14&&event_no == 38){
			changeCharaDir(1);
		}
	}
	/// <summary>
	/// Called by HeroActionChild.actionEnd1 just before it destroys the action object and tells
	/// GameCommon the action finished; it ends by calling heroLayerSetting for every event, shifted
	/// or not.
	/// </summary>
	public void endEventAnime ()
	{
		//調整した位置を戻す
		GameObject parentObj = this.gameObject.transform.parent.gameObject;
		GameCommon gameCommon = GameCommon.m_instance ;
		
		//キャラを表示に戻す
		SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
		Color c = spriteRenderer.color;
		// Any nonzero alpha undoes the zero set in startEventAnime.
		c.a = 10;
		spriteRenderer.color = c;

		//開始位置と終了位置のずれを調整をする
		if( stage_no == 1 && event_no == 2) {
			// Each branch moves the parent by 32 world units per grid cell and moves
			// heroHoseiPoint the same number of cells, with grid y running opposite to world y:
			// here +64,+64 in world becomes x+2, y-2 in the grid. Events not listed leave both
			// unchanged.
			parentObj.transform.position = new Vector2(parentObj.transform.position.x+64,parentObj.transform.position.y+64);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x + 2 ,heroHoseiPoint.y - 2);

		}else if( stage_no == 1 && event_no == 3) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x+32,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x + 1 ,heroHoseiPoint.y - 1);
		
		}else if( stage_no == 1 && event_no == 5) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y - 1);
		}else if( stage_no == 1 && event_no == 22) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
			
		}else if( stage_no == 2 && event_no == 1) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y - 1);
		}else if( stage_no == 2 && event_no == 2) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x+96,parentObj.transform.position.y+64);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x + 3 ,heroHoseiPoint.y - 2);
		}else if( stage_no == 2 && event_no == 4) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y - 1);
		}else if( stage_no == 2 && event_no == 24) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
		}else if( stage_no == 3 && event_no == 16) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
		
		}else if( stage_no == 4 && event_no == 13 ) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
		
		}else if( stage_no == 5 && event_no == 11 ) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
		}else if( stage_no == 5 && event_no == 22 ) {
				
				parentObj.transform.position = new Vector2(parentObj.transform.position.x+32,parentObj.transform.position.y);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x + 1 ,heroHoseiPoint.y );
			
		}else if( stage_no == 9 && event_no == 15 ) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
		}else if( stage_no == 14 && event_no == 34 ) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
		}else if( stage_no == 14 && event_no == 36 ) {
			
			// Largest shift: 256 units down is 256/32 = 8 cells, so heroHoseiPoint.y grows by 8.
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-256);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 8);
		}else if( stage_no == 14 && event_no == 37 ) {
			
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
		}else if( stage_no == 14 && event_no == 38 ) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x-32,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x - 1 ,heroHoseiPoint.y + 1);
		
		}else if( stage_no == 15 && event_no == 3 ) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y - 1);
		}else if( stage_no == 16 && event_no == 2 ) {
			// 128 units right is 4 cells, hence heroHoseiPoint.x + 4.
			parentObj.transform.position = new Vector2(parentObj.transform.position.x+128,parentObj.transform.position.y);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x + 4 ,heroHoseiPoint.y );
		}else if( stage_no == 16 && event_no == 4 ) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y - 1);
		}else if( stage_no == 17 && event_no == 2 ) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x+128,parentObj.transform.position.y);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x + 4 ,heroHoseiPoint.y);
		}else if( stage_no == 17 && event_no == 4) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y - 1);
		}else if( stage_no == 17 && event_no == 7) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y-32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y + 1);
		}else if( stage_no == 18 && event_no == 1) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x ,heroHoseiPoint.y -1 );
		}else if( stage_no == 18 && event_no == 2) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x+96,parentObj.transform.position.y+64);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x + 3,heroHoseiPoint.y - 2);
		}else if( stage_no == 18 && event_no == 4) {
			parentObj.transform.position = new Vector2(parentObj.transform.position.x,parentObj.transform.position.y+32);
			heroHoseiPoint = new Vector2( heroHoseiPoint.x  ,heroHoseiPoint.y - 1);
		
		}
		
		//レイヤーの置換え
		gameCommon.heroLayerSetting();
		
	}
	
	/// <summary>
	/// Fetches the Animator used by every Play call, so it must run before any other method here.
	/// Starting beforeMoveStat at 1 (walk_shita) makes a first startAnime(1) a no-op.
	/// </summary>
	public void initMyView ()
	{
		animator = this.gameObject.GetComponent<Animator>();
		
		//初期値を開始時位置に合わせる　実際はイベントで正しい座標になる
		beforeMoveStat = 1;
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void awake ()
	{
		
	}

}
