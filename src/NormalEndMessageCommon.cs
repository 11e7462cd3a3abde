/*
 * Shows the normal ending message with music track 2. A tap starts the fade only once touchFlag
 * has been set, which another object does when its animation ends.
 */
using UnityEngine;

public class NormalEndMessageCommon : MonoBehaviour {
	public bool touchFlag;
	public GameObject fadeView;
	public GameObject nextArrow;
	// Use this for initialization
	void Start () {
		touchFlag = false;
		nextArrow.SetActive(false);
		MyAppCommon myApp = MyAppCommon.m_instance;
		myApp.myAudioPlayManager.playBackMusic (2);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
		// Clearing the flag first means repeated taps do nothing while the fade plays.
		if (touchFlag) {
			touchFlag = false;
			Animator anm = fadeView.GetComponent<Animator> ();
			anm.Play ("nfadeAnime1");
		}
	}
}
