using UnityEngine;

/// <summary>
/// Has only empty Unity hooks.
/// </summary>
public class AidType : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
