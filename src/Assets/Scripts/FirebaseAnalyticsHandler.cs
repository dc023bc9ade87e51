/*
 * Forwards a named event to Firebase Analytics, with no parameters.
 */
using Firebase.Analytics;
using UnityEngine;

public class FirebaseAnalyticsHandler : MonoBehaviour {
	public static void TrackEvent(string name)
	{
		FirebaseAnalytics.LogEvent(name);
	}
}
