// Stand-in for Firebase Remote Config, written for this project from its callers; not Firebase's
// code. The server's values are the JSON object in Firebase/remoteconfig.json in the data folder
// (key -> value; a value that is not a string is given as its JSON text). A fetch reads that file;
// activating makes the fetched values current when they differ from the current ones. A key with
// no current value is a static value.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase.RemoteConfig
{
    public enum ValueSource
    {
        StaticValue,
        DefaultValue,
        RemoteValue
    }

    public struct ConfigValue
    {
        public ValueSource Source { get; internal set; }
        public string StringValue { get; internal set; }
    }

    public static class FirebaseRemoteConfig
    {
        private static Dictionary<string, string> fetched;
        private static Dictionary<string, string> active = new Dictionary<string, string>();

        public static ConfigValue GetValue(string key, string configNamespace = null)
        {
            return active.TryGetValue(key, out string value)
                ? new ConfigValue { Source = ValueSource.RemoteValue, StringValue = value }
                : new ConfigValue { Source = ValueSource.StaticValue, StringValue = string.Empty };
        }

        public static Task FetchAsync()
        {
            if (FirebaseApp.Offline)
            {
                return Task.FromException(new FirebaseException("Fetch failed: no network."));
            }
            string file = FirebaseApp.DataFile("remoteconfig.json");
            JObject values = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
            fetched = values.Properties().ToDictionary(
                p => p.Name,
                p => p.Value.Type == JTokenType.String ? (string) p.Value : p.Value.ToString(Newtonsoft.Json.Formatting.None));
            return Task.CompletedTask;
        }

        public static bool ActivateFetched()
        {
            if (fetched == null || (fetched.Count == active.Count && !fetched.Except(active).Any()))
            {
                return false;
            }
            active = fetched;
            fetched = null;
            return true;
        }
    }
}
