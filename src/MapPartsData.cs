/*
 * Holds one map sprite's settings: image, position, event numbers and animation data. initMydata
 * resets the numbers, the flags and animeNoArray but leaves mapPoint, which starts at Vector2 zero
 * on construction.
 */
using UnityEngine;
using System.Collections.Generic;

//じぶんだけのデータクラス
public class MapPartsData
{
    public int imgNo
    {
        get;
        set;
    }

    public Vector2 mapPoint
    {
        get;
        set;
    }

    public int eventNo
    {
        get;
        set;
    }

    public int subEventNo
    {
        get;
        set;
    }

    public int layerEventNo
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
    /// Null after initMydata until something assigns a list.
    /// </summary>
    public List<string> animeNoArray
    {
        get;
        set;
    }

    public int animeCnt
    {
        get;
        set;
    }

    public void initMydata()
    {
        this.imgNo = 0;
        this.eventNo = 0;
        this.subEventNo = 0;
        this.layerEventNo = 0;
        this.animeFlag = false;
        this.animeImgNo = 0;
        this.animeNoArray = null;
        this.animeCnt = 0;
    }
}
