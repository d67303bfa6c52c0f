// Stand-in for Firebase's Realtime Database, written for this project from its callers; not
// Firebase's code. The tree is a JSON file, Firebase/database.json in the data folder. A listener
// gets the value at its path once it subscribes and again after each write at or under that path;
// callbacks run on the engine's main loop. ".info/connected" is true unless the offline setting
// (CALSALIO_FIREBASE_OFFLINE=1) is on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public sealed class FirebaseDatabase
    {
        private static readonly Dictionary<FirebaseApp, FirebaseDatabase> instances = new Dictionary<FirebaseApp, FirebaseDatabase>();
        internal static readonly List<Query> listening = new List<Query>();

        private FirebaseDatabase()
        {
        }

        public static FirebaseDatabase GetInstance(FirebaseApp app)
        {
            if (!instances.TryGetValue(app, out FirebaseDatabase database))
            {
                instances[app] = database = new FirebaseDatabase();
            }
            return database;
        }

        public DatabaseReference RootReference
        {
            get { return new DatabaseReference(string.Empty); }
        }

        public DatabaseReference GetReference(string path)
        {
            return new DatabaseReference(path.Trim('/'));
        }

        internal static JObject ReadTree()
        {
            string file = FirebaseApp.DataFile("database.json");
            return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
        }

        internal static void WriteTree(JObject tree)
        {
            File.WriteAllText(FirebaseApp.DataFile("database.json"), tree.ToString());
        }

        internal static void Post(Action action)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
            {
                context.Post(_ => action(), null);
            }
            else
            {
                action();
            }
        }
    }

    public class Query
    {
        internal readonly string path;
        private readonly string orderByChild;
        private readonly int limitToFirst;
        private readonly int limitToLast;
        private EventHandler<ValueChangedEventArgs> valueChanged;

        internal Query(string path, string orderByChild = null, int limitToFirst = 0, int limitToLast = 0)
        {
            this.path = path;
            this.orderByChild = orderByChild;
            this.limitToFirst = limitToFirst;
            this.limitToLast = limitToLast;
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add
            {
                valueChanged += value;
                if (!FirebaseDatabase.listening.Contains(this))
                {
                    FirebaseDatabase.listening.Add(this);
                }
                FirebaseDatabase.Post(() => value(this, new ValueChangedEventArgs(Snapshot())));
            }
            remove
            {
                valueChanged -= value;
                if (valueChanged == null)
                {
                    FirebaseDatabase.listening.Remove(this);
                }
            }
        }

        public Query OrderByChild(string child)
        {
            return new Query(path, child, limitToFirst, limitToLast);
        }

        public Query LimitToFirst(int limit)
        {
            return new Query(path, orderByChild, limit, 0);
        }

        public Query LimitToLast(int limit)
        {
            return new Query(path, orderByChild, 0, limit);
        }

        internal void Notify()
        {
            valueChanged?.Invoke(this, new ValueChangedEventArgs(Snapshot()));
        }

        internal DataSnapshot Snapshot()
        {
            string key = path.Split('/').Last();
            if (path == ".info/connected")
            {
                return new DataSnapshot(key, new JValue(!FirebaseApp.Offline));
            }
            JToken token = FirebaseDatabase.ReadTree().SelectToken(ToJsonPath(path));
            if (token is JObject children && (orderByChild != null || limitToFirst > 0 || limitToLast > 0))
            {
                IEnumerable<JProperty> ordered = children.Properties();
                if (orderByChild != null)
                {
                    // Only numeric child values are ordered here, with missing ones first;
                    // Firebase also orders booleans, strings and objects, and it breaks ties by
                    // key where this keeps the file's order.
                    ordered = ordered.OrderBy(p => (double?) (p.Value as JObject)?[orderByChild] ?? double.MinValue);
                }
                List<JProperty> list = ordered.ToList();
                // Without OrderByChild these limits take children in the order they appear in the
                // file, while Firebase takes them in key order.
                if (limitToFirst > 0)
                {
                    list = list.Take(limitToFirst).ToList();
                }
                if (limitToLast > 0)
                {
                    list = list.Skip(Math.Max(0, list.Count - limitToLast)).ToList();
                }
                token = new JObject(list.Select(p => new JProperty(p.Name, p.Value)));
            }
            return new DataSnapshot(key, token);
        }

        internal static string ToJsonPath(string path)
        {
            return path.Length == 0 ? "$" : "$" + string.Concat(path.Split('/').Select(part => "['" + part + "']"));
        }
    }

    public sealed class DatabaseReference : Query
    {
        internal DatabaseReference(string path) : base(path)
        {
        }

        public string Key
        {
            // At the root the path is empty, so this gives an empty string, whereas Firebase gives
            // null as the root reference's key.
            get { return path.Split('/').Last(); }
        }

        public DatabaseReference Child(string childPath)
        {
            return new DatabaseReference(path.Length == 0 ? childPath.Trim('/') : path + "/" + childPath.Trim('/'));
        }

        public Task SetValueAsync(object value)
        {
            JObject tree = FirebaseDatabase.ReadTree();
            JObject node = tree;
            // For the root reference parts holds one empty string, so the value is stored under an
            // empty-named key instead of replacing the whole tree as Firebase does.
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (!(node[parts[i]] is JObject next))
                {
                    node[parts[i]] = next = new JObject();
                }
                node = next;
            }
            if (value == null)
            {
                // A parent left with no children stays here as an empty object, so its snapshot
                // still exists, whereas Firebase drops empty nodes.
                node.Remove(parts.Last());
            }
            else
            {
                node[parts.Last()] = JToken.FromObject(value);
            }
            FirebaseDatabase.WriteTree(tree);
            foreach (Query query in FirebaseDatabase.listening.ToList())
            {
                if (query.path == path || path.StartsWith(query.path + "/") || query.path.StartsWith(path + "/") || query.path.Length == 0)
                {
                    FirebaseDatabase.Post(query.Notify);
                }
            }
            // The write has already happened, so the task is complete at once; Firebase completes
            // it only when the server confirms the write.
            return Task.CompletedTask;
        }
    }

    public sealed class ValueChangedEventArgs : EventArgs
    {
        internal ValueChangedEventArgs(DataSnapshot snapshot)
        {
            Snapshot = snapshot;
        }

        public DataSnapshot Snapshot { get; }
        /// <summary>
        /// Never set in this stub, so it is always null; Firebase sets it when a listener is
        /// cancelled, such as by a rules denial.
        /// </summary>
        public DatabaseError DatabaseError { get; }
    }

    public sealed class DatabaseError
    {
        public string Message { get; set; }
    }

    public sealed class DataSnapshot
    {
        private readonly JToken token;

        internal DataSnapshot(string key, JToken token)
        {
            Key = key;
            this.token = token;
        }

        public string Key { get; }

        public bool Exists
        {
            get { return token != null && token.Type != JTokenType.Null; }
        }

        public object Value
        {
            get { return Convert(token); }
        }

        public long ChildrenCount
        {
            get { return (token as JObject)?.Count ?? 0; }
        }

        public IEnumerable<DataSnapshot> Children
        {
            get
            {
                return token is JObject children
                    ? children.Properties().Select(p => new DataSnapshot(p.Name, p.Value)).ToList()
                    : new List<DataSnapshot>();
            }
        }

        public DataSnapshot Child(string childPath)
        {
            return new DataSnapshot(childPath.Split('/').Last(), token?.SelectToken(Query.ToJsonPath(childPath.Trim('/'))));
        }

        public string GetRawJsonValue()
        {
            return token?.ToString(Newtonsoft.Json.Formatting.None);
        }

        private static object Convert(JToken value)
        {
            switch (value)
            {
                case null:
                    return null;
                case JObject obj:
                    return obj.Properties().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JArray array:
                    return array.Select(Convert).ToList();
            }
            switch (value.Type)
            {
                case JTokenType.Integer:
                    return (long) value;
                case JTokenType.Float:
                    return (double) value;
                case JTokenType.Boolean:
                    return (bool) value;
                case JTokenType.Null:
                    return null;
                default:
                    return (string) value;
            }
        }
    }
}
