using UnityEngine;

public class TrueEndMessageBack : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Animation event. Expects TrueEndMessageCommon two levels up. Enables tapping and the arrow.
	/// </summary>
	void actionEnd()
	{
		GameObject parent = gameObject.transform.parent.gameObject;
		GameObject secondParent = parent.transform.parent.gameObject;
		TrueEndMessageCommon trueEndMessage = secondParent.GetComponent<TrueEndMessageCommon> ();
		trueEndMessage.touchFlag = true;
		trueEndMessage.nextArrow.SetActive (true);
	}
}
