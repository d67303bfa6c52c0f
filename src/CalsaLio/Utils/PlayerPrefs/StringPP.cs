/*
 * A CustomPP<string> that keeps its value with HPlayerPrefs.SetString and reads it with GetString,
 * which yields defaultValue when the key is absent.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    public class StringPP : CustomPP<string>
    {
        public StringPP(string key, string defaultValue = default(string)) : base(key, defaultValue)
        {
        }

        protected override void SetValue(string value)
        {
            HPlayerPrefs.SetString(key, value);
        }

        protected override string GetValue()
        {
            return HPlayerPrefs.GetString(key, defaultValue);
        }
    }
}
