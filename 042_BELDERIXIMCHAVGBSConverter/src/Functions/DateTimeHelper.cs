/*
 * Holds one DateTime, fixed by whichever constructor runs, and derives everything else from it:
 * tick counts for the start and end of its day, month and year, fixed-pattern date and time
 * strings, and an hour value with a matching label for a slider. No member changes the field after
 * construction, so every getter on one instance works from the same moment.
 */
using System;

namespace BELDERIX.IM.CH.AVGBS.Converter.Functions
{
    internal class DateTimeHelper
    {
        private DateTime dt;

        public DateTimeHelper()
        {
            dt = DateTime.Now;
        }

        public DateTimeHelper(long ticks)
        {
            dt = new DateTime(ticks);
        }

        /// <summary>
        /// Keeps today's local date and swaps in the given time; hour 14, minute 30 yields today at
        /// 14:30:00. An hour of 25 makes a TimeSpan of one day and one hour, so the date rolls to
        /// tomorrow at 01:00.
        /// </summary>
        public DateTimeHelper(int hour, int minute)
        {
            dt = DateTime.Now;
            var newTime = new TimeSpan(hour, minute, 0);
            dt = dt.Date + newTime;
        }

        public DateTimeHelper(DateTime dateTime)
        {
            dt = dateTime;
        }

        public long GetTicks()
        {
            return dt.Ticks;
        }

        public DateTime GetDateTime()
        {
            return dt;
        }

        public string GetDateAndTimeFormated()
        {
            return dt.ToString("dd.MM.yyyy - HH:mm");
        }

        public string GetDateFormated()
        {
            return dt.ToString("dd.MM.yyyy");
        }

        public string GetTimeFormated()
        {
            return dt.ToString("HH:mm");
        }

        public long GetTicksFromFirstDayOfMonth()
        {
            return new DateTime(dt.Year, dt.Month, 1, 0, 0, 0).Ticks;
        }

        public long GetTicksFromLastDayOfMonth()
        {
            // End bounds stop at 23:59:59 with no sub-second ticks; for February 2024, DaysInMonth
            // gives 29.
            return new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month), 23, 59, 59).Ticks;
        }

        public long GetTicksFromFirstDayOfYear()
        {
            return new DateTime(dt.Year, 1, 1, 0, 0, 0).Ticks;
        }

        public long GetTicksFromLastDayOfYear()
        {
            return new DateTime(dt.Year, 12, 31, 23, 59, 59).Ticks;
        }

        public long GetTicksFromStartOfDay()
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0).Ticks;
        }

        public long GetTicksFromEndOfDay()
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59).Ticks;
        }

        public string GetSliderTimeLabel()
        {
            return dt.ToString("HH:mm") + " Uhr";
        }

        public double GetTimeValueForSlider()
        {
            // The cast stops integer division from turning minutes into 0; 14:45 gives 14 + 45/60
            // = 14.75, and seconds are dropped.
            return dt.Hour + ((double)dt.Minute / 60);
        }
        public bool IsDateToDay()
        {
            // Compares only the date part against today's local date.
            return dt.Date == DateTime.Today ? true : false;
        }
    }
}
