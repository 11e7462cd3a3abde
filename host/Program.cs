/*
 * Drives the game from standard input. It registers the scene builders and loads HomeScene, then
 * turns each line into one command. A command either sets state, runs engine frames with an action
 * inside them, or prints a report. The static finger field holds a held touch: drag sets it,
 * release clears it, and each frame run through Frame drags the command key again while it is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads HomeScene, then reads one command a line and passes it on as the player's
/// touches, frames and app events. `look` prints what the screen shows.
/// </summary>
public static class Program
{
	/// <summary>
	/// Drag offset from the command key in screen units, or null when no finger is down. It is kept
	/// between commands, so each frame of a later wait keeps dragging.
	/// </summary>
	static Vector2? finger;

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene("HomeScene", false);
	}

	public static void Run(string line)
	{
		// Splitting drops empty entries, so extra spaces are harmless. A command whose argument is
		// missing throws IndexOutOfRangeException.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		switch (words[0])
		{
		case "load":
			Engine.LoadScene(words[1], false);
			break;
		case "tap":
			Frame(() => With(words[1], Engine.Tap));
			break;
		case "drag":
			// This only records the offset; the drag is sent from the next frame on, so drag 30 10
			// followed by wait 1 moves the key.
			finger = new Vector2(Number(words[1]), Number(words[2]));
			break;
		case "release":
			finger = null;
			GameObject key = CommandKeyObject();
			if (key != null)
			{
				Engine.SendMessage(key, "OnMouseUp");
			}
			break;
		case "wait":
			for (int i = int.Parse(words[1]); i > 0; i--)
			{
				Frame(null);
			}
			break;
		case "send":
			// Everything after the method name is joined back into one string argument: send box
			// Say hi there passes "hi there". With only two arguments, null is passed.
			Frame(() => With(words[1], target => Engine.SendMessage(target, words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null)));
			break;
		case "pause":
		case "resume":
			Frame(() => Engine.ApplicationPause(words[0] == "pause"));
			break;
		case "look":
			Look();
			break;
		default:
			Engine.Print("unknown command: " + line);
			break;
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>One frame; a finger held on the command key drags it first.</summary>
	static void Frame(Action input)
	{
		Engine.Frame(() =>
		{
			GameObject key = CommandKeyObject();
			if (finger.HasValue && key != null && Engine.Touchable(key))
			{
				Camera ui = key.GetComponent<CommandKey>().uiCamera.camera;
				Vector3 offset = key.transform.position - ui.transform.position;
				// Screen centre plus the key's offset from the UI camera plus the finger. The UI
				// camera's ScreenToWorldPoint turns this back into the key's position moved by the
				// finger, so finger (30, 10) lands 30 right of and 10 above the key.
				Input.mousePosition = new Vector3(Screen.width / 2 + offset.x + finger.Value.x, Screen.height / 2 + offset.y + finger.Value.y, 0);
				Engine.SendMessage(key, "OnMouseDrag");
			}
			if (input != null)
			{
				input();
			}
		});
	}

	static GameObject CommandKeyObject()
	{
		return Engine.Objects.FirstOrDefault(o => o.GetComponent<CommandKey>() != null);
	}

	/// <summary>Acts on the newest active object of that name, so an overlay's objects come first.</summary>
	static void With(string name, Action<GameObject> act)
	{
		GameObject target = Engine.Objects.Reverse().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		if (target == null)
		{
			Engine.Print("no active object named " + name);
		}
		else
		{
			act(target);
		}
	}

	static bool IsTile(GameObject go)
	{
		// Walks up from the object itself, so a tile root and each of its children count as tiles;
		// LookAtGame prints them as a grid instead.
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if (t.GetComponent<MapSpriteCommon>() != null)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>Prints the scenes, each active object that shows something, and the game's tiles and clock.</summary>
	static void Look()
	{
		Engine.Print("scenes: " + string.Join(", ", Engine.LoadedScenes.Distinct().Where(scene => Engine.Objects.Any(o => o.scene == scene))));
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy && !IsTile(o)))
		{
			List<string> shown = new List<string>();
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null)
			{
				shown.Add(sprite.sprite == null ? "picture" : "sprite " + sprite.sprite.name);
			}
			if (sprite != null && sprite.color.a == 0)
			{
				shown.Add("hidden");
			}
			Text text = go.GetComponent<Text>();
			if (text != null && text.text.Length > 0)
			{
				shown.Add("text \"" + text.text + "\"");
			}
			Animator animator = go.GetComponent<Animator>();
			if (animator != null && animator.Running)
			{
				shown.Add("clip " + animator.state);
			}
			Collider2D collider = go.GetComponent<Collider2D>();
			if (collider != null)
			{
				shown.Add(collider.enabled ? "touch" : "collider off");
			}
			if (go.GetComponent<Button>() != null)
			{
				shown.Add("button");
			}
			if (shown.Count > 0)
			{
				Engine.Print("  " + go.name + ": " + string.Join(", ", shown));
			}
		}
		GameCommon game = GameCommon.m_instance;
		// m_instance can still point at an object the engine no longer holds, so the game is read
		// only while its object is listed.
		if (game != null && Engine.Objects.Contains(game.gameObject))
		{
			LookAtGame(game);
		}
	}

	static void LookAtGame(GameCommon game)
	{
		HeroSpriteScript hero = game.heroSprite.transform.FindChild("hero_front").GetComponent<HeroSpriteScript>();
		int heroX = (int)hero.heroHoseiPoint.x;
		int heroY = (int)hero.heroHoseiPoint.y;
		Engine.Print("stage " + game.nowMapNo + " area " + game.nowAreaNo + ", gameStatus " + game.gameStatus);
		for (int y = 0; y < game.mapSpriteList.Count; y++)
		{
			string row = string.Empty;
			for (int x = 0; x < game.mapSpriteList[y].Count; x++)
			{
				Sprite tile = game.mapSpriteList[y][x].transform.FindChild("MapSprite").GetComponent<SpriteRenderer>().sprite;
				// Each cell is four wide: @ for the hero, . for a tile without a sprite, else the
				// sprite name read as an integer. Tile sprite names must be numeric, and 007
				// prints as 7.
				row += x == heroX && y == heroY ? "   @" : (tile == null ? "   ." : int.Parse(tile.name).ToString().PadLeft(4));
			}
			Engine.Print(row);
		}
		Vector3 camera = game.mainCameraOwner.transform.position;
		Engine.Print("hero at " + heroX + "," + heroY + " order " + hero.GetComponent<SpriteRenderer>().sortingOrder + ", camera at " + camera.x + "," + camera.y);
		string clock = string.Empty;
		string colour = string.Empty;
		foreach (GameObject view in new[] { game.timeView1, game.timeView2, game.timeView3, game.timeView4 }.Where(v => v.activeInHierarchy))
		{
			Sprite digit = view.GetComponent<SpriteRenderer>().sprite;
			// A name starting with red counts as red; any other counts as blue and loses four
			// leading characters. So blue1, blue2_p, blue3 read as 12.3 blue. The colour printed
			// is the last active digit's, and with no active digit both clock and colour are
			// empty.
			colour = digit.name.StartsWith("red") ? "red" : "blue";
			clock += digit.name.Substring(colour.Length).Replace("_p", ".");
		}
		Engine.Print("clock " + clock + " " + colour);
		Color light = RenderSettings.ambientLight;
		Engine.Print(string.Format(CultureInfo.InvariantCulture, "light {0} {1} {2}", light.r, light.g, light.b));
	}
}
