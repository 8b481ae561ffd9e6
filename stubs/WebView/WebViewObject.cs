/*
 * Stands in for the WebView plug-in's WebViewObject; no page is loaded. It prints the page it
 * shows, with its margins, and when it is hidden or closed.
 */
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> callback;
	string url = string.Empty;
	string margins = string.Empty;
	bool visible;

	public void Init(Action<string> cb)
	{
		callback = cb;
	}

	public void LoadURL(string url)
	{
		this.url = url;
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
		margins = left + "," + top + "," + right + "," + bottom;
	}

	public void SetVisibility(bool v)
	{
		visible = v;
		Debug.Log(v ? "[webview] shows " + url + " with margins " + margins : "[webview] hidden");
	}

	void OnDestroy()
	{
		if (visible)
			Debug.Log("[webview] closed");
	}
}
