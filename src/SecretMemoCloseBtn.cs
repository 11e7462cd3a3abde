using UnityEngine;

public class SecretMemoCloseBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
		// gameStatus goes back to 0 before the memo panel is destroyed.
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.gameStatus = 0;
		GameObject parent = gameObject.transform.parent.gameObject;
		Destroy (parent);
	}
}
