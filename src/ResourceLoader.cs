/*
 * Loads a resource through a coroutine of the given behaviour. IsDone is set once the load has
 * run; HasError when nothing was found at the path.
 */
using System.Collections;
using UnityEngine;

public class ResourceLoader<T> where T : Object
{
	public bool IsDone { get; private set; }
	public bool HasError { get; private set; }
	public T Resource { get; private set; }

	public void StartLoading(MonoBehaviour owner, string path, bool flag)
	{
		IsDone = false;
		HasError = false;
		owner.StartCoroutine(load(path));
	}

	IEnumerator load(string path)
	{
		yield return null;
		Resource = Resources.Load(path, typeof(T)) as T;
		HasError = Resource == null;
		IsDone = true;
	}
}
