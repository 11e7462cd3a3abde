using UnityEngine;

public class ItemWatchSub1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Runs at the end of the sub-animation. It re-arms the tap reaction on the parent controller,
    /// then removes itself.
    /// </summary>
    private void endAnime1()
    {
        GameObject parent_obj = gameObject.transform.parent.gameObject;
        ItemWatchScene1Common now_main = parent_obj.GetComponent<ItemWatchScene1Common>();
        now_main.subAnimeFlag = false;
        Destroy(gameObject);
    }
}
