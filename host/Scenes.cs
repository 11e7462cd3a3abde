/*
 * Builds each scene's objects in code, in place of scene files. Register maps scene names to
 * builder methods. Each builder creates GameObjects, sets its script's fields to them and gives
 * Animators a function from state name to Clip. The helpers compose: Make creates and parents,
 * Picture adds a SpriteRenderer, Touch adds a script and a collider, Button binds a handler, and
 * Clips attaches lookups made with Named, Prefixed and Either. Child names matter, because Program
 * finds some objects by name.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One builder a scene: the objects, child names, inspector fields, button handlers and Animator
/// clips that the scripts look up, as the scene files would hold them in Unity.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// With zero frames and no end event, Animator.Advance rewinds this clip on every call, so it
	/// plays forever and never sends an event. One instance can be shared because each Animator
	/// keeps its own frame count.
	/// </summary>
	static readonly Clip Loop = new Clip();

	/// <summary>
	/// Ends after the given number of Advance calls and then sends endEvent to the animated object:
	/// Once(30, "endFadeIn") sends it on the 30th.
	/// </summary>
	static Clip Once(int frames, string endEvent)
	{
		return new Clip { frames = frames, endEvent = endEvent };
	}

	/// <summary>
	/// The Transform parent setter keeps the new object's world position rather than its local one.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static GameObject Picture(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	/// <summary>A touchable picture with the script that answers its touch.</summary>
	static GameObject Touch<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
	{
		GameObject go = Picture(name, parent);
		go.AddComponent<T>();
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static GameObject Button(string name, Action handler, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		// The handler is bound to the script instance the builder just created, so each scene's
		// buttons call that scene's script.
		go.AddComponent<Button>().onClick = handler;
		return go;
	}

	/// <summary>
	/// defaultState plays each time the object becomes active, through Animator.OnActivated.
	/// Without one, the animator stays idle until a script calls Play.
	/// </summary>
	static GameObject Clips(GameObject go, Func<string, Clip> clips, string defaultState = null)
	{
		Animator animator = go.AddComponent<Animator>();
		animator.clips = clips;
		animator.defaultState = defaultState;
		return go;
	}

	static Func<string, Clip> Named(Clip clip, params string[] states)
	{
		return state => states.Contains(state) ? clip : null;
	}

	static Func<string, Clip> Prefixed(string prefix, Clip clip)
	{
		return state => state.StartsWith(prefix) ? clip : null;
	}

	/// <summary>
	/// Tables are asked in order, and the first non-null clip wins. When none matches,
	/// Animator.Play warns and changes nothing.
	/// </summary>
	static Func<string, Clip> Either(params Func<string, Clip>[] tables)
	{
		return state => tables.Select(t => t(state)).FirstOrDefault(c => c != null);
	}

	/// <summary>Map action clips: those that hand control back end with actionEnd1, sAction26_2 with actionEnd3, the rest with actionEnd2; 60 frames or the number the name ends with.</summary>
	static Clip MapActionClip(string state)
	{
		if (!Regex.IsMatch(state, "^(sAction|mapAction|cAction)"))
		{
			return null;
		}
		// Only exactly three trailing digits count: mapAction_waitToEvent020 plays 20 frames,
		// while mapAction_c_9_11 has none and plays 60.
		Match number = Regex.Match(state, "\\d{3}$");
		int frames = number.Success ? int.Parse(number.Value) : 60;
		string[] handBack = { "mapAction_waitToEvent020", "mapAction_waitToEvent060", "mapAction_waitToEvent120", "mapAction_fall1", "mapAction_fall2",
			"mapAction_s_6_18", "mapAction_s_7_8", "mapAction2_s_7_11", "mapAction2_c_7_15", "mapAction_c_9_9", "mapAction_c_9_11" };
		// Checked before the general rule, which would otherwise give this sAction name
		// actionEnd1.
		if (state == "sAction26_2")
		{
			return Once(frames, "actionEnd3");
		}
		// && binds tighter than ||, so every sAction state outside the sAction21_ group hands
		// back. sAction21_3 and the cAction states fall through to actionEnd2.
		if (handBack.Contains(state) || state.StartsWith("sAction") && !state.StartsWith("sAction21_"))
		{
			return Once(frames, "actionEnd1");
		}
		return Once(frames, "actionEnd2");
	}

	public static void Register()
	{
		Engine.SceneBuilders["HomeScene"] = Home;
		Engine.SceneBuilders["HelpScene"] = () =>
		{
			HelpCommon help = Make("HelpCommon").AddComponent<HelpCommon>();
			Button("back", help.onBtn1);
		};
		Engine.SceneBuilders["InfoScene"] = Info;
		Engine.SceneBuilders["SelectStageScene"] = SelectStage;
		Engine.SceneBuilders["GameScene"] = Game;
		Engine.SceneBuilders["StartCountScene"] = StartCount;
		Engine.SceneBuilders["StageClearScene"] = StageClear;
		Engine.SceneBuilders["GameOverScene"] = GameOver;
		Engine.SceneBuilders["MessageScene"] = Message;
		Engine.SceneBuilders["SecretMemoScene"] = SecretMemo;
		Engine.SceneBuilders["HintScene"] = Hint;
		Engine.SceneBuilders["FirstPersonScene1"] = FirstPerson;
		Engine.SceneBuilders["ItemWatchScene1"] = ItemWatch;
		Engine.SceneBuilders["BadEndScene"] = () =>
		{
			BadEndCommon end = Make("BadEndCommon").AddComponent<BadEndCommon>();
			Button("onBtn1", end.onBtn1);
			Button("onShareBtn", end.onShareBtn);
		};
		Engine.SceneBuilders["NormalEndScene"] = () =>
		{
			NormalEndCommon end = Make("NormalEndCommon").AddComponent<NormalEndCommon>();
			Button("onBtn1", end.onBtn1);
			Button("onShareBtn", end.onShareBtn);
		};
		Engine.SceneBuilders["TrueEndScene"] = () =>
		{
			TrueEndCommon end = Make("TrueEndCommon").AddComponent<TrueEndCommon>();
			Button("onBtn1", end.onBtn1);
			Button("onBtn2", end.onBtn2);
			Button("onBtn3", end.onBtn3);
		};
		Engine.SceneBuilders["NormalEndMessageScene"] = NormalEndMessage;
		Engine.SceneBuilders["TrueEndMessageScene"] = TrueEndMessage;
	}

	static void Home()
	{
		Make("MyAppCommon").AddComponent<MyAppCommon>();
		Make("AidManager").AddComponent<AidManager>().AidID = "YOUR_AID_MEDIA_CODE";
		HomeCommon home = Make("HomeCommon").AddComponent<HomeCommon>();
		home.btn1 = Button("btn1", home.onBtn1);
		home.btn2 = Button("btn2", home.onBtn2);
		home.btn3 = Button("btn3", home.onBtn3);
	}

	static void Info()
	{
		InfoCommon info = Make("InfoCommon").AddComponent<InfoCommon>();
		Button("onBtn1", info.onBtn1);
		Button("onInfoBtn1", info.onInfoBtn1);
		Button("onInfoBtn2", info.onInfoBtn2);
		Button("onInfoBtn3", info.onInfoBtn3);
		Button("onAnyAppBtn1", info.onAnyAppBtn1);
		Button("onAnyAppBtn2", info.onAnyAppBtn2);
		Button("onCreditsBtn1", info.onCreditsBtn1);
		Button("onCreditsBtn2", info.onCreditsBtn2);
		Button("onCreditsBtn3", info.onCreditsBtn3);
		Button("onCreditsBtn4", info.onCreditsBtn4);
		Button("onCreditsBtn5", info.onCreditsBtn5);
	}

	static void SelectStage()
	{
		GameObject root = Make("SelectStageCommon");
		SelectStageCommon select = root.AddComponent<SelectStageCommon>();
		GameObject[] stages = Enumerable.Range(1, 26).Select(n => Touch<StageButton>("stage" + n, root)).ToArray();
		// Sets every public field whose name starts with stage from the number after those five
		// letters: stage7 gets stages[6]. Each such field must be stage followed by a number from
		// 1 to 26, or the parse or the index throws.
		typeof(SelectStageCommon).GetFields().Where(f => f.Name.StartsWith("stage")).ToList()
			.ForEach(f => f.SetValue(select, stages[int.Parse(f.Name.Substring(5)) - 1]));
		// The fade has no default state, so it plays only when asked and sends endFadeIn to this
		// object 30 frames later.
		select.fadeView = Clips(Picture("fadeView", root), Named(Once(30, "endFadeIn"), "fadein"));
		select.fadeView.AddComponent<SelectStageFadeView>();
		Button("back", select.onBtn1, root);
	}

	static void Game()
	{
		GameCommon game = Make("GameCommon").AddComponent<GameCommon>();
		game.mainCameraOwner = Make("cameraOwner");
		GameObject camera = Clips(Make("Main Camera", game.mainCameraOwner), Prefixed("camera_", Loop));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		game.backFloorImgView = Picture("floor");
		game.checkBtn = Touch<CheckBtn>("check");

		game.itemBarView = Make("itemBar");
		ItemNewBar bar = game.itemBarView.AddComponent<ItemNewBar>();
		GameObject[] items = Enumerable.Range(1, 5).Select(n => Touch<ItemBarNewItem>("item" + n, game.itemBarView)).ToArray();
		for (int i = 0; i < items.Length; i++)
		{
			items[i].transform.position = new Vector3(64 * i, -400, 0);
		}
		bar.item1 = items[0];
		bar.item2 = items[1];
		bar.item3 = items[2];
		bar.item4 = items[3];
		bar.item5 = items[4];
		bar.l_arrow = Touch<ItemBarArrow>("leftArrow", game.itemBarView);
		bar.r_arrow = Touch<ItemBarArrow>("rightArrow", game.itemBarView);
		bar.itemWaku = Picture("itemWaku");

		game.commandKeyView = Make("commandKey");
		// Program.Frame places drags from this key's offset to uiCamera, so moving either object
		// moves where a held finger lands.
		game.commandKeyView.transform.position = new Vector3(0, -480, 0);
		game.commandKeyView.AddComponent<BoxCollider2D>();
		GameObject uiCamera = Make("uiCamera");
		uiCamera.AddComponent<Camera>();
		game.commandKeyView.AddComponent<CommandKey>().uiCamera = uiCamera;

		game.timeView1 = Picture("time1");
		game.timeView2 = Picture("time2");
		game.timeView3 = Picture("time3");
		game.timeView4 = Picture("time4");
		game.tutoView = Clips(Picture("tutorial"), Prefixed("tutoaction", Loop));
		game.otherCaseView = Make("otherView");
		// The _1 states loop. The _2 states play 60 frames and end with actionEnd1, except
		// otherAction15_2, which ends with actionEnd2.
		Clips(Picture("other", game.otherCaseView), Either(
			Named(Loop, "otherAction6_1", "otherAction10_1", "otherAction15_1", "otherAction23_1"),
			Named(Once(60, "actionEnd1"), "otherAction6_2", "otherAction10_2", "otherAction23_2"),
			Named(Once(60, "actionEnd2"), "otherAction15_2"))).AddComponent<OtherSpriteCommon>();
		game.heroSprite = Make("hero");
		// Program.LookAtGame looks up the child by the name hero_front. The walk_ and stop states
		// loop, and the two event states send endNewEventAnime after 60 frames.
		Clips(Picture("hero_front", game.heroSprite), Either(Prefixed("walk_", Loop), Named(Loop, "stop_ue", "stop_migi"),
			Named(Once(60, "endNewEventAnime"), "heroAction6_7", "heroAction16_7"))).AddComponent<HeroSpriteScript>();
		game.fadeView = Clips(Picture("fadeView"), Either(Named(Once(30, "endFadeIn"), "sceneFadeIn", "sceneFadeIn2", "sceneFadeIn3"),
			Named(Once(30, "endFadeOut"), "sceneFadeOut")));
		game.fadeView.AddComponent<FadeViewCommon>();
		Touch<HomeReturnBtn>("home");

		game.heroAcitonOwner = Engine.Prefab(() =>
		{
			GameObject owner = Make("heroAction");
			Clips(Picture("heroActionChild", owner), Prefixed("heroAction", Once(60, "actionEnd1"))).AddComponent<HeroActionChild>();
			return owner;
		});
		game.mapSprite = Engine.Prefab(() =>
		{
			GameObject tile = Make("mapTile");
			// Program.IsTile uses MapSpriteCommon on the tile root to keep tiles out of Look's
			// list, and LookAtGame reads the child named MapSprite.
			tile.AddComponent<MapSpriteCommon>();
			// mapClear takes its length from the text after those eight letters: mapClear45 plays
			// 45 frames, then sends endAnime. The rest of the name must be an integer. mapAnime
			// states loop, and any other state has no clip.
			Clips(Picture("MapSprite", tile), state => state.StartsWith("mapAnime") ? Loop
				: state.StartsWith("mapClear") ? Once(int.Parse(state.Substring(8)), "endAnime") : null).AddComponent<MapSpriteChildCommon>();
			return tile;
		});
		game.mapActionOwner = Engine.Prefab(() => MapAction("mapAction"));
		game.mapActionOwner2 = Engine.Prefab(() => MapAction("mapAction2"));
	}

	static GameObject MapAction(string name)
	{
		GameObject owner = Make(name);
		Clips(Picture("mapActionChild", owner), MapActionClip).AddComponent<ActionPartsCommon>();
		return owner;
	}

	static void StartCount()
	{
		GameObject root = Make("StartCountCommon");
		// The three day states play 90 frames, then send endAnime. There is no default state, so
		// nothing plays until a script calls Play.
		GameObject text = Clips(Make("startText", root), Named(Once(90, "endAnime"), "dayAnime0", "dayAnime1", "dayAnime2"));
		text.AddComponent<Text>();
		text.AddComponent<StartCountTextCommon>().myOwner = root;
		root.AddComponent<StartCountCommon>().startText = text;
	}

	static GameObject Label(string name, GameObject parent, string state)
	{
		GameObject label = Clips(Make(name, parent), Named(Loop, state));
		label.AddComponent<Text>();
		return label;
	}

	static void StageClear()
	{
		GameObject root = Make("StageClearSceneCommon");
		root.AddComponent<StageClearSceneCommon>();
		// clearFadeIn is also the default state, so the backdrop starts fading in as soon as it is
		// active and sends itself endFadeIn 30 frames later.
		GameObject backdrop = Clips(Touch<StageClearSceneBack>("backdrop", root), Named(Once(30, "endFadeIn"), "clearFadeIn"), "clearFadeIn");
		StageClearSceneBack back = backdrop.GetComponent<StageClearSceneBack>();
		// kira1 to kira6 each loop their own state, clearAnime1 to clearAnime6. They sit under the
		// backdrop, so they are inactive whenever it is.
		GameObject[] kira = Enumerable.Range(1, 6).Select(n => Clips(Picture("kira" + n, backdrop), Named(Loop, "clearAnime" + n))).ToArray();
		back.kira1 = kira[0];
		back.kira2 = kira[1];
		back.kira3 = kira[2];
		back.kira4 = kira[3];
		back.kira5 = kira[4];
		back.kira6 = kira[5];
		back.mesText = Label("mesText", backdrop, "clearMesAnime1");
		back.nextText = Label("nextText", backdrop, "clearMesAnime1");
	}

	static void GameOver()
	{
		GameObject root = Make("GameOverSceneCommon");
		root.AddComponent<GameOverSceneCommon>();
		GameObject backdrop = Clips(Touch<GameOverSceneBack>("backdrop", root), Named(Once(30, "endFadeIn"), "overFadeIn"), "overFadeIn");
		GameOverSceneBack back = backdrop.GetComponent<GameOverSceneBack>();
		back.mesText = Label("mesText", backdrop, "clearMesAnime1");
		back.nextText = Label("nextText", backdrop, "clearMesAnime1");
	}

	static void Message()
	{
		GameObject root = Make("MessageSceneNewCommon");
		GameObject text = Make("mesText", root);
		text.AddComponent<Text>();
		root.AddComponent<MessageSceneNewCommon>().mesText = text;
		Touch<MessageSceneBack>("backdrop", root);
	}

	static void SecretMemo()
	{
		GameObject root = Make("MemoSceneCommon");
		MemoSceneCommon memo = root.AddComponent<MemoSceneCommon>();
		memo.memoBase = Clips(Picture("memoBase", root), Named(Loop, "memobaseAction1"));
		// The nine memos are children of memoBase, so deactivating memoBase deactivates them too.
		// Each plays smemoAction1 for 60 frames and then sends memoActEnd.
		GameObject[] memos = Enumerable.Range(1, 9).Select(n => Clips(Picture("memo" + n, memo.memoBase), Named(Once(60, "memoActEnd"), "smemoAction1"))).ToArray();
		foreach (GameObject m in memos)
		{
			m.AddComponent<MemoPartsCommon>();
		}
		memo.memo1 = memos[0];
		memo.memo2 = memos[1];
		memo.memo3 = memos[2];
		memo.memo4 = memos[3];
		memo.memo5 = memos[4];
		memo.memo6 = memos[5];
		memo.memo7 = memos[6];
		memo.memo8 = memos[7];
		memo.memo9 = memos[8];
		memo.messageBox = Picture("messageBox", root);
		Touch<SecretMemoCloseBtn>("close", root);
	}

	static void Hint()
	{
		GameObject root = Make("HintSceneCommon");
		root.AddComponent<HintSceneCommon>().hintSprite = Picture("hintSprite", root);
		Touch<HintCloseBtn>("close", root);
	}

	static void FirstPerson()
	{
		GameObject root = Make("FirstPerson1Scene");
		FirstPerson1Scene scene = root.AddComponent<FirstPerson1Scene>();
		// Each button loops person1Action0. On person1Action1 it plays 20 frames, then sends
		// endAnime.
		GameObject[] buttons = Enumerable.Range(1, 9).Select(n => Clips(Touch<Person1Btn>("btn" + n, root),
			Either(Named(Once(20, "endAnime"), "person1Action1"), Named(Loop, "person1Action0")))).ToArray();
		scene.btn1 = buttons[0];
		scene.btn2 = buttons[1];
		scene.btn3 = buttons[2];
		scene.btn4 = buttons[3];
		scene.btn5 = buttons[4];
		scene.btn6 = buttons[5];
		scene.btn7 = buttons[6];
		scene.btn8 = buttons[7];
		scene.btn9 = buttons[8];
		Touch<PersonCloseBtn>("close", root);
	}

	static void ItemWatch()
	{
		GameObject root = Make("ItemWatchScene1Common");
		ItemWatchScene1Common watch = root.AddComponent<ItemWatchScene1Common>();
		watch.itemSprite = Touch<ItemWatchParts>("itemSprite", root);
		watch.watch12_sub1 = Engine.Prefab(() =>
		{
			GameObject sub = Clips(Picture("watch12_sub1"), Named(Once(60, "endAnime1"), "watch12Action1"));
			sub.AddComponent<ItemWatchSub1>();
			return sub;
		});
		Touch<ItemWatchCloseBtn>("close", root);
	}

	/// <summary>The ending's screen: its text two levels down plays once, then a tap fades on. Returns the root, fade view and arrow.</summary>
	static GameObject[] EndMessage<TFade, TBack>(string fadeState) where TFade : MonoBehaviour, new() where TBack : MonoBehaviour, new()
	{
		GameObject root = Make("screen");
		root.AddComponent<BoxCollider2D>();
		// Made under textBase, so the text sits two levels below the root. textAnime starts on
		// activation and, after 120 frames, sends actionEnd to the object holding the TBack
		// script.
		GameObject text = Clips(Make("text", Make("textBase", root)), Named(Once(120, "actionEnd"), "textAnime"), "textAnime");
		text.AddComponent<Text>();
		text.AddComponent<TBack>();
		// The fade has no default state. Once fadeState is played, it sends fadeEnd to the TFade
		// object after 30 frames.
		GameObject fadeView = Clips(Picture("fadeView", root), Named(Once(30, "fadeEnd"), fadeState));
		fadeView.AddComponent<TFade>();
		return new[] { root, fadeView, Picture("nextArrow", root) };
	}

	static void NormalEndMessage()
	{
		GameObject[] parts = EndMessage<NormalFadeView, NormalEndMessageBack>("nfadeAnime1");
		NormalEndMessageCommon end = parts[0].AddComponent<NormalEndMessageCommon>();
		end.fadeView = parts[1];
		end.nextArrow = parts[2];
	}

	static void TrueEndMessage()
	{
		GameObject[] parts = EndMessage<TrueFadeView, TrueEndMessageBack>("tfadeAnime1");
		TrueEndMessageCommon end = parts[0].AddComponent<TrueEndMessageCommon>();
		end.fadeView = parts[1];
		end.nextArrow = parts[2];
	}
}
