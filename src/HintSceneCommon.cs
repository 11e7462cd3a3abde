using UnityEngine;

public class HintSceneCommon : MonoBehaviour
{
	public GameObject hintSprite ;
	// Use this for initialization
	void Start ()
	{
		GameCommon gameCommon = GameCommon.m_instance;
		// Status 1 blocks the home button while the hint is open.
		gameCommon.gameStatus = 1 ;
		
		//アトラスからヒント画像を取得
		Sprite[] atlasSprites;
        atlasSprites = Resources.LoadAll<Sprite>("Sprite/HintSpriteAtlas");
		
		//ヒント番号 nowMapNo * 10 + objId
		//オブジェクトIDを取得
		SpriteRenderer myRender = hintSprite.GetComponent<SpriteRenderer>();

		//対象のスプライトを取得 同じ名前のスプライトを選択
		string hintFileName = "hint_parts"+gameCommon.nowMapNo+"_"+ gameCommon.event_data.id_no;
		Sprite nextSprite = null;
		
		// If several sprites share the name, the last match wins. With no match, the existing
		// sprite stays.
		foreach (Sprite sprite in atlasSprites) {
			if(hintFileName == sprite.name){
				nextSprite = sprite;
			}
		}	

		if(null != nextSprite){
			myRender.sprite = nextSprite;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
