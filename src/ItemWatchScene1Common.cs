/*
 * Drives the item close-up scene loaded by ItemNewBar. Start marks the game busy with gameStatus
 * 2, registers this object as itemWatchView, copies watchItemData and then draws the item sprite.
 * Taps forwarded by ItemWatchParts go to itemTouchEvent, whose behaviour is chosen by the item's
 * watch_no.
 */
using UnityEngine;

public class ItemWatchScene1Common : MonoBehaviour {

    public GameObject itemSprite;
    private ItemNewData myItemData;
    private int watchStatus;
    private bool changeFlag;

    public GameObject watch12_sub1;
    /// <summary>
    /// Blocks repeat taps in mode 2 until ItemWatchSub1.endAnime1 clears it when its animation
    /// ends.
    /// </summary>
    public bool subAnimeFlag;

    private MyAppCommon myAppCommon;

    // Use this for initialization
    void Start () {
        myAppCommon = MyAppCommon.m_instance;
        GameCommon game_common = GameCommon.m_instance;
        game_common.gameStatus = 2;
        game_common.itemBar.itemWatchView = gameObject;
        myItemData = game_common.itemBar.watchItemData;

        initMyScene();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void initMyScene()
    {
        // watch_no 1 means tapping flips the picture, and 2 means tapping plays a sound and
        // possibly a sub-animation; other values make taps do nothing.
        watchStatus = myItemData.watch_no;
        changeFlag = false;
        subAnimeFlag = false;

        Sprite[] sprite_array = Resources.LoadAll<Sprite>("Sprite/ItemWatchSpriteAtlas");
        string img_str = "itemWatch" + myItemData.image_no.ToString();
        Sprite now_sprite = null;
        foreach (Sprite x in sprite_array)
        {
            if (img_str == x.name)
            {
                now_sprite = x;
            }
        }
        //spriteの割り当て
        SpriteRenderer item_sprite_renderer = itemSprite.GetComponent<SpriteRenderer>();
        item_sprite_renderer.sprite = now_sprite;
    }

    public void itemTouchEvent()
    {
        if(watchStatus == 1)
        {
            myAppCommon.myAudioPlayManager.playSe(1);
            Sprite[] sprite_array = Resources.LoadAll<Sprite>("Sprite/ItemWatchSpriteAtlas");
            string img_str = null;
            // changeFlag tracks which picture is showing, so taps alternate between the itemWatch
            // plus image_no sprite and the same name with _1 appended.
            if (changeFlag)
            {
                img_str = "itemWatch" + myItemData.image_no.ToString();
                changeFlag = false;
            }
            else
            {
                img_str = "itemWatch" + myItemData.image_no.ToString() + "_1";
                changeFlag = true;
            }
            Sprite now_sprite = null;
            foreach (Sprite x in sprite_array)
            {
                if (img_str == x.name)
                {
                    now_sprite = x;
                }
            }
            //spriteの割り当て
            SpriteRenderer item_sprite_renderer = itemSprite.GetComponent<SpriteRenderer>();
            item_sprite_renderer.sprite = now_sprite;
        }else if(watchStatus == 2 && !subAnimeFlag)
        {
            myAppCommon.myAudioPlayManager.playSe(34);
            subAnimeFlag = true;
            // Only stage 9 item 1 spawns the sub-animation; for any other item subAnimeFlag stays
            // set, so the sound plays once per opening.
            if (myItemData.stage_no == 9 && myItemData.id_no == 1)
            {
                GameObject now_sub_anime = (GameObject)Instantiate(watch12_sub1);
                // Parented to this object so that endAnime1 can find this component through its
                // parent.
                now_sub_anime.transform.parent = transform;
                Animator now_anime = now_sub_anime.GetComponent<Animator>();
                now_anime.Play("watch12Action1");
            }
        }
    }
}
