/*
 * Keeps the player's collected items and shows them five to a page in five slot objects, with left
 * and right arrows for paging. itemGet and the two removal methods change getItemList and then
 * call barDispChange. barDispChange recomputes the page count, shows or hides the arrows, clears
 * any equipped item and redraws the slots. Tapping a slot equips or unequips its item and may open
 * the close-up scene, which reads watchItemData. initMyView must run before the list methods,
 * since it creates getItemList.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemNewBar : MonoBehaviour
{
    public string prefKey;

    public GameObject item1;
    public GameObject item2;
    public GameObject item3;
    public GameObject item4;
    public GameObject item5;

    public GameObject l_arrow;
    public GameObject r_arrow;

    /// <summary>
    /// Highlight frame that is moved onto the equipped slot; it is hidden whenever equipItemNo is
    /// 0.
    /// </summary>
    public GameObject itemWaku;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {

    }

    public void onItemBtn(ItemBarNewItem btn)
    {
        GameCommon game_common = GameCommon.m_instance;
        // Taps are ignored unless gameStatus is 0; the close-up and message scenes set it to 1 or
        // 2 while they are open.
        if (game_common.gameStatus != 0)
        {
            return;
        }
        
        if(game_common.nowMapNo == 2)
        {
            game_common.stage2TutoDisp();
        }

        // Maps the slot to a list index: on page 2, slot 3 gives (1 * 5) + 3 - 1 = 7.
        ItemNewData x = getItemList[((nowPageNo - 1) * 5) + btn.itemBtnNo-1];
        MyAppCommon my_app_common = MyAppCommon.m_instance;
        // Tapping the item that is already equipped unequips it; any other item moves the
        // highlight frame onto that slot and, unless its watch_no is STAT_ITEM_NO_WATCH, opens
        // its close-up with the command key off.
        if (equipItemNo == x.id_no)
        {
            my_app_common.myAudioPlayManager.playMenuSe(4);
            equipItemNo = 0;
            itemWaku.SetActive(false);
        }
        else
        {
            my_app_common.myAudioPlayManager.playMenuSe(4);
            equipItemNo = x.id_no;
            itemWaku.SetActive(true);
            itemWaku.transform.position = btn.transform.position;
            if (x.watch_no != DefinesCommon.STAT_ITEM_NO_WATCH)
            {
                watchItemData = x;
                game_common.commandKeyView.GetComponent<BoxCollider2D>().enabled = false;
                UnityEngine.Application.LoadLevelAdditive("ItemWatchScene1");
            }
        }
    }

    public void onArrowBtn(ItemBarArrow arrow)
    {
        // arrowNo 1 pages back and any other value pages forward, each clamped to 1..maxPageNo;
        // the redraw runs even when the page does not change, so the equipped item is cleared
        // either way.
        if(arrow.arrowNo == 1)
        {
            if(nowPageNo > 1)
            {
                nowPageNo--;
            }

        }
        else
        {
            if(nowPageNo < maxPageNo)
            {
                nowPageNo++;
            }
        }
        barDispChange();
    }

    private void barDispChange()
    {
        // Integer division rounds toward zero, so 0 items give 1 page, 5 give 1, 6 give 2 and 11
        // give 3.
        maxPageNo = ((getItemList.Count - 1) / 5) + 1;
        if(nowPageNo > 1)
        {
            l_arrow.SetActive(true);
        }
        else
        {
            l_arrow.SetActive(false);
        }

        if(nowPageNo < maxPageNo)
        {
            r_arrow.SetActive(true);
        }
        else
        {
            r_arrow.SetActive(false);
        }

        // Every redraw drops the equipped item, because the slot under the frame may now hold a
        // different item.
        equipItemNo = 0;
        itemWaku.SetActive(false);

        List<GameObject> item_parts_list = new List<GameObject>();
        item_parts_list.Add(item1);
        item_parts_list.Add(item2);
        item_parts_list.Add(item3);
        item_parts_list.Add(item4);
        item_parts_list.Add(item5);

        Sprite[] sprite_array = Resources.LoadAll<Sprite>("Sprite/ItemSpriteAtlas");

        //ここから表示アイテムの制御
        int itemCount = 0;
        // Number of items on this page, capped at 5: with 12 items, page 3 gets 12 - 10 = 2, and
        // the loop covers indexes 10 and 11.
        int getCount = getItemList.Count - ((nowPageNo - 1) * 5);
        if(getCount > 5)
        {
            getCount = 5;
        }
        for (int i = (nowPageNo - 1) * 5; i < getCount+((nowPageNo-1) * 5); i++)
        {
            GameObject now_item_parts = item_parts_list[itemCount];
            ItemNewData now_item_data = getItemList[i];
            now_item_parts.SetActive(true);
            string img_str = "item" + now_item_data.image_no.ToString();
            Sprite now_sprite = null;
            // Scans the whole atlas by name, so the last sprite named item plus image_no wins;
            // with no match the slot is shown with a null sprite.
            foreach (Sprite x in sprite_array)
            {
                if (img_str == x.name)
                {
                    now_sprite = x;
                }
            }
            //spriteの割り当て
            SpriteRenderer now_sprite_renderer = now_item_parts.GetComponent<SpriteRenderer>();
            now_sprite_renderer.sprite = now_sprite;

            itemCount++;
        }
        //つかっていないバーの非表示
        for (int i = itemCount; i < item_parts_list.Count; i++)
        {
            GameObject now_item_parts = item_parts_list[i];
            now_item_parts.SetActive(false);
        }
    }

    public void itemGet(ItemNewData item_data)
    {
        getItemList.Add(item_data);
        barDispChange();
    }

    /// <summary>
    /// Consumes the item only when it is the equipped one: it removes the item from the list by
    /// id_no, clears the frame and redraws. Otherwise it changes nothing and returns false.
    /// </summary>
    public bool itemOwnJudge(ItemNewData item_data)
    {
        if (equipItemNo == item_data.id_no)
        {
            ItemNewData item = null;
            foreach (ItemNewData x in getItemList)
            {
                if (x.id_no == item_data.id_no)
                {
                    item = x;
                }
            }
            getItemList.Remove(item);

            equipItemNo = 0;
            itemWaku.SetActive(false);
            barDispChange();
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Consumes an owned item whether or not it is equipped; a match also clears the equip state,
    /// and the list is redrawn only when a match was removed.
    /// </summary>
    public bool itemOwnNoEquipJudge(ItemNewData item_data)
    {
        bool flag = false;
        ItemNewData item = null;
        foreach (ItemNewData x in getItemList)
        {
            if (x.id_no == item_data.id_no)
            {
                item = x;
               
                equipItemNo = 0;
                itemWaku.SetActive(false);
                flag = true;
            }
        }
        if (flag)
        {
            getItemList.Remove(item);
            barDispChange();
        }
        return flag;
    }

    public bool itemOwnCheck(ItemNewData item_data)
    {
        if(equipItemNo == item_data.id_no)
        {
            return true;
        }else
        {
            return false;
        }
    }

    public bool itemOwnNoEquipCheck(ItemNewData item_data)
    {
        foreach (ItemNewData x in getItemList)
        {
            if(x.id_no == item_data.id_no)
            {
                return true;
            }
        }
        return false;
    }

    public GameObject itemWatchView;
    public ItemNewData watchItemData;
    /// <summary>
    /// id_no of the equipped item, with 0 meaning nothing is equipped.
    /// </summary>
    private int equipItemNo;
    private int nowPageNo;
    private int maxPageNo;

    private List<ItemNewData> getItemList;

    public void initMyView()
    {
        // getItemList is created here, so itemGet and the other list methods act on a null list
        // until this has run.
        getItemList = new List<ItemNewData>();
        prefKey = "getItemList";
        equipItemNo = 0;
        nowPageNo = 1;
        maxPageNo = 1;

        itemWaku.SetActive(false);
        l_arrow.SetActive(false);
        r_arrow.SetActive(false);

        List<GameObject> item_parts_list = new List<GameObject>();
        item_parts_list.Add(item1);
        item_parts_list.Add(item2);
        item_parts_list.Add(item3);
        item_parts_list.Add(item4);
        item_parts_list.Add(item5);

        for (int i = 0; i < item_parts_list.Count; i++)
        {
            GameObject now_item_parts = item_parts_list[i];
            now_item_parts.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the equip state, hides all five slots and starts an empty list; nowPageNo, maxPageNo
    /// and the arrows keep their values until the next barDispChange.
    /// </summary>
    public void stageInit()
    {
        equipItemNo = 0;
        itemWaku.SetActive(false);
        List<GameObject> item_parts_list = new List<GameObject>();
        item_parts_list.Add(item1);
        item_parts_list.Add(item2);
        item_parts_list.Add(item3);
        item_parts_list.Add(item4);
        item_parts_list.Add(item5);

        for (int i = 0; i < item_parts_list.Count; i++)
        {
            GameObject now_item_parts = item_parts_list[i];
            now_item_parts.SetActive(false);
        }

        getItemList = new List<ItemNewData>();
    }
}
