/*
 * Loads the item master table once from an XML resource into item_list and answers lookups by
 * stage and item number. initList must be called before getDataId, which otherwise iterates a null
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// マスタデータを管理するクラス <br />
/// XMLから取得した文字列をItemNewDataクラスに変換し、リストに詰めている
/// </summary>
public class ItemNewDataManager
{
    private List<ItemNewData> item_list;

    public void initList()
    {
        item_list = new List<ItemNewData>();
        createList();
    }

    /// <summary>
	/// XMLからマスターデータを生成する。
	/// </summary>
	private void createList()
	{
		string fileName = "XmlFile/ItemNewDataList";  // XMLファイルのファイル名
		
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
		XmlNodeList nodeList = root.SelectNodes("array");

        foreach (XmlNode xmlNode in nodeList)
		{
            // Each array element must hold at least eight string children in column order; a
            // missing one makes Item return null and throw, and non-numeric text makes int.Parse
            // throw.
            XmlNodeList xnList = xmlNode.SelectNodes("string");

            ItemNewData data = new ItemNewData();
            data.initMydata();
            data.stage_no = int.Parse(xnList.Item(0).InnerText);
            data.id_no = int.Parse(xnList.Item(1).InnerText);
            data.image_no = int.Parse(xnList.Item(2).InnerText);
            data.watch_no = int.Parse(xnList.Item(3).InnerText);
            data.use_id_no = int.Parse(xnList.Item(4).InnerText);
            data.correct_event_no = int.Parse(xnList.Item(5).InnerText);
            data.correct_se_no = int.Parse(xnList.Item(6).InnerText);
            data.name = xnList.Item(7).InnerText;
            item_list.Add(data);
        }
	}

    //Key(stage_no <=> id_no)を指定して、itemデータを探して返します
    public ItemNewData getDataId(int stageNo, int idNo)
    {
        // Linear search that returns the first row matching both keys, or null when none does.
        foreach (ItemNewData x in item_list)
        {
            if (x.stage_no == stageNo && x.id_no == idNo)
            {
                return x;
            }
        }
        return null;
    }
}
