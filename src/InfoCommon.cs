/*
 * Runs the info screen: shows a dialog on start, returns home, opens a mail draft or web pages,
 * and toggles sound through the shared audio manager.
 */
using UnityEngine;


public class InfoCommon : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Aid.showDialog runs once, when the scene starts.
		Aid.showDialog();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	//メインメニューに戻る
	public void onBtn1 ()
	{
		// playMenuSe(2) is the same menu sound the other scenes play before changing scene.
		MyAppCommon myApp = MyAppCommon.m_instance;
		myApp.myAudioPlayManager.playMenuSe(2);
		
		Application.LoadLevel ("HomeScene");
		
	}
	
	//メールを送る
	public void onInfoBtn1(){
		string to = "support@mail.example";
		// EscapeURL encodes the subject so it survives inside the mailto query; the body is left
		// empty.
		string subject = WWW.EscapeURL("トイレに急げ！Android");
		string body = string.Empty;
		Application.OpenURL("mailto:" + to + "?subject=" + subject + "&body=" + body);
	}
	
	//開発者一覧
	public void onInfoBtn2(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper&hl=ja");
	}
	
	//音のオンオフ
	public void onInfoBtn3(){
		MyAppCommon myApp = MyAppCommon.m_instance;
		myApp.myAudioPlayManager.volOnOffChange();
	}
	
	//他アプリ１
	public void onAnyAppBtn1(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.escapephonebox");
	}
	
	//他アプリ２
	public void onAnyAppBtn2(){
	}
	
	//クレジット１
	public void onCreditsBtn1(){
		Application.OpenURL("http://credits1.example");
	}
	//クレジット２
	public void onCreditsBtn2(){
		Application.OpenURL("http://credits2.example/m2/index.html");
	}
	//クレジット３
	public void onCreditsBtn3(){
		Application.OpenURL("http://credits3.example/");
	}
	//クレジット４
	public void onCreditsBtn4(){
		Application.OpenURL("http://credits4.example/ssse/");
	}
	//クレジット５
	public void onCreditsBtn5(){
		Application.OpenURL("http://credits5.example");
	}
}
