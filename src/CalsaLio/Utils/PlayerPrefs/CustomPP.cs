/*
 * Wraps one HPlayerPrefs key as a typed value, stored as a JsonUtility string. Reading a missing
 * key yields the constructor's default, and the implicit conversion lets an instance stand
 * wherever a T is expected.
 */
using UnityEngine;

namespace CalsaLio.Utils.PlayerPrefs
{
    public class CustomPP<T>
    {
        protected readonly string key;

        protected readonly T defaultValue;

        public CustomPP(string key, T defaultValue = default(T))
        {
            this.key = key;
            this.defaultValue = defaultValue;
        }

        public T Value
        {
            get
            {
                if (!HPlayerPrefs.HasKey(key))
                {
                    return defaultValue;
                }

                return GetValue();
            }

            set { SetValue(value); }
        }

        /// <summary>
        /// This is virtual so subclasses can store T in another format; GetValue must read back
        /// whatever SetValue writes.
        /// </summary>
        protected virtual void SetValue(T value)
        {
            HPlayerPrefs.SetString(key, JsonUtility.ToJson(value));
        }

        protected virtual T GetValue()
        {
            return JsonUtility.FromJson<T>(HPlayerPrefs.GetString(key, string.Empty));
        }

        public static implicit operator T(CustomPP<T> pref)
        {
            return pref.Value;
        }
    }
}
