/*
 * Loads two XML text assets from Resources through initList into public nested lists that callers
 * index directly. Both parsers get the root element from loadRoot.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads MoveMapList into move_map_list, one entry per array element in document order, and
/// SpeakTextList into speak_text_list, indexed by [stage-1][message id-1][line].
/// </summary>
public class XmlDataManager
{
	public List<List<int>> move_map_list;
	public List<List<List<string>>> speak_text_list;

	public void initList()
	{
		// Each list is created just before its parser fills it, so a second initList call starts
		// from empty lists instead of adding to the old ones.
		move_map_list = new List<List<int>>();
		createList();
		speak_text_list = new List<List<List<string>>>();
		createSpeakList();
	}
	private void createList()
	{
		XmlElement element = loadRoot("XmlFile/MoveMapList");
		//各行を取得
		XmlNodeList arrNodeList = element.SelectNodes("array");
		//arrの中に行をとってくる
		foreach (XmlNode arr in arrNodeList) {
			// Only the first three string children are read, each parsed as an integer. Fewer than
			// three, or non-numeric text, throws and stops the load.
			XmlNodeList oneStageDataList = arr.SelectNodes("string");
			//リストを作成(1ステージの情報は3つ)
			List<int> oneStageList = new List<int>();
			//x座標
			oneStageList.Add(int.Parse(oneStageDataList.Item(0).InnerText));
			//y座標
			oneStageList.Add(int.Parse(oneStageDataList.Item(1).InnerText));
			//z座標
			oneStageList.Add(int.Parse(oneStageDataList.Item(2).InnerText));

			move_map_list.Add(oneStageList);
		}
	}
	private XmlElement loadRoot(string resourceName)
	{
		TextAsset xmlfile = (TextAsset)Resources.Load(resourceName);
		//xmlファイルを扱うための用意
		XmlTextReader reader = new XmlTextReader(new StringReader(xmlfile.text));
		// Both resolvers are set to null so the parser does not fetch external entities or DTDs
		// the file refers to.
		reader.XmlResolver = null;
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.Load(reader);
		return xmldoc.DocumentElement;
	}
	private void createSpeakList()
	{
		XmlElement element = loadRoot("XmlFile/SpeakTextList");
		//ステージごとに、メッセージごとの行を取得
		foreach (XmlNode stageNode in element.SelectNodes("array")) {
			List<List<string>> oneStageList = new List<List<string>>();
			// Only direct child array elements are read, so message positions follow document
			// order.
			foreach (XmlNode mesNode in stageNode.SelectNodes("array")) {
				List<string> lineList = new List<string>();
				// A message with no string children stays as an empty list, which keeps later
				// messages at their positions.
				foreach (XmlNode lineNode in mesNode.SelectNodes("string")) {
					lineList.Add(lineNode.InnerText);
				}
				oneStageList.Add(lineList);
			}
			speak_text_list.Add(oneStageList);
		}
	}
}
