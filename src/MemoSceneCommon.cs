/*
 * Runs the memo scene. Start marks the game busy, records the memo for the current map and saves,
 * shows the collected memos and plays the collect animation on this map's memo. When that
 * animation ends, MemoPartsCommon calls memopartsActEnd, which plays the completion effect once
 * every memo has been gathered.
 */
using UnityEngine;
using System.Collections.Generic;

public class MemoSceneCommon : MonoBehaviour {

    public GameObject memo1;
    public GameObject memo2;
    public GameObject memo3;
    public GameObject memo4;
    public GameObject memo5;
    public GameObject memo6;
    public GameObject memo7;
    public GameObject memo8;
    public GameObject memo9;
    public GameObject messageBox;
    public GameObject memoBase;

    private EventSaveDataManager eventSaveDataManager;

	// Use this for initialization
	void Start () {
        GameCommon game_common = GameCommon.m_instance;
        game_common.gameStatus = 1;

        MyAppCommon my_app_common = MyAppCommon.m_instance;
        eventSaveDataManager = my_app_common.eventSaveDataManager;
        // Checked before modMemoFlag below, so it reflects the memos held before this visit.
        if(!eventSaveDataManager.judgeMemoNonGet()){
            messageBox.SetActive(false);
        }

        eventSaveDataManager.modMemoFlag(game_common.nowMapNo);
        eventSaveDataManager.saveData();

        List<GameObject> memo_parts_list = new List<GameObject>();
        memo_parts_list.Add(memo1);
        memo_parts_list.Add(memo2);
        memo_parts_list.Add(memo3);
        memo_parts_list.Add(memo4);
        memo_parts_list.Add(memo5);
        memo_parts_list.Add(memo6);
        memo_parts_list.Add(memo7);
        memo_parts_list.Add(memo8);
        memo_parts_list.Add(memo9);

        // Read after the save, so the current map's memo is already shown. The list is indexed in
        // step with memo1..memo9, so more than nine flags would run past memo_parts_list.
        List<int> memoFlagList = eventSaveDataManager.getMemoFlagList();

        for (int i = 0; i < memoFlagList.Count; i++)
        {
            int flag = memoFlagList[i];
            GameObject obj = memo_parts_list[i];
            if (flag == 0)
            {
                obj.SetActive(false);
            }
            else
            {
                obj.SetActive(true);
            }
        }

        int animeFlag = 0;
        // The memo for map N is memo_parts_list[N - 5], so map 7 animates memo3; any map outside
        // 5..13 falls back to index 0.
        switch (game_common.nowMapNo)
        {
            case 5:
                animeFlag = 0;
                break;
            case 6:
                animeFlag = 1;
                break;
            case 7:
                animeFlag = 2;
                break;
            case 8:
                animeFlag = 3;
                break;
            case 9:
                animeFlag = 4;
                break;
            case 10:
                animeFlag = 5;
                break;
            case 11:
                animeFlag = 6;
                break;
            case 12:
                animeFlag = 7;
                break;
            case 13:
                animeFlag = 8;
                break;
            default:
                break;
        }

        Animator now_animator = memo_parts_list[animeFlag].GetComponent<Animator>();
        now_animator.Play("smemoAction1");
    }
	
	// Update is called once per frame
	void Update () {

    }

    public void memopartsActEnd()
    {
        // When every memo is held, this plays SE 36 and the base animation; otherwise the scene
        // stays as it is.
        if (eventSaveDataManager.judgeMemoAllGet())
        {
            MyAppCommon my_app_common = MyAppCommon.m_instance;
            my_app_common.myAudioPlayManager.playSe(36);
            Animator now_animator = memoBase.GetComponent<Animator>();
            now_animator.Play("memobaseAction1");
        }
    }
}
