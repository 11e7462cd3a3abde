using UnityEngine;

public class MapSpriteCommon : MonoBehaviour {

    public Vector2 mapPoint
    {
        get;
        set;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
