/*
 * Holds one event row from MainEventDataManager, keyed by stage_no and event_no, whose 30 XML
 * columns map to these properties in declared order. event_status picks the kind of event. The
 * message scenes use id_no, or id2_no for item-use messages, to pick the text. initMydata zeroes
 * the numbers, clears the flags and nulls the two arrays.
 */
using UnityEngine;

//じぶんだけのデータクラス
public class MainEventData
{
    public int stage_no
    {
        get;
        set;
    }

    public int event_status
    {
        get;
        set;
    }

    public int event_no
    {
        get;
        set;
    }

    /// <summary>
    /// The text-based message scene reads text set id_no - 1 from the current map's list, so
    /// message events number it from 1.
    /// </summary>
    public int id_no
    {
        get;
        set;
    }

    /// <summary>
    /// Used instead of id_no to choose message text and sprites when event_status is
    /// DefinesCommon.MAIN_EVENT_MES_ITEMUSE; in the other case MessageSceneCommon takes its
    /// animation name from it.
    /// </summary>
    public int id2_no
    {
        get;
        set;
    }

    public int check_dir
    {
        get;
        set;
    }

    public bool animeFlag
    {
        get;
        set;
    }

    public int animeImgNo
    {
        get;
        set;
    }

    /// <summary>
    /// Holds the pieces of one '-'-separated column, so 1-2-3 gives three strings.
    /// </summary>
    public string[] animeArray
    {
        get;
        set;
    }

    public int animeCnt
    {
        get;
        set;
    }

    public bool actionEventFlag
    {
        get;
        set;
    }

    public bool afterFlag
    {
        get;
        set;
    }

    public bool afterDirectFlag
    {
        get;
        set;
    }

    public int afterImgNo
    {
        get;
        set;
    }

    public int afterLayerNo
    {
        get;
        set;
    }

    public int afterMainEventNo
    {
        get;
        set;
    }

    public int afterSubEventNo
    {
        get;
        set;
    }

    public bool changeFlag
    {
        get;
        set;
    }

    /// <summary>
    /// Split on '-' in the same way as animeArray.
    /// </summary>
    public string[] changeEventArray
    {
        get;
        set;
    }

    public int changeImgNo
    {
        get;
        set;
    }

    public int changeLayerNo
    {
        get;
        set;
    }

    public int changeMainEventNo
    {
        get;
        set;
    }

    public int changeSubEventNo
    {
        get;
        set;
    }

    public bool changeActionFlag
    {
        get;
        set;
    }

    public bool nextEventFlag
    {
        get;
        set;
    }

    public bool clearEventFlag
    {
        get;
        set;
    }

    public int nextAppearStageNo
    {
        get;
        set;
    }

    public int eventSwitch
    {
        get;
        set;
    }

    public int onSe
    {
        get;
        set;
    }

    public int noSe
    {
        get;
        set;
    }

    public void initMydata()
    {
        this.stage_no = 0;
        this.event_status = 0;
        this.event_no = 0;
        this.id_no = 0;
        this.id2_no = 0;
        this.check_dir = 0;
        this.animeFlag = false;
        this.animeImgNo = 0;
        this.animeArray = null;
        this.animeCnt = 0;
        this.actionEventFlag = false;
        this.afterFlag = false;
        this.afterDirectFlag = false;       
        this.afterImgNo = 0;
        this.afterLayerNo = 0;
        this.afterMainEventNo = 0;
        this.afterSubEventNo = 0;
        this.changeFlag = false;
        this.changeEventArray=null;
        this.changeImgNo = 0;
        this.changeLayerNo = 0;
        this.changeMainEventNo = 0;
        this.changeSubEventNo = 0;
        this.changeActionFlag = false;
        this.nextEventFlag = false;
        this.clearEventFlag = false;
        this.nextAppearStageNo = 0;
        this.eventSwitch = 0;
        this.onSe = 0;
        this.noSe = 0;

    }
}
