/*
 * Saves the true ending picture to the same PNG path the normal ending uses. It then offers three
 * buttons: return home with a menu sound, open a store page for a review, or share a message with
 * the saved image.
 */
using UnityEngine;
using System.IO;
public class TrueEndCommon : MonoBehaviour {
	// Use this for initialization
	void Start () {
		//ツイッター用画像を用意
		Sprite sp = Resources.Load<Sprite> ("Sprite/EndingParts/trueimg");
		Texture2D texture = sp.texture;
		byte[] bytes = texture.EncodeToPNG ();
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
	public void onBtn2()
	{
		//レビュー
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.galvitec.escapetoilet1");
	}
	public void onBtn3()
	{
		
		// Reads the file written in Start, so sharing depends on Start having run first in this
		// scene.
		string img_url = Application.persistentDataPath + "/tweetimg.png";
		SocialConnector.Share ("【脱出ゲーム　トイレに急げ！】全面クリアしました。", "【iOS】http://itunes.apple.com/app/id783651950 【Android】https://play.google.com/store/apps/details?id=com.galvitec.escapetoilet1", img_url);
	}
}
