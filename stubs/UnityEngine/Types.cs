// Stand-in for Unity's value types and static services (Application, Screen, Input, Debug,
// Random, RenderSettings, WWW) as far as the game's scripts use them.
using System;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static int Abs(int value)
		{
			return Math.Abs(value);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>An int from min up to but not including max.</summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print("log: " + message);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed numbers in this stub, where Unity reports the real screen's size.
		/// </summary>
		public static int width = 640;
		public static int height = 1136;
	}

	public static class Input
	{
		/// <summary>Set by the start from the finger on the screen, in pixels.</summary>
		public static Vector3 mousePosition;
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(1, 1, 1);
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		WindowsEditor,
		Android
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static RuntimePlatform platform
		{
			// Always Android in this stub, whereas Unity reports the platform the player really
			// runs on.
			get { return RuntimePlatform.Android; }
		}

		/// <summary>The PERSISTENT_DATA_PATH setting, else a folder under the user's local data.</summary>
		public static string persistentDataPath
		{
			// Unlike Unity's folder, which is fixed per app and device, this one follows an
			// environment variable, so each test run can pick its own save.
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tile-walk-standin");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.RequestLoad(name, true);
		}

		public static void OpenURL(string url)
		{
			Engine.Print("open URL: " + url);
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s)
		{
			return System.Web.HttpUtility.UrlEncode(s);
		}
	}
}
