using UnityEngine;

public class StageButton : MonoBehaviour {
	//どのステージか
	public int stageNo;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// SelectStageCommon must be on the direct parent. It assigns stageNo at Start.
	/// </summary>
	void OnMouseDown()
	{
		GameObject parent = gameObject.transform.parent.gameObject;
		SelectStageCommon selectScript = parent.GetComponent<SelectStageCommon> ();
		selectScript.onStageBtn(stageNo);
	}
}
