/*
 * Works out which of the five item slots of the parent's ItemNewBar this object is, then forwards
 * taps to that bar's onItemBtn.
 */
using UnityEngine;

public class ItemBarNewItem : MonoBehaviour
{
	public int itemBtnNo;
	private GameObject myOwner ;

	
	// Use this for initialization
	void Start ()
	{
		myOwner = this.gameObject.transform.parent.gameObject;
		ItemNewBar iNewBar = myOwner.GetComponent<ItemNewBar> ();
		 
		// Matches by object identity against item1 to item5; if none matches, itemBtnNo keeps its
		// prior value.
		if(this.gameObject == iNewBar.item1 ){
			itemBtnNo = 1;
		}else if(this.gameObject == iNewBar.item2){
			itemBtnNo = 2;	
		}else if(this.gameObject == iNewBar.item3){
			itemBtnNo = 3;	
		}else if(this.gameObject == iNewBar.item4){
			itemBtnNo = 4;	
		}else if(this.gameObject == iNewBar.item5){
			itemBtnNo = 5;	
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
		iNewBar.onItemBtn(this);
	}
}
