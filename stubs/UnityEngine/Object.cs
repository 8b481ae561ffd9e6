/*
 * Stands in for the Unity engine: the base of every engine object. Instantiate rebuilds a prefab
 * loaded by Resources from its JSON; Destroy takes an object and its children out of the scene at
 * once, after which it compares equal to null, as a destroyed Unity object does.
 */
using System;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceId = 1;
		readonly int instanceId = nextInstanceId++;
		string objectName = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public int GetInstanceID()
		{
			return instanceId;
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static T Instantiate<T>(T original, Transform parent = null) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null || source.prefab == null)
				throw new ArgumentException("Instantiate takes a prefab loaded by Resources.Load");
			GameObject copy = Prefab.Build(source.prefab.Value, parent, true);
			copy.name = source.name + "(Clone)";
			copy.AwakeTree();
			if (original is GameObject)
				return copy as T;
			return copy.GetComponent(original.GetType()) as T;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
				go.DestroyTree(true);
			else if (obj is Component component && !(obj is Transform))
				component.gameObject.RemoveComponent(component);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// Scenes are never unloaded by the stand-in, so every object already survives.
		}
	}
}
