/*
 * Stores any serializable object as a JSON string in HPlayerPrefs, using one key per type built
 * from the type's short name, for example "CalsaLio.CustomSave.Inventory" for a class named
 * Inventory. GetCustom returns a fresh default instance when nothing has been saved for that type.
 */
using System;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using Object = UnityEngine.Object;

namespace CalsaLio.Save {
    [UsedImplicitly]
    public class CustomSaveModel : ICustomSaveModel {
        private const string PATH_PATTERN = "CalsaLio.CustomSave.{0}";
        
        #region ICustomSaveModel Methods

        public T GetCustom<T>() where T : new() {
            var savePath = GetSavePath<T>();
            if (HPlayerPrefs.HasKey(savePath)) {
                var jsonValue = HPlayerPrefs.GetString(savePath, string.Empty);
                return UnityEngine.JsonUtility.FromJson<T>(jsonValue);
            }

            return new T();
        }

        public void SetCustom<T>(T obj) {
            var jsonValue = UnityEngine.JsonUtility.ToJson(obj);
            var savePath = GetSavePath<T>();
            HPlayerPrefs.SetString(savePath, jsonValue);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Only Name is used, not the namespace, so two types with the same short name read and
        /// write the same key.
        /// </summary>
        private string GetSavePath<T>() {
            return string.Format(PATH_PATTERN, typeof(T).Name);
        }

        #endregion
    }
}
