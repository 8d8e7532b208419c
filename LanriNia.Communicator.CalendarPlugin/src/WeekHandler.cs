using System;
using System.Collections.Generic;
using System.Globalization;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
	//This class provides methods to calculate specific week day related info.
	public class WeekHandler
	{
		#region DataMember

		private DateTime _weekWorkDate;
		private List<DateTime> _daysInSelectedWeek;//7 days ini selected week
		private CalendarDocument _calDoc;

		private Calendar _calendar;
		private CalendarWeekRule _CWR;
		private DayOfWeek _firstDOW;
		private DisplayDocument _displayDocument;
		private int _selectedWeek;
		#endregion Dataemember
		#region Constructor
		/// <summary>
		/// The week and its seven days are computed from today before the document is stored; the
		/// display document must be set before any method that calls Refresh.
		/// </summary>
		public WeekHandler(Calendar calendar, CalendarWeekRule CWR, DayOfWeek firstDOW, CalendarDocument calDoc)
		{
			_weekWorkDate = DateTime.Today;
			_daysInSelectedWeek = new List<DateTime>();

			_calendar = calendar;
			_CWR = CWR;
			_firstDOW = firstDOW;

			_selectedWeek = GetWeekOfYear(_weekWorkDate);
			SetDaysOfSelectedWeek();

			_calDoc = calDoc;
		}
		#endregion Constructor

		#region Properties

		public int SelectedWeek
		{
			get
			{
				return _selectedWeek;
			}
		}//SelectedWeek

		public DisplayDocument DisplayDocument
		{
			set
			{
				_displayDocument = value;
			}
		}
		#endregion Properties

		#region methods

		public void UpDateWeek(DateTime workDate)
		{
			_weekWorkDate = workDate;
			int week = GetWeekOfYear(_weekWorkDate);
			_selectedWeek = week;

			//Prøv med calendertype hebraisk (denne bruker dag som 1. dag i uken)
			if (_selectedWeek == 1 && _CWR == CalendarWeekRule.FirstDay)
			{
				int prevWeek = GetWeekOfYear(new DateTime(_weekWorkDate.Year, 1, 1));

				if (prevWeek == 1)
				{
					_weekWorkDate = new DateTime(_weekWorkDate.Month == 12 ? _weekWorkDate.Year + 1 : _weekWorkDate.Year, 1, 1);
				}
			}


			SetDaysOfSelectedWeek();

			// Moves the work date to the start of the selected week when it is not already on the
			// configured first weekday.
			if (_firstDOW != _weekWorkDate.DayOfWeek)
			{

				_weekWorkDate = _daysInSelectedWeek[0];
			}

			Refresh();
		}//UpDateWeek


		public void SelectNextWeek()
		{
			// The year is captured before adding seven days, so selectedYear + 1 below is the year
			// the step moved into.
			int selectedYear = _weekWorkDate.Year;

			_weekWorkDate = _calendar.AddDays(_weekWorkDate, 7);
			_selectedWeek = GetWeekOfYear(_weekWorkDate);

			//Prøv med calendertype hebraisk (denne bruker dag som 1. dag i uken)
			if (_selectedWeek == 1 && _CWR == CalendarWeekRule.FirstDay)
			{
				int prevWeek = GetWeekOfYear(new DateTime(selectedYear, 1, 1));

				if (prevWeek == 1)
				{
					_weekWorkDate = new DateTime(selectedYear + 1, 1, 1);
				}
			}


			SetDaysOfSelectedWeek();

			if (_firstDOW != _weekWorkDate.DayOfWeek)
			{

				_weekWorkDate = _daysInSelectedWeek[0];
			}
			_calDoc.SetWorkDate(_weekWorkDate);
			Refresh();
		}//SelectNextWeek

		/// <summary>
		/// Unlike SelectNextWeek, this does not realign the work date to the first weekday.
		/// </summary>
		public void SelectPreviousWeek()
		{
			_weekWorkDate = _calendar.AddDays(_weekWorkDate, -7);
			_selectedWeek = GetWeekOfYear(_weekWorkDate);

			SetDaysOfSelectedWeek();

			_calDoc.SetWorkDate(_weekWorkDate);
			Refresh();
		}//SelectPreviousWeek

		/// <summary>
		/// Requires the display document to be set; otherwise this throws NullReferenceException.
		/// </summary>
		private void Refresh()
		{
			ButtonTypeHandler handler = _displayDocument.Application.Tools.ButtonTypeHandler;
			handler.UpdateButtonsByType(SelectedWeekButton.ButtonTypeID);
			handler.UpdateButtonsByType(DateInWeekButton.ButtonTypeID);
			handler.UpdateButtonsByType(MonthPictureButton.ButtonTypeID);
		}

		public void SetSelectedWeekFromSelectedDate(DateTime selectedDate)
		{
			_selectedWeek = GetWeekOfYear(selectedDate);
			_weekWorkDate = selectedDate;
			SetDaysOfSelectedWeek();
		}

		public void SelectWeek(int i)
		{
			_selectedWeek = i;
			int week = GetWeekOfYear(_weekWorkDate);

			// In week 1 the work date may still fall in December, so the year is taken from seven
			// days later.
			if (week == 1)
			{
				DateTime temp = _weekWorkDate.AddDays(7);
				_weekWorkDate = WeekStartDate(_selectedWeek, temp.Year);
			}
			else
			{
				_weekWorkDate = WeekStartDate(_selectedWeek, _weekWorkDate.Year);
			}
			SetDaysOfSelectedWeek();

			Refresh();
		}//SelectWeek

		/// <summary>
		/// Returns the first day of the given week. Monday branch: for a year starting on Wednesday
		/// (firstDOW 3), week 1 gives 7 - 3 - 6 = -2, so December 30 of the previous year. Other
		/// branch: year starting on Wednesday, week 1 gives 7 - 3 - 7 = -3, the Sunday December 29.
		/// </summary>
		private DateTime WeekStartDate(int week, int year)
		{
			if (_firstDOW == DayOfWeek.Monday)
			{
				// Use first Thursday in January to get first week of the year as
				// it will never be in Week 52/53
				DateTime firstDateOfYear = new DateTime(year, 1, 1);
				int firstDOW = (int)firstDateOfYear.DayOfWeek;
				int correction = 0;
				// Friday or Saturday January 1 belongs to the previous year's last week, so week 1
				// starts a week later. Sunday counts as 0 here and gets no correction.
				if (firstDOW > (int)DayOfWeek.Thursday)
				{
					correction = 7;
				}
				int weekCorrection = 7 * week;
				int dayOfTheYear = weekCorrection - firstDOW - 6 + correction;
				firstDateOfYear = firstDateOfYear.AddDays(dayOfTheYear);
				DateTime weekStartDate = new DateTime(firstDateOfYear.Year, firstDateOfYear.Month, firstDateOfYear.Day);
				return weekStartDate;
			}
			else
			{
				// Use first Sunday in January to get first week of the year as
				// it will never be in Week 53/54
				DateTime firstDateOfYear = new DateTime(year, 1, 1);
				int firstDOW = (int)firstDateOfYear.DayOfWeek;

				// Remove rest of 52/53rd week if any
				int weekCorrection = 7 * week;

				int dayOfTheYear = weekCorrection - firstDOW - 7;

				firstDateOfYear = firstDateOfYear.AddDays(dayOfTheYear);
				DateTime weekStartDate = new DateTime(firstDateOfYear.Year, firstDateOfYear.Month, firstDateOfYear.Day);
				return weekStartDate;
			}
		}

		private void SetDaysOfSelectedWeek()
		{
			int selectedYear = _weekWorkDate.Year;
			// Week 1 may start in late December; four days on gives the year that owns the week.
			if (_selectedWeek == 1)
			{
				DateTime temp = _weekWorkDate.AddDays(4);
				selectedYear = temp.Year;
			}
			else if (_selectedWeek >= 52 && _weekWorkDate.Month == 1)
			{
				selectedYear = _weekWorkDate.Year - 1;
			}

			DateTime startDate = WeekStartDate(_selectedWeek, selectedYear);

			_daysInSelectedWeek.Clear();
			_daysInSelectedWeek.Add(new DateTime(startDate.Year, startDate.Month, startDate.Day));
			for (int i = 0; i < 6; ++i)
			{
				startDate = startDate.AddDays(1);
				_daysInSelectedWeek.Add(new DateTime(startDate.Year, startDate.Month, startDate.Day));
			}
		}//SetDaysOfSelectedWeek

		/// <summary>
		/// Out-of-range indexes return January 1 of year 1000 as a no-day marker instead of
		/// throwing; negative indexes still throw.
		/// </summary>
		public DateTime GetWeekDay(int i)
		{
			if (i < _daysInSelectedWeek.Count)
			{
				return _daysInSelectedWeek[i];
			}
			return new DateTime(1000, 1, 1);
		}//GetWeekDay

		// Return the current calendar week number based on
		// arguments to the routine.
		public int GetWeekOfYear(DateTime time)
		{
			// FirstFourDayWeek goes through the ISO-style helper; other rules use the calendar
			// with a week-53 adjustment.
			if (_CWR == CalendarWeekRule.FirstFourDayWeek)
			{
				return this.GetIso8601WeekOfYear(time);
			}
			else
			{
				int weekOfYear = _calendar.GetWeekOfYear(time, _CWR, _firstDOW);

				// A week 53 late in December becomes 1 when the week reaching back to Sunday also
				// contains January 1 of the next year. The exception is a week starting Sunday
				// December 25, which always stays 53.
				if (weekOfYear == 53 && time.Day >= 25)
				{
					DateTime tempDate = time;
					int nbrOfDaysFromStart = (int)tempDate.DayOfWeek;
					tempDate = tempDate.AddDays(-nbrOfDaysFromStart);

					if (tempDate.Day == 25 && tempDate.DayOfWeek == DayOfWeek.Sunday)
					{
						return 53;
					}

					DateTime nextYearSunday = new DateTime(tempDate.Year + 1, 1, 1);
					for (int i = 0; i < 7; ++i)
					{
						tempDate = tempDate.AddDays(1);

						if (tempDate.Date.Equals(nextYearSunday.Date))
						{
							return 1;
						}
					}
					return 53;
				}
				return weekOfYear;
			}
		}

		// This is the current implementation if the default calendar is the
		// GregorianCalendar.
		private int GetIso8601WeekOfYear(DateTime time)
		{
			// Get the day of week as defined by the calendar.
			DayOfWeek day = _calendar.GetDayOfWeek(time);

			// Since ISO 8601 year begins the 3 days before Jan. 1st, and it considers
			// Monday as the 1st day of week, we should do the following adjustments.
			if ((day >= DayOfWeek.Monday) && (day <= DayOfWeek.Wednesday))
			{
				// Monday to Wednesday share an ISO week with the following Thursday, so shifting
				// three days keeps the week-of-year result in line with ISO 8601 at year ends.
				time = time.AddDays(3);
			}

			// Return the week of our adjusted day.
			return (_calendar.GetWeekOfYear(time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday));
		}

		#endregion Methods

	}//class WeekHandler
}//namespace LanriNia.Communicator.CalendarPlugin
