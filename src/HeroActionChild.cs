using UnityEngine;

/// <summary>
/// Sits on the animated child of the hero action prefab. The parent is the prefab instance that
/// gets destroyed.
/// </summary>
public class HeroActionChild : MonoBehaviour
{
	public GameObject heroSpriteChild;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Invoked by name when the event animation ends. heroSpriteChild must already have been set by
	/// startEventAnime. This method shows the hero again, destroys the whole prefab instance, then
	/// notifies GameCommon.
	/// </summary>
	void actionEnd1 ()
	{
		//キャラを表示に戻す
		HeroSpriteScript _HeroSpriteScript = heroSpriteChild.GetComponent<HeroSpriteScript>();
		_HeroSpriteScript.endEventAnime();	
		//このオブジェクトを破棄する
		GameObject obj = this.gameObject.transform.parent.gameObject;
		Destroy (obj);
		
		//中央操作クラスに通知
		GameCommon gameCommon = GameCommon.m_instance ;
		gameCommon.endActionNormal();
	}
}
