using UnityEngine;

public class TrueFadeView : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void fadeEnd()
	{
		MyAppCommon myApp = MyAppCommon.m_instance;
		// Fixed stage 18 is selected before GameScene loads.
		myApp.selectStageNo = 18;
		Application.LoadLevel ("GameScene");
	}
}
