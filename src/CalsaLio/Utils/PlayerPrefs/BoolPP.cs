/*
 * A CustomPP<bool> that stores through HPlayerPrefs.SetBool and loads through GetBool, kept as the
 * int 1 or 0, with defaultValue for an absent key.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    public class BoolPP : CustomPP<bool>
    {
        public BoolPP(string key, bool defaultValue = default(bool)) : base(key, defaultValue)
        {
        }

        protected override void SetValue(bool value)
        {
            HPlayerPrefs.SetBool(key, value);
        }

        protected override bool GetValue()
        {
            return HPlayerPrefs.GetBool(key, defaultValue);
        }
    }
}
