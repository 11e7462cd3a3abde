using UnityEngine;

public class HintCloseBtn : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
	
	void OnMouseDown () {
		GameCommon gameCommon = GameCommon.m_instance;
		// Status 0 is what HomeReturnBtn requires, so closing the hint allows leaving again.
		gameCommon.gameStatus = 0 ;

		//ヒントを閉じる
		GameObject parent = this.gameObject.transform.parent.gameObject;
		// Destroys the parent, which is the whole hint view, not just this button.
		Destroy(parent);
	}
}
