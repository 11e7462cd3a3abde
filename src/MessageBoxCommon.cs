using UnityEngine;

public class MessageBoxCommon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Animation event: tells the parent message scene that the text animation has finished, which
    /// lets a tap advance the text.
    /// </summary>
    private void actionEnd()
    {
        GameObject parent_obj = gameObject.transform.parent.gameObject;
        MessageSceneCommon now_common = parent_obj.GetComponent<MessageSceneCommon>();
        now_common.messageAnimeEnd();
    }
}
