/*
 * Extension helpers: string to int, and setting one axis of a transform's local position.
 */
using UnityEngine;

namespace LocalExt
{
	public static class LocalExt
	{
		public static int ToInt(this string s)
		{
			return int.Parse(s);
		}

		public static void SetLocalPosX(this Transform t, float x)
		{
			Vector3 pos = t.localPosition;
			pos.x = x;
			t.localPosition = pos;
		}

		public static void SetLocalPosY(this Transform t, float y)
		{
			Vector3 pos = t.localPosition;
			pos.y = y;
			t.localPosition = pos;
		}

		public static void SetLocalPosZ(this Transform t, float z)
		{
			Vector3 pos = t.localPosition;
			pos.z = z;
			t.localPosition = pos;
		}
	}
}
