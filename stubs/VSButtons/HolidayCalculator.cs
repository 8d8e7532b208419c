// Replacement of the outside VSButtons HolidayCalculator: reads a holiday list file and gives that year's holidays in date order.
using System;
using System.Collections;
using System.Globalization;
using System.Xml;

namespace VSButtons
{
    /// <summary>
    /// Holidays of one year, read from an XML file such as
    /// &lt;Holidays&gt;&lt;Holiday Name="New Year" Month="1" Day="1"/&gt;&lt;Holiday Name="Easter" EasterOffset="0"/&gt;&lt;/Holidays&gt;:
    /// a holiday is a fixed day of a month, or a number of days from Easter Sunday.
    /// </summary>
    public class HolidayCalculator
    {
        public class Holiday
        {
            public string Name;
            public DateTime Date;

            public Holiday(string name, DateTime date)
            {
                Name = name;
                Date = date;
            }
        }

        private readonly ArrayList _holidays = new ArrayList();

        /// <param name="startDate">A date in the year whose holidays are wanted.</param>
        /// <param name="xmlPath">The holiday list file.</param>
        public HolidayCalculator(DateTime startDate, string xmlPath)
        {
            int year = startDate.Year;
            var xml = new XmlDocument();
            xml.Load(xmlPath);
            foreach (XmlElement element in xml.SelectNodes("//Holiday"))
            {
                string offset = element.GetAttribute("EasterOffset");
                DateTime date = offset.Length > 0
                    ? EasterSunday(year).AddDays(int.Parse(offset, CultureInfo.InvariantCulture))
                    : new DateTime(year, int.Parse(element.GetAttribute("Month"), CultureInfo.InvariantCulture),
                                   int.Parse(element.GetAttribute("Day"), CultureInfo.InvariantCulture));
                _holidays.Add(new Holiday(element.GetAttribute("Name"), date));
            }
            _holidays.Sort(new DateOrder());
        }

        /// <summary>The year's holidays, earliest first.</summary>
        public ArrayList OrderedHolidays
        {
            get { return _holidays; }
        }

        /// <summary>Easter Sunday of the Gregorian calendar (the anonymous Gregorian computus).</summary>
        private static DateTime EasterSunday(int year)
        {
            int a = year % 19, b = year / 100, c = year % 100;
            int d = b / 4, e = b % 4, f = (b + 8) / 25, g = (b - f + 1) / 3;
            int h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4, k = c % 4;
            int l = (32 + 2 * e + 2 * i - h - k) % 7;
            int m = (a + 11 * h + 22 * l) / 451;
            int month = (h + l - 7 * m + 114) / 31;
            int day = (h + l - 7 * m + 114) % 31 + 1;
            return new DateTime(year, month, day);
        }

        private class DateOrder : IComparer
        {
            public int Compare(object x, object y)
            {
                return ((Holiday)x).Date.CompareTo(((Holiday)y).Date);
            }
        }
    }
}
