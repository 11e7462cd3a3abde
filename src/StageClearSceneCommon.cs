using UnityEngine;
using UnityEngine.UI;

public class StageClearSceneCommon : MonoBehaviour {
	// Use this for initialization
	void Start () {
		MyAppCommon myApp = MyAppCommon.m_instance;
		myApp.myAudioPlayManager.playBackMusic (3);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Advances the stage and restores the command key collider before this overlay is destroyed.
	/// </summary>
	public void onTouchBack()
	{
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.setNextStage ();
		gameCommon.commandKeyView.GetComponent<BoxCollider2D>().enabled = true;
		Destroy (gameObject);
	}
}
