/*
 * Stands in for Firebase Analytics; nothing is sent. Each event is printed as one line.
 */
using UnityEngine;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static void LogEvent(string name, string parameterName, string parameterValue)
		{
			Debug.Log("[analytics] " + name + " " + parameterName + "=" + parameterValue);
		}
	}
}
