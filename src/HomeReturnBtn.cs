using UnityEngine;

public class HomeReturnBtn : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDown ()
	{
		//移動中なら戻れないように
		GameCommon gameCommon = GameCommon.m_instance;
		
		// Any status other than 0, such as 1 while a hint is open, blocks returning home.
		if (gameCommon.gameStatus != 0) {
			return;	
		}	
		
		MyAppCommon myApp = MyAppCommon.m_instance;
		myApp.myAudioPlayManager.playMenuSe(2);

		Application.LoadLevel ("HomeScene");
	}
}
