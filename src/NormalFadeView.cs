using UnityEngine;

public class NormalFadeView : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Animation event at the end of the fade.
	/// </summary>
	void fadeEnd()
	{
		Application.LoadLevel ("NormalEndScene");
	}
}
