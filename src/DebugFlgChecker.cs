/*
 * Reports whether the running player is a development build, using Debug.isDebugBuild.
 */
using UnityEngine;

public class DebugFlgChecker
{
	private static bool isEditorDebug = true;
	public static bool IsDebugMode{
		get{
			return Debug.isDebugBuild;
		}
	}
}
