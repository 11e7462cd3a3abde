/*
 * Shows an event's message as a run of sprite pages on the mesbox child of textSprite. Each page
 * plays an animation, and taps are ignored until MessageBoxCommon.actionEnd calls messageAnimeEnd.
 * The next tap loads page mesIndex + 1, and when no such page exists the scene restores gameStatus
 * 0 and destroys itself.
 */
using UnityEngine;

public class MessageSceneCommon : MonoBehaviour {

    public GameObject textSprite;
    private GameObject mesBox;
    private Animator animator;
    private int mesIndex;
    public bool mesAnime;

	// Use this for initialization
	void Start () {
        GameCommon game_common = GameCommon.m_instance;
        game_common.gameStatus = 1;

        mesBox = textSprite.transform.FindChild("mesbox").gameObject;
        animator = textSprite.GetComponent<Animator>();
        mesIndex = 1;

        mesChange();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary> mesboxの表示メッセージを次の画像に切り替える。無ければfalseを返す。 </summary>
    private bool mesChange()
    {
        GameCommon game_common = GameCommon.m_instance;
        Sprite[] sprite_array = Resources.LoadAll<Sprite>("Sprite/MesBoxSpriteAtlas");
        SpriteRenderer mesSprite = mesBox.GetComponent<SpriteRenderer>();
        string imgStr = string.Empty;
        if (game_common.event_data.event_status != DefinesCommon.MAIN_EVENT_MES_ITEMUSE)
        {
            // Sprite names follow mes{map}_{id}_{page}: map 3, id_no 4, page 1 gives mes3_4_1;
            // item-use messages take id2_no instead.
            imgStr = "mes" + game_common.nowMapNo.ToString() + "_" + game_common.event_data.id_no.ToString() + "_" + mesIndex.ToString();
        }
        else
        {
            imgStr = "mes" + game_common.nowMapNo.ToString() + "_" + game_common.event_data.id2_no.ToString() + "_" + mesIndex.ToString();
        }
        Sprite now_sprite = null;
        foreach (Sprite x in sprite_array)
        {
            if (imgStr == x.name)
            {
                now_sprite = x;
            }
        }
        // A missing page returns false, which onTouchBack treats as the end of the message.
        if (now_sprite != null)
        {
            mesSprite.sprite = now_sprite;
            mesAnime = true;
            string animeStr = "messageAnime1";
            if(game_common.event_data.event_status != DefinesCommon.MAIN_EVENT_MES_ITEMUSE)
            {
                // Events other than item-use messages pick messageAnime followed by id2_no;
                // item-use messages always use messageAnime1.
                animeStr = "messageAnime" + game_common.event_data.id2_no.ToString();
            }
            animator.Play(animeStr);
            return true;
        }
        return false;
    }
    public void onTouchBack()
    {
        if (!mesAnime)
        {
            mesIndex++;
            if (!mesChange())
            {
                GameCommon game_common = GameCommon.m_instance;
                game_common.gameStatus = 0;

                if (game_common.event_data.event_status != DefinesCommon.MAIN_EVENT_MES_ITEMUSE)
                {
                    // checkCommon runs only for events other than item-use messages.
                    game_common.checkCommon();
                }

                // Command key taps are turned back on before both objects are destroyed.
                game_common.commandKeyView.GetComponent<BoxCollider2D>().enabled = true;
                Destroy(this.gameObject);
                Destroy(textSprite);
            }
        }
    }

    public void messageAnimeEnd()
    {
        mesAnime = false;
        animator.Play("messageAnime0");
    }
}
