/*
 * Sets up the stage select screen. Each of the 26 assigned buttons gets its stage number from its
 * list position, plus a sprite and collider state that match its saved stage flag. Tapping a stage
 * stores its number on the shared app object and starts a fade, and the end of that fade loads the
 * game scene. nowFade stops later stage taps and the home button from acting once the fade has
 * begun.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectStageCommon : MonoBehaviour {
	public GameObject stage1;
	public GameObject stage2;
	public GameObject stage3;
	public GameObject stage4;
	public GameObject stage5;
	public GameObject stage6;
	public GameObject stage7;
	public GameObject stage8;
	public GameObject stage9;
	public GameObject stage10;
	public GameObject stage11;
	public GameObject stage12;
	public GameObject stage13;
	public GameObject stage14;
	public GameObject stage15;
	public GameObject stage16;
	public GameObject stage17;
	public GameObject stage18;
	public GameObject stage19;
	public GameObject stage20;
	public GameObject stage21;
	public GameObject stage22;
	public GameObject stage23;
	public GameObject stage24;
	public GameObject stage25;
	public GameObject stage26;
	public GameObject fadeView;
	private bool nowFade;
	private EventSaveDataManager eventSaveDataManager;
	// Use this for initialization
	void Start () {
		// Scales the fade overlay to half the screen size in pixels on each axis, using integer
		// division. For example, a 1080×1920 screen gives 540×960.
		fadeView.transform.localScale = new Vector3(Screen.width/2, Screen.height/2, 1);
		nowFade = false;
		Sprite[] sprites = Resources.LoadAll<Sprite>("Sprite/SelectSpriteAtlas");
		MyAppCommon myApp = MyAppCommon.m_instance;
		eventSaveDataManager = myApp.eventSaveDataManager;
		// The order of this list fixes each button's number: index i becomes stage i+1, so stage1
		// must come first.
		List<GameObject> stageList = new List<GameObject> {stage1, stage2, stage3, stage4, stage5, stage6, stage7, stage8, stage9, stage10,
			stage11, stage12, stage13, stage14, stage15, stage16, stage17, stage18, stage19, stage20,
			stage21, stage22, stage23, stage24, stage25, stage26
		};
		for (int i = 0; i < stageList.Count; i++) {
			GameObject stage = stageList [i];
			StageButton stgBtn = stage.GetComponent<StageButton> ();
			stgBtn.stageNo = i + 1;
			int stageFlag = eventSaveDataManager.getStageFlag (stgBtn.stageNo);
			// Flag 0 shows the still sprite and disables the collider so the button can't be
			// tapped. Flag 1 shows the now sprite and flag 2 the clear sprite. Any other value
			// keeps the button's current sprite but leaves it tappable.
			if (stageFlag == 0) {
				//s_stillの画像に変更
				string spriteName = "stagestill";
				Sprite stillSp = Array.Find (sprites, sprite => sprite.name.Equals (spriteName));
				SpriteRenderer stillSpriteRend = stgBtn.GetComponent<SpriteRenderer> ();
				stillSpriteRend.sprite = stillSp;
				stage.GetComponent<BoxCollider2D>().enabled = false;
			} else {
				stage.GetComponent<BoxCollider2D>().enabled = true;
				if (stageFlag == 1) {
					//s_nowの画像に変更
					string spriteName = "stagenow";
					Sprite nowSp = Array.Find (sprites, sprite => sprite.name.Equals (spriteName));
					SpriteRenderer nowSpriteRend = stgBtn.GetComponent<SpriteRenderer> ();
					nowSpriteRend.sprite = nowSp;
				} else if (stageFlag == 2) {
					string spriteName = "stageclear";
					Sprite clearSp = Array.Find (sprites, sprite => sprite.name.Equals (spriteName));
					SpriteRenderer clearSpriteRend = stgBtn.GetComponent<SpriteRenderer> ();
					clearSpriteRend.sprite = clearSp;
				}
			}
			// Stage 25 shows the now sprite even when cleared, overriding the clear sprite set
			// above.
			if (stgBtn.stageNo == 25){
				if (stageFlag == 2) {
					string spriteName = "stagenow";
					Sprite nowSp = Array.Find (sprites, sprite => sprite.name.Equals (spriteName));
					SpriteRenderer nowSpriteRend = stgBtn.GetComponent<SpriteRenderer> ();
					nowSpriteRend.sprite = nowSp;
				}
			}
			// Stage 26 is numbered and styled like the others, then hidden.
			if (stgBtn.stageNo > 25) {
				stage.SetActive (false);	
			}
		}


	}

	// Update is called once per frame
	void Update () {
		
	}
	//選ぶ
public void onStageBtn(int stage_no)
	{
		// The flag is not reset in this class, so only the first stage tap in this scene counts.
		if (!nowFade) {
			nowFade = true;
			MyAppCommon myApp = MyAppCommon.m_instance;
			myApp.selectStageNo = stage_no;
			myApp.myAudioPlayManager.playMenuSe(2);
			Animator anm = fadeView.GetComponent<Animator>();
			anm.Play ("fadein");
		}
		
	}

	public void onBtn1()
	{
		// Once a stage fade has started, the home button is ignored.
		if (!nowFade) {
			MyAppCommon myApp = MyAppCommon.m_instance;
			myApp.myAudioPlayManager.playMenuSe (2);
			Application.LoadLevel ("HomeScene");
		}
	}
}
