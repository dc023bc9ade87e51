// Stand-in for Firebase Analytics (Firebase.Analytics), a service that is not here: it logs each event.
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        /// <summary>
        /// Nothing leaves the process here, unlike Firebase Analytics, which uploads the event.
        /// </summary>
        public static void LogEvent(string name) => UnityEngine.Debug.Log("Firebase Analytics event " + name);
    }
}
