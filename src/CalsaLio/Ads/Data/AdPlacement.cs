// ReSharper disable InconsistentNaming

namespace CalsaLio.Ads.Data
{
    public enum AdPlacement
    {
        /// <summary>
        /// No explicit values are given, so Default is zero and the rest count upward.
        /// </summary>
        Default, Continue, Currency, Custom, Death, Restart
    }
}
