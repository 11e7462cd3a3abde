using UnityEngine;

public class MapSpriteChildCommon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Animation event: returns the sprite to the "mapAnime0" state when a clip ends.
    /// </summary>
    private void endAnime()
    {
        Animator now_animator = gameObject.GetComponent<Animator>();
        now_animator.Play("mapAnime0");
    }
}
