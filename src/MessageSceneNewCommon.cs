/*
 * Shows an event's message as text typed out one character at a time into a UI Text. Lines come
 * from speak_text_list by map, then event id, then line index, and Update reveals them.
 * MessageSceneBack forwards taps to onTouchBack, which moves on only after the current line is
 * fully shown and ends the scene after the last line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MessageSceneNewCommon : MonoBehaviour {

    private int mesIndex;
    private bool mesDispFlag;
    private int nextTime;
    private int mesLength;
    private string dispMessage;
    private Text mesBox;

    private List<List<List<string>>> speak_text_list;
    public GameObject mesText;
    // Use this for initialization
    void Start () {
        MyAppCommon my_app_common = MyAppCommon.m_instance;
        speak_text_list = my_app_common.xmlDataManager.speak_text_list;

        GameCommon game_common = GameCommon.m_instance;
        game_common.gameStatus = 1;

        mesIndex = 0;
        mesDispFlag = false;
        nextTime = 0;
        mesLength = 0;

        mesBox = mesText.GetComponent<Text>();
        mesBox.text = string.Empty;

        mesChange();
    }
	
	// Update is called once per frame
	void Update () {
        if (!mesDispFlag)
        {
            // Adds one character every second frame, so a 5-character line is fully shown after 10
            // frames. Taps are accepted from frame 12, when mesLength is reset to 0 for the next
            // line.
            nextTime++;
            if (nextTime == 2)
            {
                nextTime = 0;
                if (mesLength < dispMessage.Length)
                {
                    mesLength++;
                    mesBox.text = dispMessage.Substring(0, mesLength);
                }
                else
                {
                    mesLength = 0;
                    mesDispFlag = true;
                }
            }
        }
	}

    /// <summary> 次の表示メッセージをlistから取得する。無ければfalseを返す。 </summary>
    private bool mesChange()
    {
        GameCommon game_common = GameCommon.m_instance;
        // The lists are 0-based, so map 1 and id_no 1 read index 0 of each level; id_no 0 or a map
        // beyond the list throws.
        List<List<string>> spot_data = speak_text_list[game_common.nowMapNo - 1];
        List<string> spot_talk;
        if (game_common.event_data.event_status != DefinesCommon.MAIN_EVENT_MES_ITEMUSE)
        {
            spot_talk = spot_data[game_common.event_data.id_no - 1];
        }
        else
        {
            spot_talk = spot_data[game_common.event_data.id2_no - 1];
        }

        // Going past the last line returns false and leaves dispMessage as it was.
        if (spot_talk.Count > mesIndex)
        {
            dispMessage = spot_talk[mesIndex];
            mesDispFlag = false;
            return true;
        }
        return false;
    }

    public void onTouchBack()
    {
        if (mesDispFlag)
        {
            mesIndex++;
            if (!mesChange())
            {
                GameCommon game_common = GameCommon.m_instance;
                game_common.gameStatus = 0;

                //マップ1のイベント19終了時にSEを再生
                if (game_common.nowMapNo == 1 && game_common.event_data.event_no == 19)
                {
                    MyAppCommon my_common = MyAppCommon.m_instance;
                    my_common.myAudioPlayManager.playSe(19);
                }

                // Item-use messages skip checkCommon; the command key collider is re-enabled in
                // every case.
                if (game_common.event_data.event_status != DefinesCommon.MAIN_EVENT_MES_ITEMUSE)
                {
                    game_common.checkCommon();
                }

                game_common.commandKeyView.GetComponent<BoxCollider2D>().enabled = true;
                Destroy(this.gameObject);
            }
        }
    }
}
