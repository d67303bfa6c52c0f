/*
 * A CustomPP<int> that loads and stores through HPlayerPrefs.GetInt and SetInt under its key,
 * giving defaultValue when the key is absent.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    public class IntPP : CustomPP<int>
    {
        public IntPP(string key, int defaultValue = default(int)) : base(key, defaultValue)
        {
        }

        protected override void SetValue(int value)
        {
            HPlayerPrefs.SetInt(key, value);
        }

        protected override int GetValue()
        {
            return HPlayerPrefs.GetInt(key, defaultValue);
        }
    }
}
