using UnityEngine;

public class ItemBarArrow : MonoBehaviour
{

	// Use this for initialization
	public int arrowNo ;//1左 2右
	private GameObject myOwner;
	void Start ()
	{
		// The parent must carry ItemNewBar, which is read again on every tap.
		myOwner = this.gameObject.transform.parent.gameObject;
		ItemNewBar iNewBar = myOwner.GetComponent<ItemNewBar> ();
		 // The number is set by matching this object against the owner's l_arrow or r_arrow
		 // references. If neither matches, the value set in the inspector is kept.
		 if(this.gameObject == iNewBar.l_arrow ){
			arrowNo = 1;
		}else if(this.gameObject == iNewBar.r_arrow){
			arrowNo = 2;	
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDown ()
	{
		 
		//ここはオーナスプリクトのインスタンスを取って渡す
		ItemNewBar iNewBar = myOwner.GetComponent<ItemNewBar> ();
		// Passes itself so the owner can read arrowNo.
		iNewBar.onArrowBtn(this);
	}
}
