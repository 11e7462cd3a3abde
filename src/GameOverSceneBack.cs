/*
 * Shows one randomly chosen game-over message, blocks taps until endFadeIn runs, then starts the
 * message and next-prompt animations; a later tap calls onTouchBack on the GameOverSceneCommon of
 * the parent object, which hands play back to GameCommon.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using LitJson;

public class GameOverSceneBack : MonoBehaviour
{
	/// <summary>
	/// False until endFadeIn runs; OnMouseDown ignores taps while it is false.
	/// </summary>
	private bool fadeEndFlag;
	public GameObject mesText;
	public GameObject nextText;
	
	// Use this for initialization
	void Start ()
	{
		fadeEndFlag = false;
		
		//sizeにも反映させる　意味ないけど・・・
		gameObject.transform.localScale = new Vector3(
			Screen.width/2,
			Screen.height/2,
			1);//奥行きは表示上関係ない
		
		
		var myMesList = new List<string> ();
		myMesList.Add ("神様・・・");
		myMesList.Add ("その後、彼の姿を見た者はいない・・・");
		myMesList.Add ("前の駅で降りるんだった・・・");
		myMesList.Add ("朝、牛乳飲んだ時から分かってたよ・・・・");
		myMesList.Add ("午前休、いや、全休下さい・・・");
		myMesList.Add ("この波は越えられなかった・・・");
		myMesList.Add ("個室が空いてない予感はしてたよ・・・");
		myMesList.Add ("朝、牛乳飲んだ時から分かってたよ・・・・");
		myMesList.Add ("個室が空いてない予感はしてたよ・・・");
		myMesList.Add ("その後、彼の姿を見た者はいない・・・");
		
		
		var _mesText = mesText.GetComponent<Text>();
		// The int overload of Random.Range excludes its upper bound, so this yields one index per
		// entry.
		int rndIndex = UnityEngine.Random.Range(0, myMesList.Count);
		_mesText.text = myMesList[rndIndex];
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDown ()
	{
		if (fadeEndFlag) {
			//動きを再開する
		
			GameObject parentObj = this.gameObject.transform.parent.gameObject;
			// The parent object must carry GameOverSceneCommon, or this call fails.
			GameOverSceneCommon 	_GameOverSceneCommon 	= 	parentObj.GetComponent<GameOverSceneCommon>();
			_GameOverSceneCommon.onTouchBack();
		}
	}
	
	private void endFadeIn ()
	{
		// Shows the interstitial ad and then enables taps; both text objects need an Animator with
		// the state clearMesAnime1.
		NendAdInterstitial.Instance.Show();

		fadeEndFlag = true;
		Animator _mesAnimator 		= 	mesText.GetComponent<Animator>();
		_mesAnimator.Play("clearMesAnime1");
		
		Animator _nextAnimator 		= 	nextText.GetComponent<Animator>();
		_nextAnimator.Play("clearMesAnime1");
	}
}
