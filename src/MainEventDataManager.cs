/*
 * Loads the event master table from the XmlFile/EventDataList resource into event_list, turning
 * each array element into a MainEventData, and returns rows by stage and event number. initList
 * must run first, since getDataId iterates event_list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// マスタデータを管理するクラス <br />
/// XMLから取得した文字列をMainEventDataクラスに変換し、リストに詰めている
/// </summary>
public class MainEventDataManager
{
    private List<MainEventData> event_list;

    public void initList()
    {
        event_list = new List<MainEventData>();
        createList();
    }

    /// <summary>
	/// XMLからマスターデータを生成する。
	/// </summary>
	private void createList()
	{
		string fileName = "XmlFile/EventDataList";  // XMLファイルのファイル名
		
		// リソースの読み込み
		TextAsset txtAsset = (TextAsset)Resources.Load(fileName);
		StringReader stReader = new StringReader(txtAsset.text);
		
		// Xml解析
		var xmlReader = new XmlTextReader(stReader);
		// With no resolver, the reader fetches no external DTDs or entities.
		xmlReader.XmlResolver = null;
		var document = new XmlDocument();
		document.Load(xmlReader);
		
		XmlElement root = document.DocumentElement;
		// Only array elements directly under the root are read, and each becomes one row in
		// document order.
		XmlNodeList nodeList = root.SelectNodes("array");

        foreach (XmlNode xmlNode in nodeList)
		{
            // Each row needs 30 string children in the order below. With fewer, Item returns null
            // and the load throws. Text that does not parse as an int, or as True or False in any
            // case for the flags, throws a FormatException and stops the load.
            XmlNodeList xnList = xmlNode.SelectNodes("string");

            MainEventData data = new MainEventData();
            data.initMydata();
            data.stage_no = int.Parse(xnList.Item(0).InnerText);
            data.event_status = int.Parse(xnList.Item(1).InnerText);
            data.event_no = int.Parse(xnList.Item(2).InnerText);
            data.id_no = int.Parse(xnList.Item(3).InnerText);
            data.id2_no = int.Parse(xnList.Item(4).InnerText);
            data.check_dir = int.Parse(xnList.Item(5).InnerText);
            data.animeFlag = bool.Parse(xnList.Item(6).InnerText);
            data.animeImgNo = int.Parse(xnList.Item(7).InnerText);
            // Split on '-', so a column such as 2-3-4 yields three strings; no numbers are parsed
            // here.
            data.animeArray = xnList.Item(8).InnerText.Split('-');
            data.animeCnt = int.Parse(xnList.Item(9).InnerText);
            data.actionEventFlag = bool.Parse(xnList.Item(10).InnerText);
            data.afterFlag = bool.Parse(xnList.Item(11).InnerText);
            data.afterDirectFlag = bool.Parse(xnList.Item(12).InnerText);
            data.afterImgNo = int.Parse(xnList.Item(13).InnerText);
            data.afterLayerNo = int.Parse(xnList.Item(14).InnerText);
            data.afterMainEventNo = int.Parse(xnList.Item(15).InnerText);
            data.afterSubEventNo = int.Parse(xnList.Item(16).InnerText);
            data.changeFlag = bool.Parse(xnList.Item(17).InnerText);
            data.changeEventArray = xnList.Item(18).InnerText.Split('-');
            data.changeImgNo = int.Parse(xnList.Item(19).InnerText);
            data.changeLayerNo = int.Parse(xnList.Item(20).InnerText);
            data.changeMainEventNo = int.Parse(xnList.Item(21).InnerText);
            data.changeSubEventNo = int.Parse(xnList.Item(22).InnerText);
            data.changeActionFlag = bool.Parse(xnList.Item(23).InnerText);
            data.nextEventFlag = bool.Parse(xnList.Item(24).InnerText);
            data.clearEventFlag = bool.Parse(xnList.Item(25).InnerText);
            data.nextAppearStageNo = int.Parse(xnList.Item(26).InnerText);
            data.eventSwitch = int.Parse(xnList.Item(27).InnerText);
            data.onSe = int.Parse(xnList.Item(28).InnerText);
            data.noSe = int.Parse(xnList.Item(29).InnerText);
            event_list.Add(data);
        }
	}

    //Key(stage_no <=> event_no)を指定して、eventデータを探して返します
    public MainEventData getDataId(int stageNo,int eventNo)
    {
        // Returns the first row whose stage_no and event_no both match, or null, so later rows
        // with the same keys are never returned.
        foreach (MainEventData x in event_list)
        {
            if (x.stage_no == stageNo && x.event_no == eventNo)
            {
                return x;
            }
        }
        return null;
    }
}
