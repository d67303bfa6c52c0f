// Stand-in for Unity's Time, Debug, Application, Input, PlayerPrefs and JsonUtility, written for
// this project; not Unity's code. Time runs on the simulated clock of EngineLoop. PlayerPrefs are
// kept in PlayerPrefs.json under the data folder ($CALSALIO_DATA, else ~/.calsalio).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad { get { return time - SceneManagement.SceneManager.lastLoadTime; } }
        /// <summary>
        /// Unity measures real time since startup here, unaffected by pauses; this stub returns the
        /// simulated unscaledTime, so it advances only as EngineLoop advances frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float fixedDeltaTime = 0.02f;

        /// <summary>
        /// Each call moves the clocks by the fixed EngineLoop.FRAME_TIME rather than by measured
        /// wall-clock time as in Unity, so a slow frame counts the same as a fast one.
        /// </summary>
        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = EngineLoop.FRAME_TIME;
            unscaledTime += unscaledDeltaTime;
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild
        {
            // Fixed at true in this stub, whereas Unity gives true only in the editor and in
            // development builds.
            get { return true; }
        }

        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void Log(object message, Object context)
        {
            Write("Log", message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write("Log", string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogWarningFormat(string format, params object[] args)
        {
            Write("Warning", string.Format(format, args));
        }

        public static void LogWarningFormat(Object context, string format, params object[] args)
        {
            Write("Warning", string.Format(format, args));
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        public static void LogError(object message, Object context)
        {
            Write("Error", message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write("Error", string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Write("Exception", exception);
        }

        /// <summary>
        /// Goes to standard output, flushed at once, rather than to Unity's player log; the context
        /// objects the overloads take are dropped, where Unity uses them to point at the object in
        /// the editor.
        /// </summary>
        private static void Write(string kind, object message)
        {
            Console.Out.WriteLine(kind + ": " + message);
            Console.Out.Flush();
        }
    }

    public enum RuntimePlatform { Android = 11, IPhonePlayer = 8, LinuxPlayer = 13 }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static RuntimePlatform platform
        {
            // Fixed at Android whatever machine runs the program, unlike Unity, which reports the
            // platform it actually runs on.
            get { return RuntimePlatform.Android; }
        }

        public static string identifier
        {
            // Identifier and version are fixed strings here, where Unity reads them from the
            // build's player settings.
            get { return "com.calsalio.app"; }
        }

        public static string version
        {
            get { return "1.0"; }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("CALSALIO_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".calsalio");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            // Only logs the address, whereas Unity hands it to the system to open.
            Debug.Log("Open URL: " + url);
        }

        public static void Quit()
        {
            // Only raises EngineLoop's flag, whereas Unity closes the running player.
            EngineLoop.QuitRequested = true;
        }
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, Mouse0 = 323 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        private static readonly List<Touch> frameTouches = new List<Touch>();

        public static Vector3 mousePosition;

        public static Touch[] touches
        {
            get { return frameTouches.ToArray(); }
        }

        public static int touchCount
        {
            get { return frameTouches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return frameTouches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            // Unity keeps GetKey true for every frame the key is held; here it is true only in the
            // frame after PressKey, just like GetKeyDown.
            return keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // The button argument is ignored in this stub, so any began touch counts for every
            // button, unlike Unity, which tells buttons apart.
            return frameTouches.Any(t => t.phase == TouchPhase.Began);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return frameTouches.Any(t => t.phase == TouchPhase.Ended);
        }

        public static bool GetMouseButton(int button)
        {
            return frameTouches.Count > 0;
        }

        // Host input: a key pressed and released within the next frame.
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
            keysUp.Add(key);
        }

        // Host input: a touch that begins and ends within the next frame.
        public static void AddTap(Vector2 position)
        {
            frameTouches.Add(new Touch { position = position, phase = TouchPhase.Began });
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            keysUp.Clear();
            frameTouches.Clear();
        }
    }

    public static class PlayerPrefs
    {
        private static JObject values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static JObject Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();
                }
                return values;
            }
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.RemoveAll();
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JToken token) && token.Type == JTokenType.Integer ? (int) token : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out JToken token) && token.Type == JTokenType.Float ? (float) token : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JToken token) && token.Type == JTokenType.String ? (string) token : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, new JValue(value));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, new JValue((double) value));
        }

        public static void SetString(string key, string value)
        {
            Set(key, new JValue(value));
        }

        private static void Set(string key, JValue value)
        {
            // Every set writes the whole file at once, whereas Unity keeps changes in memory until
            // Save is called or the application quits.
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            if (values != null)
            {
                File.WriteAllText(FilePath, values.ToString());
            }
        }
    }

    // Over Newtonsoft: public and [SerializeField] fields, as Unity serializes them.
    public static class JsonUtility
    {
        /// <summary>
        /// StringEnumConverter writes enums by name here, unlike Unity's JsonUtility, which writes
        /// their integer values.
        /// </summary>
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new UnityContractResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new Newtonsoft.Json.Converters.StringEnumConverter() }
        };

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null || obj.GetType().IsPrimitive || obj is string)
            {
                return "{}";
            }
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        }

        public static T FromJson<T>(string json)
        {
            return (T) FromJson(json, typeof(T));
        }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            object result = Serialization.CreateInstance(type);
            FromJsonOverwrite(json, result);
            return result;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            try
            {
                if (!(JToken.Parse(json) is JObject))
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                JsonConvert.PopulateObject(json, objectToOverwrite, settings);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message);
            }
        }

        private sealed class UnityContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return Serialization.SerializedFields(objectType).Cast<MemberInfo>().ToList();
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }
    }

    // Which fields Unity serializes: public or [SerializeField], not static, const or readonly, of a
    // type it can serialize.
    internal static class Serialization
    {
        // As Unity makes serialized objects: through the parameterless constructor when there is
        // one, else with no constructor run.
        internal static object CreateInstance(Type type)
        {
            return type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            var seen = new HashSet<string>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool marked = field.IsPublic ? !field.IsDefined(typeof(NonSerializedAttribute), false) : field.IsDefined(typeof(SerializeField), true);
                    if (marked && !field.IsInitOnly && IsSerializable(field.FieldType) && seen.Add(field.Name))
                    {
                        yield return field;
                    }
                }
            }
        }

        internal static bool IsSerializable(Type type)
        {
            if (type.IsArray)
            {
                return IsSerializableElement(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableElement(type.GetGenericArguments()[0]);
            }
            return IsSerializableElement(type);
        }

        private static bool IsSerializableElement(Type type)
        {
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface)
            {
                return false;
            }
            return type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? "").StartsWith("System");
        }
    }
}
