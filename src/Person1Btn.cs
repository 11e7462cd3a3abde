using UnityEngine;

public class Person1Btn : MonoBehaviour {
	//どの人ボタンか
	public int btnNo;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
		GameObject parent = gameObject.transform.parent.gameObject;
		FirstPerson1Scene firstPersonScript = parent.GetComponent<FirstPerson1Scene> ();
		// The coroutine runs on this button, so it stops if this object is destroyed or disabled.
		StartCoroutine(firstPersonScript.onPersonBtn(gameObject));

	}
	/// <summary>
	/// Animation event. Returns to the idle state.
	/// </summary>
	void endAnime()
	{
		Animator animator = gameObject.GetComponent<Animator> ();
		animator.Play ("person1Action0");
	}
}
