using UnityEngine;

public class ItemWatchParts : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Forwards a tap on the item picture to the close-up controller on the parent object.
    /// </summary>
    void OnMouseDown()
    {
        GameObject main_common = gameObject.transform.parent.gameObject;
        ItemWatchScene1Common now_common = main_common.GetComponent<ItemWatchScene1Common>();
        now_common.itemTouchEvent();   
    }
}
