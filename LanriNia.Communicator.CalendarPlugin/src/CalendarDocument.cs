/*
 * Keeps the state behind a month calendar view: a work date that picks the shown month, a selected
 * day, the holiday list for one year, and an appointment handler. Navigation methods move these
 * dates, reload holidays when the year changes, and rebuild a padded grid of dates and its week
 * numbers. They then ask the display document's button handler to redraw the button types that
 * depend on the change. Grid lookups such as GetDayMonth, GetWeek and IsToDay read the lists that
 * BuildDaysOfMonthList fills. A clock timer, started by Init when future appointments with
 * reminders exist, ticks to redraw clock buttons and check reminders. DisplayDocument must be set,
 * and Init run, before navigation, because the button handler and appointment handler come from
 * them.
 */
using System;
using System.Globalization;
using System.Collections;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.CalendarPlugin.Properties;
using System.IO;
using System.Collections.Generic;
using VSButtons;

namespace LanriNia.Communicator.CalendarPlugin
{
    /// <summary>
    /// This is the backend code (model) for the month calendar plugin
    /// </summary>
    public class CalendarDocument
    {

        #region private fields
        
        /// <summary>
        /// Built once in the constructor from the same calendar, week rule and first weekday as the
        /// grid, and given this document.
        /// </summary>
        private readonly WeekHandler _weekHandler;
        /// <summary>
        /// Stays null until StartClock first creates it through InitClockTimer;
        /// ClockTimerInitialized reports exactly this.
        /// </summary>
        private ClockTimer _clockTimer = null;

        //fils used if the user has seleced to add holidays to the calendar
        private string _holidayFilePath = null;

        /// <summary>
        /// Each Init flag and its two color strings are only stored here and exposed through the
        /// properties below; nothing in this class reads them.
        /// </summary>
        private bool _selectedColorInit = false;
        private string _selectedDayBGColor = null;
        private string _selectedDayBorderColor = null;

        private bool _holidayColorInit = false;
        private string _holidayBGColor = null;
        private string _holidayBorderColor = null;

        private bool _appointmentColorInit = false;
        private string _appointmentBGColor = null;
        private string _appointmentBorderColor = null;
        
        /// <summary>
        /// Filled by LoadHolidays from the calculator's ordered holidays for one year; null until a
        /// load finds its file, and left as it was when a later load finds no file.
        /// </summary>
        private ArrayList _holidaysList = null;
        
        //Calculates holidays for a given year
        private HolidayCalculator _holCal = null;

        // used to get information of the given culture
        private Calendar _calendar = null;

        //The current date
        private DateTime _workDate = DateTime.Today;

        //Used to build calendars according to the current culture
        private CultureInfo _cult = null;
        /// <summary>
        /// Both come from the current culture once, in the constructor; a first weekday of Monday
        /// selects the Monday-first grid, and any other value gives the Sunday-first grid.
        /// </summary>
        private CalendarWeekRule _CWR;
        private DayOfWeek _firstDOW;
        /// <summary>
        /// Cells of the month grid in order: leading placeholder dates of 1 January 1000 for the
        /// blank cells before day 1, then one date per day of the work date's month.
        /// </summary>
        private List<DateTime> _daysInMonthList = new List<DateTime>();
        /// <summary>
        /// Distinct week numbers of the non-placeholder cells, in the order they first appear in
        /// the grid.
        /// </summary>
        private List<int> _weeksInMonthList = new List<int>();

        // Is set when user selects a date
        private DateTime _selectedDay = DateTime.Today;

        //The current document
        private VSCommunicatorLib.DisplayDocument _displayDocument =null;

        /// <summary>
        /// Created by Init; NextDay, PreviousDay, SetWorkDate, SetSelectedDay and TimerTick use it
        /// without a null check.
        /// </summary>
        private AppointmentHandler _appointmentHandler = null;

        /// <summary>
        /// Cached from the display document's tools when DisplayDocument is set, and null while no
        /// document is attached.
        /// </summary>
        private VSCommunicatorLib.ButtonTypeHandler _buttonHandler = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes the parameters to default states.
        /// </summary>
        public CalendarDocument()
        {
            // The Gregorian calendar is used for days-in-month and day-of-week whatever the
            // culture's own calendar is; only the week rule and first weekday come from the
            // culture.
            _calendar = new GregorianCalendar();
            _cult = CultureInfo.CurrentCulture;
            _CWR = _cult.DateTimeFormat.CalendarWeekRule;
            _firstDOW = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
            // The week handler is created before BuildDaysOfMonthList, because building the week
            // list asks it for week numbers.
            _weekHandler = new WeekHandler(_calendar, _CWR, _firstDOW,this);
            BuildDaysOfMonthList();
        }
        #endregion
        #region public properties
        public bool AppointmentColorInit
        {
            get { return _appointmentColorInit; }
            set { _appointmentColorInit = value; }
        }

        public string AppointmentBGColor
        {
            get { return _appointmentBGColor; }
            set { _appointmentBGColor = value; }
        }

        public string AppointmentBorderColor
        {
            get { return _appointmentBorderColor; }
            set { _appointmentBorderColor = value; }
        }
        /// <summary>
        /// Read-only here; it changes only through SetSelectedDay, ChangeMonth with selectFirstDay,
        /// NextDay and PreviousDay.
        /// </summary>
        public DateTime SelectedDay
        {
            get { return _selectedDay; }
        }

        public AppointmentHandler AppointmentHandler
        {
            get { return _appointmentHandler; }
            set { _appointmentHandler = value; }
        }

        public bool HolidayColorInit
        {
            get { return _holidayColorInit; }
            set { _holidayColorInit = value; }
        }

        public string HolidayBGColor
        {
            get { return _holidayBGColor; }
            set { _holidayBGColor = value; }
        }

        public string HolidayBorderColor
        {
            get { return _holidayBorderColor; }
            set { _holidayBorderColor = value; }
        }


        public bool SelectedColorInit
        {
            get { return _selectedColorInit; }
            set { _selectedColorInit = value; }
        }

        public string SelectedDayBGColor
        {
            get { return _selectedDayBGColor; }
            set { _selectedDayBGColor = value; }
        }

        public string SelectedDayBorderColor
        {
            get { return _selectedDayBorderColor; }
            set { _selectedDayBorderColor = value; }
        }



        /// <summary>
        ///Used to handle the display of weeks
        /// </summary>
        public WeekHandler WeekHandler
        {
            get { return _weekHandler; }
        }

        /// <summary>
        ///The grid document
        /// </summary>
        public VSCommunicatorLib.DisplayDocument DisplayDocument
        {
            // Every later redraw goes through the cached button handler, so it is refreshed each
            // time the document is replaced or cleared.
            set
            {
                this._displayDocument = value;

                if (this._displayDocument !=null)
                {
                    _buttonHandler = _displayDocument.Application.Tools.ButtonTypeHandler;
                }
                else
                {
                    _buttonHandler = null;
                }
                
            }
            get { return _displayDocument; }

        }

        /// <summary>
        ///The current year
        /// </summary>
        public int Year
        {
            // Year and Month follow the work date, which is the shown month; after
            // NextMonth(false) it can differ from the selected day.
            get {return _workDate.Year;}
        }

        /// <summary>
        ///The current month
        /// </summary>
        public int Month
        {
            get { return _workDate.Month; }
        }

        #endregion

        #region public methods
        public void InitHolidays()
        {

            // Runs only with a document and a non-empty list name, building
            // ProgramPath\Holidays\Name.xml from the setting. It loads holidays for the work
            // date's year, then redraws the month and week day buttons so holiday marks appear.
            if ((_displayDocument != null) && (!Settings.Default.SelectedHolidaysListName.Equals("")))
            {

                    _holidayFilePath =  _displayDocument.Application.ApplicationPaths.ProgramPath
                                        + "\\Holidays\\" + Settings.Default.SelectedHolidaysListName + ".xml";

                    LoadHolidays(_workDate);

                    _buttonHandler.UpdateButtonsByType(DateInMonthButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(DateInWeekButton.ButtonTypeID);                    
                
            }

        }

        /// <summary> Init the document. 
		/// 
		/// </summary>
        public void Init()
        {

            // Without a display document Init does nothing; otherwise any running clock is stopped
            // first, so a repeated Init starts from a stopped clock.
            if (_displayDocument != null)
            {
                StopClock();

                // An empty setting uses the culture's IETF tag, so "en-US" gives
                // Holidays\en-US.xml. The value "None" leaves the path as it was, which is null on
                // a first Init, so LoadHolidays then finds no file.
                if (!Settings.Default.SelectedHolidaysListName.Equals(string.Empty))
                {
                    if (! Settings.Default.SelectedHolidaysListName.Equals("None"))
                    {
                        _holidayFilePath = _displayDocument.Application.ApplicationPaths.ProgramPath
                            + "\\Holidays\\" + Settings.Default.SelectedHolidaysListName + ".xml";
                    }
                }
                else
                {
                    CultureInfo cul = System.Globalization.CultureInfo.CurrentCulture;
                    string language = cul.IetfLanguageTag; 

                    _holidayFilePath = _displayDocument.Application.ApplicationPaths.ProgramPath
                        + "\\Holidays\\" + language + ".xml";
                }



                // Replaces any earlier handler with one built from the stored path and the current
                // selected day.
                _appointmentHandler = new AppointmentHandler(Settings.Default.Path, _selectedDay, this);

                // The clock is started only when at least one future appointment has a reminder,
                // and then the day buttons are redrawn.
                if (_appointmentHandler.GetFutureAppointmentsWithReminderCount() > 0)
                {
                    StartClock();
                    _buttonHandler.UpdateButtonsByType(DateInMonthButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(DateInWeekButton.ButtonTypeID);
                }

                

            }
        }

        /// <summary>
		/// Init the class that controls the clock.
		///  
		/// </summary>
        void InitClockTimer()
        {
            // ClockTick is reached through the type, not the instance. StartClock calls this only
            // while _clockTimer is null, so each document subscribes once.
            _clockTimer = new ClockTimer();
            ClockTimer.ClockTick += new ClockTimer.ClockTickDoc(TimerTick);
        }

        /// <summary>
		/// Checks if the class that controls the clock is initiated and runing.
		///  
		/// </summary>
        public bool ClockTimerRuning()
        {
            // False both when no timer has been created and when one exists but is stopped.
            if (_clockTimer != null)
            {
                return _clockTimer.IsRuning;
            }

            return false;

        }

        /// <summary>
		/// Checks if the class that controls the clock is initiated.
		///  
		/// </summary>
        public bool ClockTimerInitialized()
        {
            if (_clockTimer == null)
            {
                return false;
            }

            return true;

        }

        
        /// <summary>
        /// Redraws the clock buttons first, then checks reminders; when the clock was started by
        /// Init the appointment handler already exists.
        /// </summary>
        private void TimerTick()
        {
            this.TickClock();
            this.AppointmentHandler.CheckReminders();
        }

        public void TickClock()
        {
            // Does nothing without a document; otherwise it redraws the digital clock and
            // passed-appointment buttons and repaints the window.
            if (DisplayDocument != null)
            {
                _buttonHandler.UpdateButtonsByType(DigitalClockButtonType.ButtonTypeID);
                _buttonHandler.UpdateButtonsByType(AppointmentPassedButtonType.ButtonTypeID );

                this.DisplayDocument.Application.Tools.Window.Refresh();
            }
                        
        }

        public string GetTime(DateTime time)
        {
            // "t" is the short time pattern of the culture captured in the constructor, so the
            // same time may show as 14:05 or 2:05 PM.
            return time.ToString("t", _cult);
        }

        public string GetTime()
        {
            return (DateTime.Now).ToString("t", _cult);
        }

        /// <summary>
		/// Starts clock ticking .
		///  
		/// </summary>
        public void StartClock()
        {
            // The timer is created on first start and reused by later starts.
            if (_clockTimer == null)
            {
                InitClockTimer();
            }
            _clockTimer.StartClock();
        }

        /// <summary>
		/// Stops clock.
		///  
		/// </summary>
        public void StopClock()
        {
            // Does nothing when no timer has been created yet.
            if (_clockTimer != null)
            {
                _clockTimer.StopClock();
            }
        }

        /// <summary>
		/// Sets the current date.
		/// </summary>
		/// <param name="newWorkDate">The new work date</param>
        public void SetWorkDate(DateTime newWorkDate)
        {

            // The years are compared before the assignment, so the old year is still known;
            // holidays are loaded from newWorkDate because _workDate has not changed yet.
            if (_workDate.Year != newWorkDate.Year)
            {
                LoadHolidays(newWorkDate);
            }
            _workDate = newWorkDate;

            _workDate.AddDays(3);

            // The appointment handler is given the selected day, which this method leaves
            // unchanged.
            _appointmentHandler.SelectedDateChanged(_selectedDay);

            // The grid is rebuilt for the new month before Refresh redraws the buttons that read
            // it.
            BuildDaysOfMonthList();

            Refresh();

        }

        /// <summary>
        /// Only the year of the argument matters: the calculator starts at 1 January of that year.
        /// Without the file nothing is replaced, and the previous list stays.
        /// </summary>
        private void LoadHolidays(DateTime newWorkDate)
        {
            //note that the holiday list import is only accurate for all years if built form a class that
            // are a little bit up to date on which days are politically declared holiday.

            if (File.Exists(_holidayFilePath))
            {
                _holCal = new HolidayCalculator(new DateTime(newWorkDate.Year, 1, 1), _holidayFilePath);

                _holidaysList = _holCal.OrderedHolidays;
            }
            



        }

        /// <summary>
		/// Updates the calendar buttons.
		/// </summary>
		public void Refresh()
        {
            // Redraws every listed button type through the cached handler, so a display document
            // must be attached.
            _buttonHandler.UpdateButtonsByType(SelectedWeekButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(MonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(YearButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(DateInMonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(WeekInMonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(MonthAndYearButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(SelectedDayButtonType.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentStartTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentEndTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentDescriptionButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentPassedButtonType.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentScrollStatusButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentHasReminderButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentListBackgoundItemButton.ButtonTypeID);
        }

        /// <summary>
		/// Gets the current day as a string.
		/// </summary>
		/// <param name="day">The current day</param>
        public string GetDayOfWeekAsString(DayOfWeek day)
        {

            // Maps the enum to localized day names; the default branch is reached only for values
            // outside the seven defined days.
            switch (day)
            {
                
                case DayOfWeek.Sunday:
                    return Resources.Sunday;

                case DayOfWeek.Monday:
                    return Resources.Monday;

                case DayOfWeek.Tuesday:
                    return Resources.Tuesday;

                case DayOfWeek.Wednesday:
                    return Resources.Wednesday;

                case DayOfWeek.Thursday:
                    return Resources.Thursday;

                case DayOfWeek.Friday:
                    return Resources.Friday;

                case DayOfWeek.Saturday:
                    return Resources.Saturday;

                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// Gets either a name of the day or the name of the abbrevation of the day. 
	    /// </summary>
        /// <param name="i">0-6, The day to get the name of.</param>
        /// <param name="abbrevation">1 gets the abbrevation, all other values the full name.</param>
        public string GetDayOfWeekAsString(int i, string abbrevation)
        {
            // The comparison ignores case; any value other than "1", null included, returns the
            // full name.
            if (string.Compare(abbrevation, "1", true) == 0)
            {
                return GetDayOfWeekShortName(i);
            }

            return GetDayOfWeekFullName(i);

        }

        /// <summary>
		/// Gets the abbrevation of the day. .
		/// </summary>
		/// <param name="i">0-6, The day to get the name of.</param>
        private string GetDayOfWeekShortName(int i)
        {

            // i is a grid column, so its meaning follows the grid layout: Monday-first gives 0 =
            // Mon to 6 = Sun, otherwise 0 = Sun to 6 = Sat. Values outside 0 to 6 give an empty
            // string.
            if (_firstDOW == DayOfWeek.Monday)
            {
                switch (i)
                {
                    case 0:
                        return Resources.Mon;

                    case 1:
                        return Resources.Tue;

                    case 2:
                        return Resources.Wed;

                    case 3:
                        return Resources.Thu;

                    case 4:
                        return Resources.Fri;

                    case 5:
                        return Resources.Sat;

                    case 6:
                        return Resources.Sun;

                    default:
                        return string.Empty;
                }
            }

            switch (i)
            {
                case 0:
                    return Resources.Sun;

                case 1:
                    return Resources.Mon;

                case 2:
                    return Resources.Tue;

                case 3:
                    return Resources.Wed;

                case 4:
                    return Resources.Thu;

                case 5:
                    return Resources.Fri;

                case 6:
                    return Resources.Sat;
                default:
                    return string.Empty;
            }

        }

        /// <summary>
		/// Gets the full name of the day. .
		/// </summary>
		/// <param name="i">0-6, The day to get the name of.</param>
        private string GetDayOfWeekFullName(int i)
        {

            // Uses the same column mapping as GetDayOfWeekShortName, returning full names instead
            // of abbreviations.
            if (_firstDOW == DayOfWeek.Monday)
            {
                switch (i)
                {
                    case 0:
                        return Resources.Monday;

                    case 1:
                        return Resources.Tuesday;

                    case 2:
                        return Resources.Wednesday;

                    case 3:
                        return Resources.Thursday;

                    case 4:
                        return Resources.Friday;

                    case 5:
                        return Resources.Saturday;

                    case 6:
                        return Resources.Sunday;

                    default:
                        return string.Empty;
                }
            }

            switch (i)
            {
                case 0:
                    return Resources.Sunday;

                case 1:
                    return Resources.Monday;

                case 2:
                    return Resources.Tuesday;

                case 3:
                    return Resources.Wednesday;

                case 4:
                    return Resources.Thursday;

                case 5:
                    return Resources.Friday;

                case 6:
                    return Resources.Saturday;
                default:
                    return string.Empty;
            }

        }

        public void SetSelectedDay(DateTime date)
        {
            // The list scroll is reset, and both the selected day and the work date move, so the
            // shown month follows the chosen date. Holidays are reloaded for that year every time,
            // not only when the year changes.
            _appointmentHandler.AppointmentListScrollLevel = 0;
            _selectedDay = date;
            _workDate = date;
            LoadHolidays(_workDate);

            _appointmentHandler.SelectedDateChanged(_selectedDay);

            BuildDaysOfMonthList();
            // The week handler is updated after the grid is rebuilt and before Refresh redraws the
            // week buttons.
            _weekHandler.SetSelectedWeekFromSelectedDate(date);
            Refresh();
            // These types are not part of Refresh and are redrawn separately after it.
            _buttonHandler.UpdateButtonsByType(DateInWeekButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(MonthPictureButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(MonthAndYearButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(SelectedAppointmentDescriptionButton.ButtonTypeID);
        }

        
        public bool IsSelectedDay(DateTime i)
        {
            // Only the date parts are compared, so any time of day on the selected date matches.
            return i.Date.Equals(_selectedDay.Date);
        }

        public bool IsSunday(DateTime date)
        {

            if (date.DayOfWeek == DayOfWeek.Sunday)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// i is a day of the work date's month. Both -1 and days past the month's end return false;
        /// for February 2024, i = 30 fails the 29-day check.
        /// </summary>
        public bool IsToDay(int i)
        {

            if (i !=-1)
            {
                if (i <= GetNumberOfDaysInMonth())
                {
                    DateTime day = new DateTime(_workDate.Year, _workDate.Month, i);
                    return day.Equals(DateTime.Today);
                }
            }

            return false;
        }

        /// <summary>
		/// Gets the number of days in the currently selected month.
		/// 
		/// </summary>
        public int GetNumberOfDaysInMonth()
        {
            // Uses the Gregorian calendar, so February 2024 gives 29 and February 2023 gives 28.
            int numberOfDaysInMonth = _calendar.GetDaysInMonth(_workDate.Year, _workDate.Month);

            return numberOfDaysInMonth;
        }


        /// <summary>
		/// Gets the date at the given position of the month grid.
		/// 
		/// </summary>
        public DateTime GetDayMonth(int i)
        {
            // i is a grid cell index; both blank leading cells and indexes past the last day
            // return the 1 January 1000 placeholder.
            if (i < _daysInMonthList.Count)
            {
                return _daysInMonthList[i];
            }
            
            return new DateTime(1000,1,1);
        }

        public int GetWeek(int i)
        {
            // Indexes past the last distinct week return -1.
            if (i < _weeksInMonthList.Count)
            {
                return _weeksInMonthList[i];
            }

            return -1;

        }

        private void BuildWeekOfMonthList()
        {
            // Placeholder cells are skipped, and each week number is added only once, even though
            // up to seven cells share it.
            _weeksInMonthList.Clear();
            foreach (DateTime dt in _daysInMonthList)
            {
                if ( ! (dt.Equals(new DateTime(1000,1,1))))
                {
                    int week = _weekHandler.GetWeekOfYear(dt);
                    if (NotAllReadyInWeekList(week))
                    {
                        _weeksInMonthList.Add(week);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the number is not yet in _weeksInMonthList, using a linear scan.
        /// </summary>
        private bool NotAllReadyInWeekList(int weekNumber)
        {
            foreach (int i in _weeksInMonthList)
            {
                if (weekNumber == i)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
		/// Builds a month.
		/// </summary>
        private void BuildDaysOfMonthList()
        {

            // Cleared first so repeated calls never append a second month. For June 2024, which
            // starts on a Saturday, the Monday-first grid gets 5 blanks plus 30 days, and the
            // Sunday-first grid gets 6 blanks plus 30 days.
            _daysInMonthList.Clear();

            int numberOfDays = GetNumberOfDaysInMonth();

            if (_firstDOW == DayOfWeek.Monday)
            {
                SkipDaysMondayIsFirstDayOfWeek();
            }
            else
            {
                SkipDaysSundayIsFirstDayOfWeek();
            }

            for (int i= 0; i < numberOfDays; i++)
            {
                int dayOfmonth = i + 1;
             
                _daysInMonthList.Add(new DateTime(_workDate.Year, _workDate.Month, dayOfmonth));
            }

            // Rebuilt last so the week list always matches the grid just built.
            BuildWeekOfMonthList();
        }

        /// <summary>
        /// With Sunday first the blank count equals the weekday's position from Sunday: Sunday 0,
        /// Monday 1, up to Saturday 6.
        /// </summary>
        private void SkipDaysSundayIsFirstDayOfWeek()
        {
            DateTime firstDayOfMonth = new DateTime(_workDate.Year, _workDate.Month, 1);
            DayOfWeek dow = _calendar.GetDayOfWeek(firstDayOfMonth);


            int daysToSkip =0;

           if (dow == DayOfWeek.Monday)
           {
               daysToSkip = 1;
           }
           else if (dow == DayOfWeek.Tuesday)
           {
               daysToSkip = 2;
           }
            else if (dow == DayOfWeek.Wednesday)
            {
                daysToSkip = 3;
            }
            else if (dow == DayOfWeek.Thursday)
            {
                daysToSkip = 4;
            }
            else if (dow == DayOfWeek.Friday)
            {
                daysToSkip = 5;
            }
            else if (dow == DayOfWeek.Saturday)
            {
                daysToSkip = 6;
            }

            for (int i = 0; i < daysToSkip; i++)
            {
                _daysInMonthList.Add(new DateTime(1000, 1, 1));
            }

        }

        /// <summary>
        /// With Monday first the count is shifted by one: Monday 0, Tuesday 1, up to Sunday 6.
        /// </summary>
        private void SkipDaysMondayIsFirstDayOfWeek()
        {
            DateTime firstDayOfMonth = new DateTime(_workDate.Year, _workDate.Month, 1);
            DayOfWeek dow = _calendar.GetDayOfWeek(firstDayOfMonth);


            int daysToSkip = 0;

            if (dow == DayOfWeek.Tuesday)
            {
                daysToSkip = 1;
            }
            else if (dow == DayOfWeek.Wednesday)
            {
                daysToSkip = 2;
            }
            else if (dow == DayOfWeek.Thursday)
            {
                daysToSkip = 3;
            }
            else if (dow == DayOfWeek.Friday)
            {
                daysToSkip = 4;
            }
            else if (dow == DayOfWeek.Saturday)
            {
                daysToSkip = 5;
            }
            else if (dow == DayOfWeek.Sunday)
            {
                daysToSkip = 6;
            }

            for (int i = 0; i < daysToSkip; i++)
            {
                _daysInMonthList.Add(new DateTime(1000, 1, 1));
            }

        }

        /// <summary>
		/// Move the calendar forward on month, will also move the days month forward
		/// </summary>
		/// <param name="selectFirstDay">Must the first day of the new month be selected?</param>
        public void NextMonth(bool selectFirstDay)
        {
            ChangeMonth(selectFirstDay, 1);
        }

        /// <summary>
		/// Move the calendar back on month, will also move the days month back
		/// </summary>
		/// <param name="selectFirstDay">Must the first day of the new month be selected?</param>
        public void PreviousMonth(bool selectFirstDay)
        {
            ChangeMonth(selectFirstDay, -1);
        }

        private void ChangeMonth(bool selectFirstDay, int addjustment)
        {

            // AddMonths clamps the day to the new month's length, so 31 January 2024 plus one
            // month gives 29 February 2024. The year is compared after the move, so December to
            // January reloads holidays.
            int originalYear = _workDate.Year;
            _workDate = _workDate.AddMonths(addjustment);

            if (originalYear != _workDate.Year)
            {
                LoadHolidays(_workDate);
            }

            // Moves to day 1 and keeps hour and minute but zeroes the seconds; the selected day
            // then follows. Without this, the selected day stays and may lie outside the shown
            // month.
            if (selectFirstDay)
            {
                _workDate = new DateTime(_workDate.Year, _workDate.Month,
                                         1, _workDate.Hour, _workDate.Minute, 0);
                _selectedDay = _workDate;
            }

            UpDateAfterNewMonth();

        }

        private void UpDateAfterNewMonth()
        {

            // The grid is rebuilt before the week handler and the month buttons read it.
            BuildDaysOfMonthList();

            _weekHandler.UpDateWeek(_workDate);

            
            _buttonHandler.UpdateButtonsByType(MonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(YearButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(WeekInMonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(MonthPictureButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(MonthAndYearButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(DateInMonthButton.ButtonTypeID);
        }

        /// <summary>
		/// Move the calendar forward on year
		/// </summary>
        public void NextYear()
        {
            // The year always changes here, so holidays are reloaded unconditionally; AddYears
            // turns 29 February into 28 February in a non-leap year. The selected day is left
            // unchanged.
            _workDate = _workDate.AddYears(1);
            LoadHolidays(_workDate);

            UpdateAfterNewYear();


        }

        /// <summary>
		/// Move the calendar back on year
		/// </summary>
        public void PreviousYear()
        {
            _workDate = _workDate.AddYears(-1);
            LoadHolidays(_workDate);

            UpdateAfterNewYear();

        }

        private void UpdateAfterNewYear()
        {
            // Same steps as UpDateAfterNewMonth, but it redraws a smaller set of button types.
            BuildDaysOfMonthList();

            _weekHandler.UpDateWeek(_workDate);

            
            _buttonHandler.UpdateButtonsByType(YearButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(DateInMonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(WeekInMonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(MonthAndYearButton.ButtonTypeID);
        }

        /// <summary>
		/// Gets the current holiday name, if any. If the date is not a public holiday it returns an empty string.
		/// This method returns the name in the native language of the machine.
		/// </summary>
        public string GetHolidayName(DateTime date)
        {

            // Searches only the year last loaded, takes the first holiday whose DateTime equals
            // the argument exactly, including time of day, and returns the name stored in the
            // file. Unlike IsHoliDay it never triggers a load.
            if (_holidaysList != null)
            {
                foreach (HolidayCalculator.Holiday hd in _holidaysList)
                {
                    // interate through the list of holidays (loaded on new year) and chek if the date is a holiday:
                        if (hd.Date.Equals(date))
                        {
                            // Easter must be translated specificaly:
                            if (hd.Name.Equals("Easter"))
                            {
                                return Resources.Easter;
                            }

                            return hd.Name;

                        }
                }
                return string.Empty;
            }
            
             return string.Empty;
            }

        /// <summary>
		/// Tells if a date is a public holiday
		/// </summary>
        public bool IsHoliDay(DateTime date)
        {
            // A list that was never loaded is loaded for the work date's year before searching; if
            // no file exists the result is false.
            if (_holidaysList == null)
            {
                LoadHolidays(_workDate);
            }

            if (_holidaysList != null)
            {
                foreach (HolidayCalculator.Holiday hd in _holidaysList)
                {
                    // interate through the list of holidays (loaded on new year) and chek if the date is a holiday:
                    if (hd.Date.Equals(date))
                    {
                        return true;
                    }

                }

                return false;

            }

            return false;
        }
        
        /// <summary>
		/// Sets the calendar to the next day, will also change the week and the month.
		/// </summary>
        public void NextDay()
        {
            // Clears the selected appointment and the list scroll, then keeps the old year and
            // month so each crossing is detected. Going from 31 December to 1 January reloads
            // holidays and also redraws the month picture.
            _appointmentHandler.SelectedAppointmentID = -1;

            _appointmentHandler.AppointmentListScrollLevel = 0;

            int originalYear = _selectedDay.Year;

            int originalMonth = _selectedDay.Month;

            _selectedDay = _selectedDay.AddDays(1);

            if (originalYear != _selectedDay.Year)
            {
                LoadHolidays(new DateTime(_selectedDay.Year, 1, 1));
            }

            if (originalMonth != _selectedDay.Month)
            {
                _buttonHandler.UpdateButtonsByType(MonthPictureButton.ButtonTypeID);
            }


            UpdateAfterNewDay();

        }


        /// <summary>
		/// Sets the calendar to the previous day, will also change the week and the month.
		/// </summary>
        public void PreviousDay()
        {
            // Mirrors NextDay one day back; going from 1 January to 31 December reloads the
            // previous year's holidays.
            _appointmentHandler.SelectedAppointmentID = -1;

            _appointmentHandler.AppointmentListScrollLevel = 0;

            int originalYear = _selectedDay.Year;

            int originalMonth = _selectedDay.Month;

            _selectedDay = _selectedDay.AddDays(-1);


            if (originalYear != _selectedDay.Year)
            {
                LoadHolidays(new DateTime(_selectedDay.Year, 1, 1));
            }

            if (originalMonth != _selectedDay.Month)
            {
                _buttonHandler.UpdateButtonsByType(MonthPictureButton.ButtonTypeID);
            }


            UpdateAfterNewDay();
        }

        private void UpdateAfterNewDay()
        {
            // The work date follows the selected day, so the shown month tracks it. The grid is
            // rebuilt before the week handler and appointment handler are updated.
            _workDate = _selectedDay;
            BuildDaysOfMonthList();

            _weekHandler.UpDateWeek(_workDate);
            _appointmentHandler.SelectedDateChanged(_selectedDay);

            _buttonHandler.UpdateButtonsByType(YearButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(MonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(DateInMonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(WeekInMonthButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(SelectedDayButtonType.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(DateInWeekButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentStartTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentEndTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentDescriptionButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentPassedButtonType.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(SelectedWeekButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentHasReminderButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentScrollStatusButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(SelectedAppointmentDescriptionButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentListBackgoundItemButton.ButtonTypeID);
        
        }

        /// <summary>
        /// Gets the current date as a Datetime.
	    /// </summary>
        public DateTime DateOfSelectedDay()
        {
            return _selectedDay;
        }

        /// <summary>
        /// Gets the current date as a string.
	    /// </summary>
        public string DateOfToday()
        {
            // ToLongDateString formats with the thread's current culture, not the culture stored
            // in _cult.
            return (DateTime.Today).ToLongDateString();
        }

        public string GetMonthNameAsString(int i)
        {
            // i is a month number from 1 to 12; any other value, 0 or 13 for instance, gives an
            // empty string.
            switch (i)
            {
                case 1:
                    return Resources.January;
                
                case 2:
                    return Resources.February;

                case 3:
                    return Resources.Mars;

                case 4:
                    return Resources.April;

                 case 5:
                    return Resources.May;

                 case 6:
                    return Resources.June;

                case 7:
                    return Resources.July;

                case 8:
                    return Resources.August;

                case 9:
                    return Resources.September;

                case 10:
                    return Resources.October;

                case 11:
                    return Resources.November;

                case 12:
                    return Resources.December;

                default:
                    return string.Empty;
            } 

        }
        #endregion
    }
}
