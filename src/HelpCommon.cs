using UnityEngine;


public class HelpCommon : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
	//前のページに戻るとき
	public void onBtn1 ()
	{
		// Plays menu sound 2 before the scene switch, as the other menu buttons do.
		MyAppCommon myApp = MyAppCommon.m_instance;
		myApp.myAudioPlayManager.playMenuSe(2);


		Application.LoadLevel ("HomeScene");
		
	}
}
