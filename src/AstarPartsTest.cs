using UnityEngine;

/// <summary>
/// Removes its parent when its animation ends.
/// </summary>
public class AstarPartsTest : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void actionEnd()
	{
		GameObject parent = this.gameObject.transform.parent.gameObject;
		Destroy (parent);
	}
		

}
