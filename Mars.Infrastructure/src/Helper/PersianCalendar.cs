using System;
using System.Globalization;

namespace Mars.Infrastructure.Helper
{
    /// <summary>
    /// Persian (solar Hijri) dates as "yyyy/MM/dd" text, the form the tables keep their dates in, so
    /// they compare as strings.
    /// </summary>
    public static class PersianCalendar
    {
        /// <summary>
        /// Turns a Gregorian date such as "2020/03/20" into the Persian date of the same day, "1399/01/01".
        /// </summary>
        public static string ConvertToPersianDate(string gregorianDate)
        {
            DateTime date = DateTime.Parse(gregorianDate, CultureInfo.InvariantCulture);
            var calendar = new System.Globalization.PersianCalendar();
            return string.Format("{0:0000}/{1:00}/{2:00}", calendar.GetYear(date), calendar.GetMonth(date), calendar.GetDayOfMonth(date));
        }
    }
}
