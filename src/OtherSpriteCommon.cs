using UnityEngine;

public class OtherSpriteCommon : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Animation event. Hides the parent and returns gameStatus to 0.
	/// </summary>
	void actionEnd1()
	{
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.gameStatus = 0;
		GameObject parent = gameObject.transform.parent.gameObject;
		parent.SetActive (false);
	}
	/// <summary>
	/// Hides the parent, leaving gameStatus unchanged.
	/// </summary>
	void actionEnd2()
	{
		GameObject parent = gameObject.transform.parent.gameObject;
		parent.SetActive (false);
	}
}
