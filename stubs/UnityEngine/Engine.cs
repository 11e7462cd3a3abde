// Stand-in for the Unity player loop: scenes built by the start's builders, the life cycle
// (Awake, Start, Update, coroutines, Animator events, Destroy at the end of the frame), calls by
// method name and touches. Everything the user would see or hear is printed through Print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const int FramesPerSecond = 60;

		/// <summary>One builder a scene name; it creates that scene's objects.</summary>
		public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();

		/// <summary>The scenes loaded since the last full load, in load order.</summary>
		public static readonly List<string> LoadedScenes = new List<string>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<GameObject> toDestroy = new List<GameObject>();
		static readonly List<(string name, bool additive)> toLoad = new List<(string, bool)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static string buildingScene;
		static bool building;
		static bool makingPrefab;

		public static Action<string> Print = Console.WriteLine;

		/// <summary>Objects in the loaded scenes (not prefabs), in creation order.</summary>
		public static IEnumerable<GameObject> Objects
		{
			get { return objects.Where(o => !o.destroyed); }
		}

		internal static void Register(GameObject go)
		{
			if (makingPrefab)
			{
				go.isPrefab = true;
				return;
			}
			go.scene = buildingScene ?? LoadedScenes.FirstOrDefault();
			objects.Add(go);
		}

		/// <summary>Creates a template that is in no scene: it never wakes or updates, only its clones do.</summary>
		public static GameObject Prefab(Func<GameObject> make)
		{
			makingPrefab = true;
			try
			{
				return make();
			}
			finally
			{
				makingPrefab = false;
			}
		}

		internal static void Added(Component component)
		{
			if (!building && !component.gameObject.isPrefab && component.gameObject.activeInHierarchy)
			{
				component.OnActivated();
				Awake(component);
			}
		}

		static void Awake(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && !behaviour.awoken)
			{
				behaviour.awoken = true;
				Invoke(behaviour, "Awake", null);
			}
		}

		static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
			{
				foreach (GameObject inner in Subtree(child.gameObject))
				{
					yield return inner;
				}
			}
		}

		internal static void Activated(GameObject go)
		{
			if (!building && !go.isPrefab)
			{
				Wake(Subtree(go).Where(o => o.activeInHierarchy).ToList());
			}
		}

		/// <summary>Built-in components restart first, then the scripts still active that have not woken yet wake.</summary>
		static void Wake(List<GameObject> active)
		{
			foreach (Component component in active.SelectMany(o => o.components).ToList())
			{
				component.OnActivated();
			}
			foreach (Component component in active.SelectMany(o => o.components).ToList())
			{
				if (component.gameObject.activeInHierarchy)
				{
					Awake(component);
				}
			}
		}

		// ---- calls by name -------------------------------------------------------------------

		internal static MethodInfo Method(Type type, string name, int args)
		{
			MethodInfo found;
			if (!methods.TryGetValue((type, name, args), out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
				}
				methods[(type, name, args)] = found;
			}
			return found;
		}

		static void Invoke(MonoBehaviour behaviour, string name, object arg)
		{
			MethodInfo method = Method(behaviour.GetType(), name, arg == null ? 0 : 1)
				?? (arg == null ? null : Method(behaviour.GetType(), name, 0));
			if (method == null)
			{
				return;
			}
			object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
			Guard(() =>
			{
				if (method.Invoke(behaviour, args) is IEnumerator routine)
				{
					StartCoroutine(behaviour, routine);
				}
			});
		}

		/// <summary>As in Unity, an exception in a script is printed and the frame goes on.</summary>
		static void Guard(Action call)
		{
			try
			{
				call();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
				{
					e = e.InnerException;
				}
				string at = (e.StackTrace ?? string.Empty).Split('\n').Select(l => l.Trim()).FirstOrDefault() ?? string.Empty;
				Print("exception: " + e.GetType().Name + ": " + e.Message + " " + at);
			}
		}

		/// <summary>Calls the method on every script of the object, private ones included, as SendMessage does.</summary>
		public static void SendMessage(GameObject go, string name, object arg = null)
		{
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
			{
				Invoke(behaviour, name, arg);
			}
		}

		// ---- coroutines ----------------------------------------------------------------------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			Step(coroutine);
			return coroutine;
		}

		static void Step(Coroutine coroutine)
		{
			coroutines.Remove(coroutine);
			if (coroutine.routine.MoveNext())
			{
				WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
				coroutine.waitFrames = wait == null ? 1 : wait.frames;
				coroutines.Add(coroutine);
			}
		}

		// ---- objects -------------------------------------------------------------------------

		internal static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				toDestroy.Add(go);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}

		internal static GameObject Instantiate(GameObject source)
		{
			GameObject clone = Clone(source, null);
			clone.name = source.name + "(Clone)";
			if (clone.activeInHierarchy)
			{
				Activated(clone);
			}
			return clone;
		}

		static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			clone.transform.parent = parent;
			clone.transform.CopyFrom(source.transform);
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				Component copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, null);
				copy.gameObject = clone;
				if (copy is MonoBehaviour behaviour)
				{
					behaviour.awoken = false;
					behaviour.started = false;
					behaviour.update = null;
				}
				clone.components.Add(copy);
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, clone.transform);
			}
			return clone;
		}

		// ---- scenes --------------------------------------------------------------------------

		internal static void RequestLoad(string name, bool additive)
		{
			toLoad.Add((name, additive));
		}

		/// <summary>Loads a scene now: a full load first removes every object not kept.</summary>
		public static void LoadScene(string name, bool additive)
		{
			Action builder;
			if (!SceneBuilders.TryGetValue(name, out builder))
			{
				Print("warning: scene " + name + " is not in the build");
				return;
			}
			if (!additive)
			{
				foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				{
					Remove(go);
				}
				LoadedScenes.Clear();
			}
			LoadedScenes.Add(name);
			Print("scene: " + name + (additive ? " (over the screen)" : string.Empty));
			int first = objects.Count;
			building = true;
			buildingScene = name;
			try
			{
				builder();
			}
			finally
			{
				building = false;
				buildingScene = null;
			}
			Wake(objects.Skip(first).Where(o => o.activeInHierarchy).ToList());
		}

		static void Remove(GameObject go)
		{
			foreach (GameObject inner in Subtree(go).ToList())
			{
				inner.destroyed = true;
				objects.Remove(inner);
			}
			if (go.transform.parent != null)
			{
				go.transform.parent.children.Remove(go.transform);
			}
		}

		// ---- frames --------------------------------------------------------------------------

		static IEnumerable<MonoBehaviour> LiveBehaviours()
		{
			return objects.ToList().Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
				.Where(b => b.enabled && b.gameObject.activeInHierarchy);
		}

		/// <summary>One frame: Start, the input, Update, coroutines, Animators, then the end of the frame.</summary>
		public static void Frame(Action input = null)
		{
			foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => !b.started).ToList())
			{
				if (behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Invoke(behaviour, "Start", null);
				}
			}
			if (input != null)
			{
				input();
			}
			foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => b.started).ToList())
			{
				if (behaviour.update == null)
				{
					MethodInfo update = Method(behaviour.GetType(), "Update", 0);
					behaviour.update = update == null ? () => { } : (Action)update.CreateDelegate(typeof(Action), behaviour);
				}
				if (behaviour.gameObject.activeInHierarchy)
				{
					Guard(behaviour.update);
				}
			}
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (!coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(coroutine);
				}
				else if (--coroutine.waitFrames <= 0)
				{
					Guard(() => Step(coroutine));
				}
			}
			foreach (Animator animator in objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Animator>()).ToList())
			{
				animator.Advance();
			}
			EndOfFrame();
		}

		/// <summary>Destroys what was asked to go, then loads the scenes asked for, until neither is left.</summary>
		static void EndOfFrame()
		{
			while (toDestroy.Count > 0 || toLoad.Count > 0)
			{
				foreach (GameObject go in toDestroy.ToList())
				{
					toDestroy.Remove(go);
					Remove(go);
				}
				if (toLoad.Count > 0)
				{
					(string name, bool additive) next = toLoad[0];
					toLoad.RemoveAt(0);
					LoadScene(next.name, next.additive);
				}
			}
		}

		// ---- input ---------------------------------------------------------------------------

		/// <summary>A touch reaches an active object whose collider, if any, is enabled.</summary>
		public static bool Touchable(GameObject go)
		{
			Collider2D collider = go.GetComponent<Collider2D>();
			return go.activeInHierarchy && (collider == null || collider.enabled);
		}

		/// <summary>A tap: the UI button's handler, or OnMouseDown on the object's scripts.</summary>
		public static void Tap(GameObject go)
		{
			if (!Touchable(go))
			{
				return;
			}
			UI.Button button = go.GetComponent<UI.Button>();
			if (button != null)
			{
				Guard(button.onClick);
				return;
			}
			SendMessage(go, "OnMouseDown");
		}

		/// <summary>Sends the app's pause or resume to every active object.</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (GameObject go in objects.Where(o => o.activeInHierarchy).ToList())
			{
				SendMessage(go, "OnApplicationPause", paused);
			}
		}
	}
}
