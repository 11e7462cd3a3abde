using UnityEngine;

public class ItemWatchCloseBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Closes the close-up view: restores gameStatus 0 so the bar accepts taps again, re-enables
    /// the command key collider, and destroys the parent view object.
    /// </summary>
    void OnMouseDown()
    {
        //statusを0に戻し、アイテムに触れることを可能に
        GameCommon game_common = GameCommon.m_instance;
        game_common.gameStatus = 0;
        game_common.itemBar.itemWatchView = null;

        game_common.commandKeyView.GetComponent<BoxCollider2D>().enabled = true;

        GameObject parent_obj = this.gameObject.transform.parent.gameObject;
        Destroy(parent_obj);
    }
}
