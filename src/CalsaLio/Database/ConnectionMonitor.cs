/*
 * Tracks whether the Firebase Realtime Database client is online by listening to the special
 * .info/connected path. IsConnected stays false until the first callback and then follows each
 * change.
 */
using CalsaLio.Firebase;
using UnityEngine;
using ValueChangedEventArgs = global::Firebase.Database.ValueChangedEventArgs;

namespace CalsaLio.Database
{
    public static class ConnectionMonitor
    {
        public static bool IsConnected => isConnected;

        private static bool isConnected;

        public static void Start()
        {
            var connectedRef = HFirebaseDatabase.Instance.GetReference(".info/connected");
            connectedRef.ValueChanged += OnValueChanged;
        }

        private static void OnValueChanged(object sender, ValueChangedEventArgs args)
        {
            // The value arrives as a boxed bool, so it is cast.
            isConnected = (bool)args.Snapshot.Value;
            Debug.LogFormat("[ConnectionMonitor] Status: {0}.", isConnected ? "online" : "offline");
        }
    }
}
