//=============================================================================
//DefinesCommon.cs
//シナリオイベントスクリプト用定数ファイル
//=============================================================================

public static class DefinesCommon
{
	//-------------------------------------------------------------
	//プレイ状況
	//-------------------------------------------------------------
	public const int STAT_PLAY_WALK = 0;			//歩き中
	/// <summary>
	/// Play status values are bit flags; walking is zero, and event plus other view combine to 1 |
	/// 2 = 3.
	/// </summary>
	public const int STAT_PLAY_EVENT = (1 << 0);	//イベント中
	public const int STAT_PLAY_OTHERVIEW = (1 << 1);//別視点中

	//-------------------------------------------------------------
	//アイテム取得状況
	//-------------------------------------------------------------
	public const int STAT_ITEM_WATCH = 0;
	public const int STAT_ITEM_CHANGE = 1;
	public const int STAT_ITEM_OTHER = 2;
	/// <summary>
	/// No-watch sits at 99, apart from the sequential values 0 to 2.
	/// </summary>
	public const int STAT_ITEM_NO_WATCH = 99;

	//-------------------------------------------------------------
	//移動状態
	//-------------------------------------------------------------
	public const int STAT_MOVE_UP = 0;
	/// <summary>
	/// Directions 0 to 3 follow the same order as the check directions below.
	/// </summary>
	public const int STAT_MOVE_DOWN = 1;
	public const int STAT_MOVE_LEFT = 2;
	public const int STAT_MOVE_RIGHT = 3;
	public const int STAT_MOVE_OVER = 4;
	/// <summary>
	/// Clear states run consecutively from 5 to 10, so clear n equals STAT_MOVE_CLEAR1 + n - 1; for
	/// example clear 3 is 5 + 2 = 7.
	/// </summary>
	public const int STAT_MOVE_CLEAR1 = 5;
	public const int STAT_MOVE_CLEAR2 = 6;
	public const int STAT_MOVE_CLEAR3 = 7;
	public const int STAT_MOVE_CLEAR4 = 8;
	public const int STAT_MOVE_CLEAR5 = 9;
	public const int STAT_MOVE_CLEAR6 = 10;

	//-------------------------------------------------------------
	//方向
	//-------------------------------------------------------------
	public const int STAT_CHECK_UP = 0;
	public const int STAT_CHECK_DOWN = 1;
	public const int STAT_CHECK_LEFT = 2;
	public const int STAT_CHECK_RIGHT = 3;
	/// <summary>
	/// Values from 4 up name combined checks rather than one direction: all, left and right, or up
	/// and down.
	/// </summary>
	public const int STAT_CHECK_ALL = 4;
	public const int STAT_CHECK_LR = 5;
	public const int STAT_CHECK_UD = 6;

	//-------------------------------------------------------------
	//シナリオイベント判定
	//-------------------------------------------------------------
	public const int MAIN_EVENT_NON = 0;					//なし
	/// <summary>
	/// Event kinds are plain consecutive values from 0 to 18, not bit flags like the play status;
	/// combining two with OR would give another kind's value, e.g. 1 | 2 = 3, the clear point.
	/// </summary>
	public const int MAIN_EVENT_WALL = 1;					//壁判定
	public const int MAIN_EVENT_STARTPOINT = 2;				//スタートポイント
	public const int MAIN_EVENT_CLEARPOINT = 3;				//クリアポイント
	public const int MAIN_EVENT_MOVEAREA = 4;				//移動範囲
	public const int MAIN_EVENT_SC_EFFECT = 5;				//ショットカメラ演出
	public const int MAIN_EVENT_NORMAL = 6;					//通常シナリオイベント
	public const int MAIN_EVENT_ITEMGET = 7;				//アイテム取得
	public const int MAIN_EVENT_ITEMUSE = 8;				//アイテム使用
	public const int MAIN_EVENT_MES_ITEMUSE = 9;			//メッセージアイテム使用
	public const int MAIN_EVENT_MESSAGE = 10;				//メッセージ
	public const int MAIN_EVENT_SECRET = 11;				//ヒット拡張エリア
	public const int MAIN_EVENT_SC_HINT = 12;				//ショットカメラヒント
	/// <summary>
	/// This is the counter event kind, value 13, not a count of kinds, which number nineteen from 0
	/// to 18.
	/// </summary>
	public const int MAIN_EVENT_COUNT = 13;					//カウンター
	public const int MAIN_EVENT_ACTION_ITEMUSE = 14;		//特定アクション中にアイテムをタップ
	public const int MAIN_EVENT_SWITCH = 15;				//スイッチ取得
	public const int MAIN_EVENT_FIRSTPERSON = 16;			//一人称アイテム
	public const int MAIN_EVENT_OTHEREVENT_ITEMUSE = 17;	//他イベント中にアイテムを使用
	public const int MAIN_EVENT_EX = 18;					//EX登場演出
}
