using UnityEngine;

public class StartCountTextCommon : MonoBehaviour {
	public GameObject myOwner;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Animation event. myOwner must carry StartCountCommon.
	/// </summary>
	void endAnime()
	{
		StartCountCommon commonScript = myOwner.GetComponent<StartCountCommon> ();
		commonScript.onTouchBack ();
	}
}
