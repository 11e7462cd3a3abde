using UnityEngine;

public class FireEffectSortingLayer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}

	void Awake () {
		//「Sorting Layer」がインスペクターで見当たらなければコレを使う
		this.gameObject.GetComponent<Renderer>().sortingLayerName = "mapover";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
