/*
 * A CustomPP<uint> stored as long text through HPlayerPrefs because PlayerPrefs ints are signed
 * 32-bit: 4000000000 fits as text but not as an int.
 */
namespace CalsaLio.Utils.PlayerPrefs
{
    public class UIntPP : CustomPP<uint>
    {
        public UIntPP(string key, uint defaultValue = default(uint)) : base(key, defaultValue)
        {
        }

        protected override void SetValue(uint value)
        {
            HPlayerPrefs.SetLong(key, value);
        }

        protected override uint GetValue()
        {
            return (uint) HPlayerPrefs.GetLong(key, defaultValue);
        }
    }
}
