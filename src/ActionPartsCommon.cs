/*
 * Ends an action effect by destroying this object's parent, which takes this object with it. The
 * first and third variants also tell the shared GameCommon instance which kind of action ended.
 * layerDawn moves this sprite one sorting step back, e.g. from order 5 to 4.
 */
using UnityEngine;

public class ActionPartsCommon : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void actionEnd1()
	{

		GameObject parent = this.gameObject.transform.parent.gameObject;
		// Destroy takes effect at the end of the frame, so the GameCommon call below still runs.
		Destroy (parent);
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.endActionNormal ();
	}

	void actionEnd2()
	{
		GameObject parent = this.gameObject.transform.parent.gameObject;
		Destroy (parent);
	}

	void actionEnd3()
	{
		GameObject parent = this.gameObject.transform.parent.gameObject;
		Destroy (parent);
		GameCommon gameCommon = GameCommon.m_instance;
		gameCommon.endActionOther1 ();
	}

	void layerDawn()
	{
		SpriteRenderer partsImage  = this.GetComponent<SpriteRenderer> ();
		partsImage.sortingOrder = partsImage.sortingOrder - 1;
	}

}
