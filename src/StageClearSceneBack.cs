/*
 * Runs the stage clear screen. It scales itself to the screen and picks a random message at start.
 * When endFadeIn is called, it shows the interstitial ad, plays a menu sound and starts the
 * sparkle and text animations. Only after that are taps passed to the parent's
 * StageClearSceneCommon.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StageClearSceneBack : MonoBehaviour {

	private bool fadeEndFlag;

	public GameObject kira1;
	public GameObject kira2;
	public GameObject kira3;
	public GameObject kira4;
	public GameObject kira5;
	public GameObject kira6;

	public GameObject mesText;
	public GameObject nextText;

	// Use this for initialization
	void Start () {
		fadeEndFlag = false;
		this.gameObject.transform.localScale = new Vector3(Screen.width/2, Screen.height/2, 1);

		//ゲームクリアのメッセージをランダムに決める
		List<string> stage_clearMessList = new List<string>{"これで今日は平和です","ナイストイレ！","自由だ！","急がば回れってね","朝、牛乳飲まなくてよかった！",
			"も、もう１駅行けたぜ？","も、もう少し我慢できたぜ？","勝った！このビッグウェーブに！","ナイストイレ！","プレイヤー様、ありがとうございます！"};
		Text text = mesText.GetComponent<Text> ();
		// The integer Random.Range excludes its max, so this covers every message. One message
		// is listed twice, so it comes up twice as often.
		int num = Random.Range (0, stage_clearMessList.Count);
		text.text = stage_clearMessList [num];
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
		// Taps before endFadeIn has run are ignored, so the screen can't be skipped during the
		// fade.
		if (fadeEndFlag == true) {
			GameObject parent = this.gameObject.transform.parent.gameObject;
			StageClearSceneCommon sceneScript = parent.GetComponent<StageClearSceneCommon> ();
			sceneScript.onTouchBack ();
		}
	}
	void endFadeIn()
	{
		//広告の表示
		NendAdInterstitial.Instance.Show ();
		MyAppCommon myApp = MyAppCommon.m_instance;
		myApp.myAudioPlayManager.playMenuSe (6);

		fadeEndFlag = true;
		// Sparkle k (1 to 6) plays the state clearAnime k; for example, kira3 plays "clearAnime3".
		// The list order must therefore match the state names.
		List<GameObject> kiraList = new List<GameObject>{ kira1, kira2, kira3, kira4, kira5, kira6 };
		for(int i = 0; i < kiraList.Count; i++){
			GameObject tmpObj = kiraList [i];
			Animator anm = tmpObj.GetComponent<Animator> ();
			int num = i + 1;
			string animeStr = "clearAnime" + num;
			anm.Play (animeStr);
		}

		Animator mesAnim = mesText.GetComponent<Animator>();
		mesAnim.Play ("clearMesAnime1");

		Animator nextAnim = nextText.GetComponent<Animator>();
		nextAnim.Play ("clearMesAnime1");
	}
}
