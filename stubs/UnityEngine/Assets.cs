// Stand-in for Unity's assets and the components that show or play them: Resources read from the
// Resources folder beside the build, sprites, renderers, cameras, colliders, Animator clips, audio
// and PlayerPrefs kept in a file. Nothing is drawn: the start prints what is shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Texture2D : Object
	{
		internal byte[] png;

		public byte[] EncodeToPNG()
		{
			return png;
		}
	}

	/// <summary>One world unit a pixel: the bounds are the PNG's size.</summary>
	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Bounds bounds { get; internal set; }
	}

	public class AudioClip : Object
	{
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		static string Root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		/// <summary>path.xml as a TextAsset, else path.png as a Sprite, else path.wav as an AudioClip; null when missing.</summary>
		public static Object Load(string path)
		{
			return Load<TextAsset>(path) ?? Load<Sprite>(path) ?? (Object)Load<AudioClip>(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			string extension = typeof(T) == typeof(TextAsset) ? ".xml" : typeof(T) == typeof(Sprite) ? ".png" : ".wav";
			return FromFile(Path.Combine(Root, path + extension)) as T;
		}

		/// <summary>Every asset of the type in the folder, sorted by file name.</summary>
		public static T[] LoadAll<T>(string path) where T : Object
		{
			string folder = Path.Combine(Root, path);
			if (!Directory.Exists(folder))
			{
				return new T[0];
			}
			return Directory.GetFiles(folder).OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
				.Select(FromFile).OfType<T>().ToArray();
		}

		public static void UnloadUnusedAssets()
		{
		}

		static Object FromFile(string file)
		{
			Object asset;
			if (cache.TryGetValue(file, out asset))
			{
				return asset;
			}
			if (!File.Exists(file))
			{
				return null;
			}
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file))
			{
			case ".xml":
				asset = new TextAsset { name = name, text = File.ReadAllText(file) };
				break;
			case ".png":
				byte[] png = File.ReadAllBytes(file);
				// The PNG header holds the width and height as big-endian ints at bytes 16 and 20.
				int width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
				int height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
				asset = new Sprite { name = name, texture = new Texture2D { name = name, png = png }, bounds = new Bounds { size = new Vector3(width, height, 0) } };
				break;
			case ".wav":
				asset = new AudioClip { name = name };
				break;
			}
			cache[file] = asset;
			return asset;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);

		public Bounds bounds
		{
			get { return sprite == null ? new Bounds() : sprite.bounds; }
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>The active camera on an object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.Objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
		}

		/// <summary>The camera's position plus the offset from the screen's centre.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + screen.x - Screen.width / 2, p.y + screen.y - Screen.height / 2, 0);
		}
	}

	/// <summary>An animation state: its length in frames and the event it calls at its end (none: it loops).</summary>
	public class Clip
	{
		public int frames;
		public string endEvent;
	}

	public class Animator : Behaviour
	{
		/// <summary>Gives the clip of a state, or null for a state the object does not have.</summary>
		public Func<string, Clip> clips = state => null;
		public string defaultState;

		public string state { get; private set; }
		Clip clip;
		int frame;
		bool ended;

		/// <summary>Starts a state; the state already playing goes on; an unknown one only warns.</summary>
		public void Play(string stateName)
		{
			Clip next = clips(stateName);
			if (next == null)
			{
				Engine.Print("warning: " + gameObject.name + " has no animation state " + stateName);
				return;
			}
			if (stateName == state && !ended)
			{
				return;
			}
			state = stateName;
			clip = next;
			frame = 0;
			ended = false;
		}

		/// <summary>An object that becomes active starts over in its default state.</summary>
		internal override void OnActivated()
		{
			state = null;
			clip = null;
			ended = false;
			if (defaultState != null)
			{
				Play(defaultState);
			}
		}

		public bool Running
		{
			get { return clip != null && !ended; }
		}

		internal void Advance()
		{
			if (!Running || !enabled || ++frame < clip.frames)
			{
				return;
			}
			if (clip.endEvent == null)
			{
				frame = 0;
				return;
			}
			ended = true;
			Engine.SendMessage(gameObject, clip.endEvent);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float level = 1;

		/// <summary>A change of volume prints, for the music (looping) or the sounds.</summary>
		public float volume
		{
			get { return level; }
			set
			{
				if (value != level)
				{
					Engine.Print((loop ? "music" : "sound") + " volume " + value);
				}
				level = value;
			}
		}

		public void Play()
		{
			Engine.Print("music: " + (clip == null ? "(none)" : clip.name));
		}

		public void Stop()
		{
		}

		public void PlayOneShot(AudioClip shot)
		{
			Engine.Print("sound: " + (shot == null ? "(none)" : shot.name));
		}
	}

	/// <summary>Kept as JSON in PlayerPrefs.json under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string File
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != File)
				{
					loadedFrom = File;
					values = System.IO.File.Exists(File)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values));
		}
	}
}
