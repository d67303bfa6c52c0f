// Stand-in for Firebase's app, auth and analytics, written for this project from its callers; not
// Firebase's code. State is kept in files under Firebase/ in the data folder: the signed-in user id
// (auth.json) and each analytics event (analytics.log). The setting CALSALIO_FIREBASE_OFFLINE=1
// plays a phone with no network: sign-in fails and the database reports itself disconnected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase
{
    public sealed class AppOptions
    {
        public Uri DatabaseUrl { get; set; }
        public string ApiKey { get; set; }
        public string ProjectId { get; set; }
    }

    public sealed class FirebaseApp
    {
        private static readonly Dictionary<string, FirebaseApp> apps = new Dictionary<string, FirebaseApp>();

        private FirebaseApp(AppOptions options, string name)
        {
            Options = options;
            Name = name;
        }

        public AppOptions Options { get; }
        public string Name { get; }

        public static FirebaseApp DefaultInstance
        {
            // The default app here gets empty options, while Firebase fills the default app's
            // options from the project's configuration.
            get { return Create(new AppOptions(), "__FIRAPP_DEFAULT"); }
        }

        public static FirebaseApp Create(AppOptions options, string name)
        {
            if (!apps.TryGetValue(name, out FirebaseApp app))
            {
                apps[name] = app = new FirebaseApp(options, name);
            }
            return app;
        }

        internal static bool Offline
        {
            get { return Environment.GetEnvironmentVariable("CALSALIO_FIREBASE_OFFLINE") == "1"; }
        }

        internal static string DataFile(string name)
        {
            string folder = Path.Combine(UnityEngine.Application.persistentDataPath, "Firebase");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }
    }
}

namespace Firebase.Auth
{
    public class FirebaseUser
    {
        internal FirebaseUser(string userId)
        {
            UserId = userId;
        }

        public string UserId { get; }

        public string ProviderId
        {
            get { return "firebase"; }
        }
    }

    public sealed class FirebaseAuth
    {
        private static readonly Dictionary<FirebaseApp, FirebaseAuth> auths = new Dictionary<FirebaseApp, FirebaseAuth>();

        private FirebaseAuth()
        {
        }

        public static FirebaseAuth GetAuth(FirebaseApp app)
        {
            if (!auths.TryGetValue(app, out FirebaseAuth auth))
            {
                auths[app] = auth = new FirebaseAuth();
            }
            return auth;
        }

        private static string UserFile
        {
            get { return FirebaseApp.DataFile("auth.json"); }
        }

        public FirebaseUser CurrentUser
        {
            get
            {
                if (!File.Exists(UserFile))
                {
                    return null;
                }
                var uid = (string) JObject.Parse(File.ReadAllText(UserFile))["uid"];
                return string.IsNullOrEmpty(uid) ? null : new FirebaseUser(uid);
            }
        }

        public Task<FirebaseUser> SignInAnonymouslyAsync()
        {
            if (FirebaseApp.Offline)
            {
                return Task.FromException<FirebaseUser>(new FirebaseException("A network error has occurred."));
            }
            // A new id is made on every call and replaces any signed-in user, whereas Firebase
            // returns the anonymous user already signed in.
            string uid = Guid.NewGuid().ToString("N").Substring(0, 28);
            File.WriteAllText(UserFile, new JObject { ["uid"] = uid }.ToString());
            return Task.FromResult(new FirebaseUser(uid));
        }

        public void SignOut()
        {
            File.Delete(UserFile);
        }
    }
}

namespace Firebase
{
    public class FirebaseException : Exception
    {
        public FirebaseException(string message) : base(message)
        {
        }
    }
}

namespace Firebase.Analytics
{
    public sealed class Parameter
    {
        internal readonly string name;
        internal readonly object value;

        public Parameter(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public Parameter(string name, long value)
        {
            this.name = name;
            this.value = value;
        }

        public Parameter(string name, double value)
        {
            this.name = name;
            this.value = value;
        }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            var line = new JObject { ["event"] = name };
            foreach (Parameter parameter in parameters.Where(p => p != null))
            {
                line[parameter.name] = JToken.FromObject(parameter.value);
            }
            File.AppendAllText(FirebaseApp.DataFile("analytics.log"), line.ToString(Newtonsoft.Json.Formatting.None) + Environment.NewLine);
        }
    }
}
