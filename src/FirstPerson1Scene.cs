/*
 * Runs a button-sequence puzzle. Start numbers nine buttons 1 to 9 and sets gameStatus to 1. Each
 * press in onPersonBtn plays a sound and an animation and adds that button's number to a rolling
 * string. The string is then compared with a fixed sequence chosen by the current map number. On a
 * match, input is locked and, after two seconds, gameStatus goes back to 0, the command key
 * collider is enabled again, checkCommon runs and this object is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FirstPerson1Scene : MonoBehaviour {
	
	public GameObject btn1;
	public GameObject btn2;
	public GameObject btn3;
	public GameObject btn4;
	public GameObject btn5;
	public GameObject btn6;
	public GameObject btn7;
	public GameObject btn8;
	public GameObject btn9;
	private string countEventStr;
	public bool waitFlag;
	private MyAppCommon myAppCommon;
	
	public FirstPerson1Scene() {}
	
	// Use this for initialization
	void Start () {
		myAppCommon = MyAppCommon.m_instance;
		
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.gameStatus = 1;
		
		List<GameObject> btnList = new List<GameObject>();
		btnList.Add(btn1);
		btnList.Add(btn2);
		btnList.Add(btn3);
		btnList.Add(btn4);
		btnList.Add(btn5);
		btnList.Add(btn6);
		btnList.Add(btn7);
		btnList.Add(btn8);
		btnList.Add(btn9);
		for (int i=0; i<btnList.Count; i++) {
			GameObject obj = btnList[i];
			Person1Btn btnObj = obj.GetComponent<Person1Btn>();
			// Numbers are 1-based, so the digit a press adds is the button's own number.
			btnObj.btnNo = i + 1;
		}

		countEventStr = string.Empty;
		// True accepts presses; it is cleared on a match so that presses during the two-second
		// wait are ignored.
		this.waitFlag = true;

	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The body runs only when started as a coroutine, because the method is an iterator.
	/// </summary>
	public IEnumerator onPersonBtn(GameObject btn)
	{
		if (waitFlag == true) {
			myAppCommon.myAudioPlayManager.playSe(35);
			
			Animator btn_animator = btn.GetComponent<Animator>();
			btn_animator.Play("person1Action1");
			
			Person1Btn pb = btn.GetComponent<Person1Btn>();
			countEventStr += pb.btnNo.ToString();

			bool clearFlag = false;

			GameCommon gameCommon = GameCommon.m_instance;

			// On any map other than 2, 3 or 4 the string keeps growing without trimming and
			// clearFlag stays false.
			if (gameCommon.nowMapNo == 2) {
				if (countEventStr.Length > 5) {
					// Drops the oldest digit so only the last five presses count: "123456" becomes
					// "23456".
					countEventStr = countEventStr.Remove(0,1);
				}
				if (countEventStr == "95423") {
					clearFlag = true;
				}
				
			} else if (gameCommon.nowMapNo == 3) {
				if (countEventStr.Length > 4) {
					countEventStr = countEventStr.Remove(0,1);
				}
				if (countEventStr == "3214") {
					clearFlag = true;
				}

			} else if (gameCommon.nowMapNo == 4) {
				if (countEventStr.Length > 4) {
					countEventStr = countEventStr.Remove(0,1);
				}
				if (countEventStr == "8162") {
					clearFlag = true;
				}
			}
			
			if (clearFlag) {
				this.waitFlag = false;
				yield return new WaitForSeconds(2);
				
				gameCommon.gameStatus = 0;
				gameCommon.commandKeyView.GetComponent<BoxCollider2D>().enabled = true;
				gameCommon.checkCommon();
				Object.Destroy(gameObject);
			}
		}
	}
}
