/*
 * Holds one item row as read by ItemNewDataManager, whose XML column order sets these fields.
 * stage_no and id_no together identify an item there, while ItemNewBar matches owned and equipped
 * items by id_no alone. initMydata zeroes every number and nulls name.
 */
using UnityEngine;

//じぶんだけのデータクラス
public class ItemNewData
{
    public int stage_no
    {
        get;
        set;
    }

    public int id_no
    {
        get;
        set;
    }

    public int image_no
    {
        get;
        set;
    }

    public int watch_no
    {
        get;
        set;
    }

    public int use_id_no
    {
        get;
        set;
    }

    public int correct_event_no
    {
        get;
        set;
    }
    public int correct_se_no
    {
        get;
        set;
    }

    public string name
    {
        get;
        set;
    }

    public void initMydata()
    {
        this.stage_no = 0;
        this.id_no = 0;
        this.image_no = 0;
        this.watch_no = 0;
        this.use_id_no = 0;
        this.correct_event_no = 0;
        this.correct_se_no = 0;
        this.name = null;
    }
}
