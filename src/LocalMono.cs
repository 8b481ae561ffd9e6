/*
 * Base behaviour whose Unity messages call overridable hooks: Awake calls onAwake, Start calls
 * onStart and Update calls onUpdate.
 */
using UnityEngine;

public class LocalMono : MonoBehaviour
{
	void Awake()
	{
		onAwake();
	}

	void Start()
	{
		onStart();
	}

	void Update()
	{
		onUpdate();
	}

	protected virtual void onAwake()
	{
	}

	protected virtual void onStart()
	{
	}

	protected virtual void onUpdate()
	{
	}

	/// <summary>
	/// Destroys the object if it still exists.
	/// </summary>
	public static void destroySafety(GameObject go)
	{
		if (go != null)
		{
			Destroy(go);
		}
	}
}
