/*
 * Shows the start caption for the current map number and plays an animation chosen by that number.
 * When another object later calls onTouchBack, the game's count process starts and this object is
 * removed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class StartCountCommon : MonoBehaviour {
	public GameObject startText;
	// Use this for initialization
	void Start () {
		GameCommon gameCommon = GameCommon.m_instance;
		//NowStage_stage_noのテキスト変更
		List<string> stage_noList = new List<string>{"STAGE1 START!","STAGE2 START!","STAGE3 START!","STAGE4 START!","STAGE5 START!","STAGE6 START!",
			"STAGE7 START!","STAGE8 START!","STAGE9 START!","STAGE10 START!","STAGE11 START!","STAGE12 START!","STAGE13 START!","STAGE14 START!",
			"STAGE15 START!","STAGE16 START!","STAGE17 START!","STAGE18 START!","STAGE19 START!","STAGE20 START!","STAGE21 START!","STAGE22 START!",
			"STAGE23 START!","STAGE24 START!","STAGE25 START!"
		};
		Text text = startText.GetComponent<Text> ();
		Animator anm = startText.GetComponent<Animator> ();
		// Map numbers above 25 get no caption and animation dayAnime0, 25 uses dayAnime2, and
		// lower numbers use dayAnime1. The caption is list entry nowMapNo-1, so map 3 shows the
		// third entry.
		if (gameCommon.nowMapNo > 25) {
			text.text = string.Empty;
			anm.Play ("dayAnime0");
		} else if (gameCommon.nowMapNo == 25) {
			text.text = stage_noList [gameCommon.nowMapNo - 1];
			anm.Play ("dayAnime2");
		} else {
			text.text = stage_noList [gameCommon.nowMapNo - 1];
			anm.Play ("dayAnime1");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void onTouchBack()
	{
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.startCountProcess ();
		// Destroying itself after the hand-off means the count process is started only once per
		// caption.
		Destroy (gameObject);
	}
}
