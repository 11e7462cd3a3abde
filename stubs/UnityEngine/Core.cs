// Stand-in for the Unity engine's object model: objects, components, transforms and the
// MonoBehaviour calls the game's scripts make. Life cycle and frames are run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>Removes the object (or a component) at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		/// <summary>Clones an object with its children and components, field values copied.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			return Engine.Instantiate(source);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool kept;
		internal bool destroyed;
		internal bool isPrefab;
		public string scene { get; internal set; }
		public string tag;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		/// <summary>The first component of type T, base types included; null when there is none.</summary>
		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			bool before = activeInHierarchy;
			activeSelf = value;
			if (!before && activeInHierarchy)
			{
				Engine.Activated(this);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>Called each time the object becomes active in the hierarchy, before Awake.</summary>
		internal virtual void OnActivated()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal Action update;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null);
			return Engine.StartCoroutine(this, routine);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int waitFrames;
	}

	public sealed class WaitForSeconds
	{
		internal readonly int frames;

		public WaitForSeconds(float seconds)
		{
			frames = (int)Math.Round(seconds * Engine.FramesPerSecond);
		}
	}

	/// <summary>Position is kept relative to the parent; rotation and scale do not move children.</summary>
	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPosition;

		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		/// <summary>A direct child by name, or null.</summary>
		public Transform FindChild(string childName)
		{
			return children.FirstOrDefault(child => child.gameObject.name == childName);
		}

		internal void CopyFrom(Transform source)
		{
			localPosition = source.localPosition;
			localScale = source.localScale;
		}
	}
}
