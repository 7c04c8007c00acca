using System;

namespace VelviNex.Core.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>The time of day of a date, e.g. 09:15:30 for 2020-05-01 09:15:30.</summary>
        public static TimeSpan TimePartOnly(DateTime dateTime)
        {
            return dateTime.TimeOfDay;
        }
    }
}
