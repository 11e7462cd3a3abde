using UnityEngine;

public class MemoPartsCommon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Animation event on a memo. It walks two levels up the hierarchy to reach the memo scene and
    /// reports that the memo animation has ended.
    /// </summary>
    private void memoActEnd()
    {
        GameObject parent1 = gameObject.transform.parent.gameObject;
        GameObject parent2 = parent1.transform.parent.gameObject;
        MemoSceneCommon memo_scene_main = parent2.GetComponent<MemoSceneCommon>();
        memo_scene_main.memopartsActEnd();
    }
}
