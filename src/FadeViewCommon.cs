/*
 * endFadeIn collects garbage, then uses nextStatus to either advance the stage through GameCommon
 * (0) or load one of four end scenes (1 to 4).
 */
using UnityEngine;
using System;

public class FadeViewCommon : MonoBehaviour {

	public int nextStatus;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void endFadeIn() {
		GC.Collect();
		
		if (nextStatus == 0) {
			GameCommon gameCommon = GameCommon.m_instance;
			gameCommon.setNextStage();

		} else if (nextStatus == 1) {
			Application.LoadLevel("BadEndScene");
			
		} else if (nextStatus == 2) {
			Application.LoadLevel("NormalEndMessageScene");
			
		} else if (nextStatus == 3) {
			Application.LoadLevel("TrueEndMessageScene");
			
		} else if (nextStatus == 4) {
			Application.LoadLevel("TrueEndScene");
		}
		
		// Reset so that a later fade without a new value advances the stage.
		nextStatus = 0;
	}
	
	void endFadeOut() {
		
	}

}
