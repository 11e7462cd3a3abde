using UnityEngine;

public class SelectStageFadeView : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Animation event at the end of fadein, after onStageBtn stored selectStageNo.
	/// </summary>
	void endFadeIn()
	{
		Application.LoadLevel ("GameScene");
	}
}
