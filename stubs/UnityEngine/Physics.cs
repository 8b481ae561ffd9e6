/*
 * Stands in for the Unity engine: the orthographic camera (one world unit a pixel, screen (0, 0)
 * at the bottom left), box colliders, and Physics.RaycastAll, which hits every active BoxCollider
 * whose rectangle (position + center, size; z ignored) holds the ray's point.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Component
	{
		public bool orthographic;

		public Ray ScreenPointToRay(Vector3 screenPoint)
		{
			Vector3 eye = transform.position;
			Vector3 point = new Vector3(screenPoint.x - Screen.width / 2f + eye.x, screenPoint.y - Screen.height / 2f + eye.y, eye.z);
			return new Ray(point, new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size;
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (GameObject root in GameObject.Roots.ToArray())
			{
				foreach (BoxCollider box in root.GetComponentsInChildren<BoxCollider>())
				{
					if (!box.gameObject.activeInHierarchy)
						continue;
					Vector3 middle = box.transform.position + box.center;
					if (Math.Abs(ray.origin.x - middle.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - middle.y) <= box.size.y / 2)
						hits.Add(new RaycastHit { collider = box });
				}
			}
			return hits.ToArray();
		}
	}
}
