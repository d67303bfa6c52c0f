/*
 * Development keys, where SoftCurrencyValue is pinned explicitly to zero.
 */
namespace CalsaLio.Development.API
{
    public enum DevKeys
    {
        SoftCurrencyValue = 0
    }
}
