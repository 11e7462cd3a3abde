/*
 * On start, loads the bad-ending sprite, encodes it as PNG and writes it to the persistent data
 * folder. onShareBtn then attaches that file to a fixed share message. onBtn1 plays menu sound 2
 * and returns to the home scene.
 */
using System.Diagnostics.Contracts;
using UnityEngine;
using System.IO;


public class BadEndCommon : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Sprite sprite =  Resources.Load<Sprite>("Sprite/EndingParts/badimg");
		
		Texture2D texture = sprite.texture;
		// EncodeToPNG needs a readable texture and encodes the sprite's whole texture, not only
		// the sprite's own rectangle.
		byte[] bytes = texture.EncodeToPNG();
		File.WriteAllBytes (Application.persistentDataPath + "/tweetimg.png", bytes);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void onBtn1()
	{
		MyAppCommon myAppCommon = MyAppCommon.m_instance;
		myAppCommon.myAudioPlayManager.playMenuSe (2);
		Application.LoadLevel ("HomeScene");
	}

	public void onShareBtn()
	{
		// Attaches the PNG written in Start, so the share only has its image after Start has run.
		SocialConnector.Share("【脱出ゲーム　電話ボックス】BAD_ENDでした。", "【iOS】http://itunes.apple.com/app/id945066044 【Android】https://play.google.com/store/apps/details?id=com.galvitec.escapephonebox", Application.persistentDataPath + "/tweetimg.png");
	}

}
