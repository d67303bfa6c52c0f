/*
 * Converts between whole Unix seconds and DateTime values counted from the UTC epoch;
 * FromTimestamp returns a UTC time.
 */
using System;

namespace CalsaLio.Utils
{
    public static class DateTimeUtils
    {
        private static DateTime Epoch
        {
            get { return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc); }
        }
    
        public static DateTime FromTimestamp(long timestamp)
        {
            return Epoch.AddSeconds(timestamp);
        }

        public static long ToTimestamp(this DateTime dateTime)
        {
            return dateTime.TotalSeconds();
        }
    
        private static long TotalSeconds(this DateTime dateTime)
        {
            // Subtraction ignores DateTimeKind, and the cast truncates toward zero: 90.9 seconds
            // after the epoch gives 90, and 1.5 seconds before it gives -1.
            return (long) (dateTime - Epoch).TotalSeconds;
        }
    }
}
