using UnityEngine;

/// <summary>
/// Tapping its collider sends the check action to GameCommon.
/// </summary>
public class CheckBtn : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDown()
	{
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.onCheckBtn ();

	}

	/// <summary>
	/// Empty; it is there only so an animation event with this name finds a receiver.
	/// </summary>
	void endAnime2()
	{
	}

}
