/*
 * Stands in for the Unity engine: a scene object with its components. Live objects sit in the
 * scene (Find sees the active ones); a prefab loaded by Resources is built the same way but is
 * not live, so it neither wakes nor updates.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> Roots = new List<GameObject>();
		internal readonly List<Component> Components = new List<Component>();
		internal readonly bool Live;
		internal JsonElement? prefab;
		bool active = true;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			Live = live;
			Components.Add(new Transform(this));
			if (live)
				Roots.Add(this);
		}

		public Transform transform { get { return (Transform)Components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			AwakeTree();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = Attach(type);
			if (component is MonoBehaviour behaviour && activeInHierarchy)
				behaviour.Wake();
			return component;
		}

		internal Component Attach(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.Attach(this);
			Components.Add(component);
			if (Live && component is MonoBehaviour behaviour)
				MonoBehaviour.All.Add(behaviour);
			return component;
		}

		internal void RemoveComponent(Component component)
		{
			component.destroyed = true;
			Components.Remove(component);
			(component as MonoBehaviour)?.Send("OnDestroy");
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return Components.Find(type.IsInstanceOfType);
		}

		/// <summary>
		/// The components of this object, even when it is inactive, and of its active descendants.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			collect(found);
			return found.ToArray();
		}

		void collect<T>(List<T> found)
		{
			foreach (Component component in Components)
			{
				if (component is T match)
					found.Add(match);
			}
			foreach (Transform child in transform.Children)
			{
				if (child.gameObject.activeSelf)
					child.gameObject.collect(found);
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject root in Roots.ToArray())
			{
				foreach (Transform t in root.GetComponentsInChildren<Transform>())
				{
					if (t.name == name && t.gameObject.activeInHierarchy)
						return t.gameObject;
				}
			}
			return null;
		}

		/// <summary>Sends Awake to the behaviours that are now active and have not had it.</summary>
		internal void AwakeTree()
		{
			if (!Live || !activeInHierarchy)
				return;
			foreach (Component component in Components.ToArray())
				(component as MonoBehaviour)?.Wake();
			foreach (Transform child in transform.Children.ToArray())
				child.gameObject.AwakeTree();
		}

		internal void DestroyTree(bool detach)
		{
			if (destroyed)
				return;
			if (detach)
				transform.parent = null;
			Roots.Remove(this);
			foreach (Transform child in transform.Children.ToArray())
				child.gameObject.DestroyTree(false);
			destroyed = true;
			foreach (Component component in Components.ToArray())
				RemoveComponent(component);
		}
	}
}
