/*
 * Saves the normal ending picture as a PNG in the persistent data folder when the scene starts, so
 * the share button can attach it. The other button plays a menu sound and returns to the home
 * scene.
 */
using UnityEngine;
using System.IO;


public class NormalEndCommon : MonoBehaviour {
	// Use this for initialization

	void Start () {
		//ツイッター用画像を用意
		Sprite sp = Resources.Load<Sprite> ("Sprite/EndingParts/normalimg");
		Texture2D texture = sp.texture;
		byte[] bytes = texture.EncodeToPNG ();
		// The true ending writes to the same file name, so the file holds the image of whichever
		// ending scene started last.
		File.WriteAllBytes(Application.persistentDataPath + "/tweetimg.png", bytes);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void onBtn1()
	{
		MyAppCommon myApp = MyAppCommon.m_instance;
		myApp.myAudioPlayManager.playMenuSe (2);
		Application.LoadLevel ("HomeScene");
	}
	public void onShareBtn()
	{
		string img_url = Application.persistentDataPath + "/tweetimg.png";
		SocialConnector.Share ("【脱出ゲーム　電話ボックス】NORMAL_ENDでした。", "【iOS】http://itunes.apple.com/app/id945066044 【Android】https://play.google.com/store/apps/details?id=com.galvitec.escapephonebox", img_url);
	}
}
