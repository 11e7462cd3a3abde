using UnityEngine;

public class TrueEndMessageCommon : MonoBehaviour {
	public bool touchFlag;
	public GameObject fadeView;
	public GameObject nextArrow;
	// Use this for initialization
	void Start () {
		touchFlag = false;
		nextArrow.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnMouseDown()
	{
		// Cleared before the fade, so repeated taps start it once.
		if (touchFlag) {
			touchFlag = false;
			Animator anm = fadeView.GetComponent<Animator> ();
			anm.Play ("tfadeAnime1");
		}

	}

}
