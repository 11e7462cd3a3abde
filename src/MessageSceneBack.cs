using UnityEngine;

public class MessageSceneBack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// A tap on the backdrop is forwarded to the parent message scene.
    /// </summary>
    void OnMouseDown()
    {
        GameObject msg_scene = gameObject.transform.parent.gameObject;
        MessageSceneNewCommon now_common = msg_scene.GetComponent<MessageSceneNewCommon>();
        now_common.onTouchBack();
    }
}
