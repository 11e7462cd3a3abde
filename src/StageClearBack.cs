using UnityEngine;

public class StageClearBack : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Animation event. Advances the stage, then removes this overlay.
	/// </summary>
	void fadeEnd()
	{
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.setNextStage();
		Destroy (gameObject);
	}
}
