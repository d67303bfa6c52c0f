// Stand-in for Unity's Resources and Object.Instantiate, written for this project; not Unity's
// code. Assets are the files under Resources/ beside the program (format in AssetFiles.cs); each is
// loaded once and kept. Instantiate clones a whole object tree with the serialized fields of its
// components; references to objects inside the tree point at their clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        private static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type type)
        {
            Object asset = LoadFile(path);
            if (asset is GameObject go && !type.IsInstanceOfType(go))
            {
                return go.GetComponent(type);
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder))
            {
                return new T[0];
            }
            return Directory.EnumerateFiles(folder, "*.*", SearchOption.AllDirectories)
                .Where(f => f.EndsWith(".json") || f.EndsWith(".txt"))
                .OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => Load<T>(Path.ChangeExtension(Path.GetRelativePath(Root, f), null).Replace('\\', '/')))
                .Where(a => a != null)
                .ToArray();
        }

        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            // Only assets loaded through this class are searched here; Unity's version returns
            // every loaded object of the type, scene objects included.
            return loaded.Values.OfType<T>().Where(a => a != null).ToArray();
        }

        /// <summary>
        /// Empty in this stub, so the asset stays cached and in memory, where Unity unloads it.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        private static Object LoadFile(string path)
        {
            if (loaded.TryGetValue(path, out Object asset))
            {
                return asset;
            }
            string file = Path.Combine(Root, path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".json"))
            {
                JObject json = JObject.Parse(File.ReadAllText(file + ".json"));
                loaded[path] = null;
                asset = json["objects"] != null ? (Object) AssetFiles.LoadPrefab(json) : AssetFiles.LoadScriptableObject(json, name);
            }
            else if (File.Exists(file + ".txt"))
            {
                asset = new TextAsset(File.ReadAllText(file + ".txt")) { name = name };
            }
            loaded[path] = asset;
            return asset;
        }
    }

    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is ScriptableObject asset)
            {
                var copy = (ScriptableObject) Activator.CreateInstance(asset.GetType(), true);
                copy.name = asset.name + "(Clone)";
                CopyFields(asset, copy, new Dictionary<Object, Object>());
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component) original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            if (parent != null)
            {
                // worldPositionStays is never read, so the clone keeps its local position under
                // the new parent; Unity, given true, keeps its world position instead.
                clone.transform.AttachQuietly(parent);
                clone.isAsset = parent.gameObject.isAsset;
            }
            else
            {
                SceneManagement.SceneManager.AddRoot(clone, SceneManagement.SceneManager.ActiveSceneData);
            }
            SetAssetFlag(clone, clone.isAsset);
            if (clone.activeInHierarchy)
            {
                EngineLoop.Activate(clone);
            }
            return map[original];
        }

        private static void SetAssetFlag(GameObject go, bool value)
        {
            go.isAsset = value;
            foreach (Transform child in go.transform.children)
            {
                SetAssetFlag(child.gameObject, value);
            }
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, false, source.transform is RectTransform);
            clone.SetActiveSilently(source.activeSelf);
            clone.tag = source.tag;
            clone.layer = source.layer;
            // Only position and scale are copied, not rotation; Unity's clone keeps the source's
            // rotation as well.
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component component in source.components.Skip(1))
            {
                var copy = (Component) Activator.CreateInstance(component.GetType(), true);
                copy.gameObject = clone;
                clone.components.Add(copy);
                if (component is Behaviour behaviour)
                {
                    ((Behaviour) copy).SetEnabledSilently(behaviour.enabled);
                }
                map[component] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, map).transform.AttachQuietly(clone.transform);
            }
            return clone;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo field in Serialization.SerializedFields(source.GetType()))
            {
                field.SetValue(target, Copy(field.GetValue(source), field.FieldType, map));
            }
            if (source is Events.UnityEventBase sourceEvent)
            {
                var targetEvent = (Events.UnityEventBase) target;
                targetEvent.persistentCalls.Clear();
                foreach (Events.PersistentCall call in sourceEvent.persistentCalls)
                {
                    targetEvent.persistentCalls.Add(new Events.PersistentCall
                    {
                        target = (Object) Copy(call.target, typeof(Object), map),
                        methodName = call.methodName,
                        argument = call.argument
                    });
                }
            }
        }

        private static object Copy(object value, Type type, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
                case string _:
                    return value;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(Copy(array.GetValue(i), array.GetType().GetElementType(), map), i);
                    }
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList) Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        listCopy.Add(Copy(item, value.GetType().GetGenericArguments()[0], map));
                    }
                    return listCopy;
            }
            Type valueType = value.GetType();
            if (valueType.IsPrimitive || valueType.IsEnum)
            {
                return value;
            }
            object copy = valueType.IsValueType ? value : Serialization.CreateInstance(valueType);
            CopyFields(value, copy, map);
            return copy;
        }
    }
}
