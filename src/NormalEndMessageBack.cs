using UnityEngine;

public class NormalEndMessageBack : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Animation event. Expects NormalEndMessageCommon two levels up. Lets the screen take a tap
	/// and shows the arrow.
	/// </summary>
	void actionEnd()
	{
		GameObject parent = gameObject.transform.parent.gameObject;
		GameObject secondParent = parent.transform.parent.gameObject;
		NormalEndMessageCommon normalEndMessage = secondParent.GetComponent<NormalEndMessageCommon> ();
		normalEndMessage.touchFlag = true;
		normalEndMessage.nextArrow.SetActive (true);
	}
}
