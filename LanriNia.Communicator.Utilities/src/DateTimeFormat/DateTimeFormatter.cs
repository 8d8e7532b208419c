/*
 * Turns message dates into display text relative to the local clock, using UtilRes resource
 * strings for the relative phrases. One shared instance is created on first access to Instance.
 * GetNiceDateOrTimeString gives the time for today and a long date otherwise.
 * GetRelativeDateOrTimeString steps from today through yesterday, days, weeks, months and years,
 * and falls back to a short date.
 */
using System;
using LanriNia.Communicator.Utilities.Properties;

namespace LanriNia.Communicator.Utilities.DateTimeFormat
{
    public class DateTimeFormatter
    {
        private static DateTimeFormatter _instance;

        private DateTimeFormatter()
        {
        }

        public static DateTimeFormatter Instance 
        {
            get
            {
                if (_instance == null) 
                {
                    _instance = new DateTimeFormatter(); 
                }

                return _instance;
            }
        }

        /// <summary>
        /// Return formatted string for received or sent date (for today returns the time, otherwise the long date)
        /// </summary>
        /// <param name="date">Date received or sent - from the mapi</param>
        /// <returns>Formatted string</returns>

        public string GetNiceDateOrTimeString(DateTime date)
        {
            var now = DateTime.Now;
            // Today is judged by matching DayOfYear and Year, not by the hours elapsed.
            return now.DayOfYear == date.DayOfYear && now.Year == date.Year
                ? date.ToShortTimeString()
                : date.ToLongDateString();
        }

        public string GetRelativeDateOrTimeString(DateTime date)
        {
            var now = DateTime.Now;
            var yesterday = now.Subtract(TimeSpan.FromDays(1));

            if (now.DayOfYear == date.DayOfYear && now.Year == date.Year)
            {
                return UtilRes.NICE_RECEIVED_DATE_TODAY;
            }

            // Yesterday is the calendar day before now, whatever the time of day.
            if (yesterday.DayOfYear == date.DayOfYear && yesterday.Year == date.Year)
            {
                return UtilRes.NICE_RECEIVED_DATE_YESTERDAY;
            }

            //one week up to 6 days
            if ((date.AddDays(6) >= now))
            {
                // Only dates up to six days back reach this loop. The count is the i whose
                // calendar day equals today's, so a date three days back returns 3.
                for (var i = 2; i < 7; i++)
                {
                    if (date.AddDays(i).DayOfYear == now.DayOfYear)
                    {
                        return string.Format(UtilRes.NICE_RECEIVED_DATE_DAYS_AGO, i);
                    }
                }
            }
            //between 6 days and 1 month
            else if (date.AddMonths(1) > now)
            {
                //Week ago
                if ((date.AddDays(13) >= now))
                {
                    // A date up to 13 days back counts as a week ago, for example one 10 days
                    // back.
                    return UtilRes.NICE_RECEIVED_DATE_WEEK_AGO;
                }

                // Week i covers dates up to 7*i+6 days back at the same time of day: 20 days back
                // gives 2 and 27 days back gives 3.
                for (var i = 2; i <= 5; i++)
                {
                    if (date.AddDays((7 * i) + 6) >= now)
                    {
                        return string.Format(UtilRes.NICE_RECEIVED_DATE_WEEKS_AGO, i);
                    }
                }
            }
            //between 1 month and one year
            else if (date.AddYears(1) > now)
            {
                //Month ago
                if (date.AddMonths(2).Subtract(TimeSpan.FromDays(1)) >= now)
                {
                    return UtilRes.NICE_RECEIVED_DATE_MONTH_AGO;
                }

                // Month i covers dates up to i+1 months less a day back: a date 100 days back
                // fails i=2 (about 91 days) and returns 3.
                for (var i = 2; i <= 12; i++)
                {
                    if (date.AddMonths(i + 1).Subtract(TimeSpan.FromDays(1)) >= now)
                    {
                        return string.Format(UtilRes.NICE_RECEIVED_DATE_MONTHS_AGO, i);
                    }
                }
            }
            //between 1 year and 100 years
            else
            {
                //Year ago
                if (date.AddYears(2).Subtract(TimeSpan.FromDays(1)) >= now)
                {
                    return UtilRes.NICE_RECEIVED_DATE_YEAR_AGO;
                }

                // Years follow the same pattern: a date three and a half years back fails i=2 and
                // returns 3.
                for (var i = 2; i < 100; i++)
                {
                    if (date.AddYears(i + 1).Subtract(TimeSpan.FromDays(1)) >= now)
                    {
                        return string.Format(UtilRes.NICE_RECEIVED_DATE_YEARS_AGO, i);
                    }
                }
            }

            // Reached when no branch returns, for example for a date in the future.
            return date.ToShortDateString();
        }
    }
}
