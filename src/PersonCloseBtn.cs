/*
 * Closes the person view it belongs to when tapped, but only once that view's waitFlag is set.
 */
using UnityEngine;

public class PersonCloseBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
		GameObject parent = gameObject.transform.parent.gameObject;
		FirstPerson1Scene firstPersonScript = parent.GetComponent<FirstPerson1Scene> ();
		// Before destroying the view, it sets the game status back to 0 and turns the command key
		// view's collider back on so that view takes taps again.
		if (firstPersonScript.waitFlag) {
			GameCommon gameCommon = GameCommon.m_instance;
			gameCommon.gameStatus = 0;
			gameCommon.commandKeyView.GetComponent<BoxCollider2D>().enabled = true;
			Destroy (parent);
		}
	}
}
