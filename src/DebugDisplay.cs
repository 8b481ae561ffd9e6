/*
 * Lines of debug information, one a key, and the collider clicked last. The lines show in a
 * TextMesh only in a debug build.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DebugDisplay : MonoBehaviour
{
	public Collider DebugCheckCollision;
	readonly Dictionary<string, string> lines = new Dictionary<string, string>();
	TextMesh textMesh;

	void Awake()
	{
		textMesh = new GameObject("DebugText").AddComponent<TextMesh>();
		textMesh.transform.parent = transform;
	}

	public void Clear()
	{
		lines.Clear();
	}

	public void AddDisplayString(string key, string value)
	{
		lines[key] = value;
	}

	void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{
			Camera camera = GetComponent<SystemScene>().MainCamera;
			RaycastHit[] hits = Physics.RaycastAll(camera.ScreenPointToRay(Input.mousePosition));
			if (hits.Length > 0)
				DebugCheckCollision = hits[0].collider;
		}
		textMesh.gameObject.SetActive(DebugFlgChecker.IsDebugMode);
		textMesh.text = string.Join("\n", lines.Select(pair => pair.Key + ": " + pair.Value));
	}
}
