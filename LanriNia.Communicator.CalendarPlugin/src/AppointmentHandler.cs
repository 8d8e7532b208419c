using System;
using System.Collections.Generic;
using LanriNia.Communicator.Audio;
using VSCommunicatorLib;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.CalendarPlugin.Utilities;

namespace LanriNia.Communicator.CalendarPlugin
{
    /// <summary>
    /// Holds a list of all appointments.    
    /// Adds appointments (sorted with start time) to the list.
    /// Removes selected appointment.
    /// Stores/loads appointment list to/from file.
    /// </summary>
    public class AppointmentHandler
    {
        private const string FileName = "Appointments.xml";

        private readonly string _appointmentFilePath = string.Empty;

        /// <summary>
        /// Is set to one above the highest id in the list of appointments.
        /// Is increased when a new appointment is created.
        /// </summary>
        private int _topId = -1;

        /// <summary>
        /// Is set to the id of the appointment that is
        /// currently selected in the AppoinmentDayList.
        /// </summary>
        private int _selectedAppointmentID = -1;

        /// <summary>
        /// Stores all activ appointments in the calendar
        /// </summary>
        private List<Appointment> _appointments = new List<Appointment>();

        /// <summary>
        /// List containing the appointments to draw in the
        /// AppointmentListBackgroundContainerComponent.
        /// </summary>
        private List<Appointment> _appointmentsSelectedDay = new List<Appointment>();

       
        /// <summary>
        /// True if the application is firing an appointment reminder
        /// </summary>
        private bool _isFiereingReminder = false;

        /// <summary>
        /// Is set to show how many positions to jump
        /// when drawing the AppointmentsListComponents
        /// </summary>
        private int _appointmentListScrollLevel = 0;
        private int _maxAppointmentListListScroll = 0;

        /// <summary>
        /// Is set to show how man positionst to jump
        /// when drawing the TimeSelectButtonsComponents
        /// </summary>
        private int _timeListScrollLevel = 0;
        private int _maxTimeListListScroll = 0;


        /// <summary>
        /// The CalendarDocument object related to this instance.
        /// </summary>
        private readonly CalendarDocument _calDoc;

        /// <summary>
        /// List of all times the start or end time can be in 10  min steps
        /// </summary>
        private readonly List<DateTime> _timeList;

        /// <summary>
        /// The _buttonHandler handler object responsible for 
        /// forcing the buttons to redraw.
        /// </summary>
        public VSCommunicatorLib.ButtonTypeHandler _buttonHandler = null;

        /// <summary>
        /// Appointment that is being created
        /// </summary>
        private Appointment _newAppointment = null;

        
        private bool _showDate = false;

        private AppointmentDescriptionScrollHandler _descriptionScrollHandler = null;

        private int _popUpId = -1;

        public AppointmentHandler(string appointmentFilePath, DateTime date, CalendarDocument calDoc)
        {
            _appointmentFilePath = appointmentFilePath;

            _calDoc = calDoc;

            // _buttonHandler must be set before CreateNewAppointment runs below, because that call
            // redraws buttons through it.
            _buttonHandler = (_calDoc.DisplayDocument.Application.Tools).ButtonTypeHandler;
            _timeList = new List<DateTime>();
            //Load appointments from file              
            ReadAppointmentsFromFile();

            //Find the top id used
            _topId = FindTopId();

            //Fix missing and double ids
            if (FixAppointmentsIds())
            {
                //If the list was changed rewrite list to file            
                WriteAppointmentsToFile();
            }

            // Seeds the form with a blank appointment so _newAppointment is never null for the
            // toggle and setter methods.
            CreateNewAppointment(false);

             _timeList = AppointmentHelper.GetFilledTimeList();

            _descriptionScrollHandler = new AppointmentDescriptionScrollHandler();

            //Set that a selected day should show appointments legend.           
            _appointmentsSelectedDay = GetAppointmentsAtDate(date);
        }

        /// <summary>
        /// Make sure no numbers are used more than one time,
        /// and that we are not missing any of the numbers
        /// between 0 and lists count.
        /// </summary>
        /// <returns>False, if no fixes was made - True otherwise.</returns>
        private bool FixAppointmentsIds()
        {
            // Ids are only made unique here. Gaps in the numbers are left as they are.
            bool appointmentsFixed = false;
            //Sort the list on id
            _appointments.Sort(delegate(Appointment p1, Appointment p2)
            {
                return p1.AppointmentID.CompareTo(p2.AppointmentID);
            });

            //Store the previous ID here.
            int prevId = -1;
            for (int i = 0; i < _appointments.Count; i++)
            {
                Appointment app = _appointments[i];


                // After sorting by id, duplicates sit next to each other, so comparing with the
                // previous id is enough to find every repeat. The first entry keeps the id, and
                // each later copy gets a fresh id from _topId.
                if (prevId == app.AppointmentID)
                {
                    //If the current id is equals last id, fix it with the next id from top.
                    app.AppointmentID = _topId;
                    // _topId must be set by FindTopId before this runs, or the new ids could clash
                    // with ids still in the list.
                    _topId++;
                    appointmentsFixed = true;
                }
                else
                {
                    prevId = app.AppointmentID;
                }
            }

            return appointmentsFixed;
        }

        /// <summary>
        /// Finds the topmost id used by any of the current Appointments.
        /// </summary>
        /// <returns>
        /// The topmost id + 1.
        /// Or 0 if the list in Appointments appointments are not set or empty.
        /// </returns>
        private int FindTopId()
        {
            int topId = -1;

            foreach (Appointment app in _appointments)
            {
                if (app.AppointmentID > topId)
                {
                    topId = app.AppointmentID;
                }
            }

            return topId + 1;
        }

        //--------------------------------------------------------------------------------
        // Accessors and setters
        //--------------------------------------------------------------------------------

        /// <summary>
        /// Holds and handle the part of the text that is scrolling and where the scrol bar should go
        /// </summary>
        public AppointmentDescriptionScrollHandler DescriptionScrollHandler
        {
            get { return _descriptionScrollHandler; }
            set { _descriptionScrollHandler = value; }
        }

        /// <summary>
        /// False to show appointments from the sœelcted day.
        /// True to show all futurte appointments.
        /// </summary>
        public bool ShowDate
        {
            get { return _showDate; }
            set { _showDate = value; }
        }

        public int TimeListScrollLevel
        {
            get { return _timeListScrollLevel; }
            set { _timeListScrollLevel = value; }
        }

        public int SelectedAppointmentID
        {
            get { return _selectedAppointmentID; }
            set { _selectedAppointmentID = value; }
        }

        public int AppointmentListScrollLevel
        {
            get { return _appointmentListScrollLevel; }
            set { _appointmentListScrollLevel = value; }
        }

        /// <summary>
        /// Gets the appointment object representing
        /// the appointment being created .
        /// </summary>
        public Appointment NewAppointment
        {
            get { return _newAppointment; }
            set { _newAppointment = value; }
        }

        /// <summary>
        /// Checks if a reminder should be fired
        /// </summary>
        public void CheckReminders()
        {
            List<Appointment> currentDayAppointments = new List<Appointment>();
          
            // Appointments spanning several days count for every day they cover, so a reminder can
            // be checked on any of those days.
            currentDayAppointments = GetAppointmentsAtDate(DateTime.Today);
            

            foreach (Appointment app in currentDayAppointments)
            {
                // The HasBeenReminded flag is set here, but it is not checked in this method.
                // Whether a reminder repeats on the next check depends on IsInReminderTimeRange.
                if (app.HasReminder && app.IsInReminderTimeRange(DateTime.Now))
                {
                    //Fire a reminder for this appointment
                    FireReminder(app);

                    //Set that a reminder has been fired for this appointment.
                    app.HasBeenReminded = true;
                }
            }
        }

        /// <summary>
        /// Fires an appointment
        /// </summary>
        /// <param name="app">The appointment to fire</param>
        private void FireReminder(Appointment app)
        {
            // Reminders show only in run view. The flag blocks a second reminder from starting
            // while one is being fired.
            if (_calDoc.DisplayDocument.RunView && !_isFiereingReminder)
            {
                _isFiereingReminder = true;
                _selectedAppointmentID = app.AppointmentID;

                // Any reminder popup still open is closed first, so only one reminder popup exists
                // at a time.
                if (_calDoc.DisplayDocument.Application.Tools.NavigationHandler.IsGlobalPopupOpen(_popUpId))
                {
                    _calDoc.DisplayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_popUpId);
                }
                _popUpId = _calDoc.DisplayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup("Reminder.cdd", true);
         
                string path = Settings.Default.ReminderSoundPath;
                // An empty sound path means the reminder is shown without a sound.
                if (!path.Equals(""))
                {
                    AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(path, false, false);                   
                }

                _isFiereingReminder = false;
            }
        }

        

        /// <summary>
        /// Show only the appointments occuring at the selected date
        /// </summary>
        public void ShowAllAppointmentsSelectedDay()
        {
            _appointmentsSelectedDay = GetAppointmentsAtDate(_calDoc.SelectedDay);
            _selectedAppointmentID = -1;
            _showDate = false;
        }

        /// <summary>
        /// Show all occuring appointmetns from the current date and forward
        /// </summary>
        public void ShowAllFutureAppointments()
        {
            _appointmentsSelectedDay = GetAllFutureAppointments();
            _selectedAppointmentID = -1;
            _showDate = true;

        }

        private List<Appointment> GetAllFutureAppointments()
        {
            // Only appointments whose start is at or after now count as future. An appointment
            // already running is left out.
            List<Appointment> appointments = _appointments.FindAll(delegate(Appointment p) { if (p.Start >= DateTime.Now)return true; return false; });
            appointments.Sort(delegate(Appointment p1, Appointment p2) { return p1.Start.CompareTo(p2.Start); });
            return appointments;
        }

        public int GetFutureAppointmentsCount()
        {
            List<Appointment> appointments = _appointments.FindAll(delegate(Appointment p) { if (p.Start >= DateTime.Now)return true; return false; });
            return appointments.Count;
        }

        public int GetFutureAppointmentsWithReminderCount()
        {
            List<Appointment> appointments = _appointments.FindAll(delegate(Appointment p) { if ((p.Start >= DateTime.Now) && p.HasReminder) return true; return false; });
            return appointments.Count;
        }

        /// <summary>
        /// Gets the selected appointment and sets the necessary variables
        /// for the calendarDocument to change doc to the new appointement.
        /// </summary>
        /// <returns>True if an appointment is selected.</returns>
        public bool EditSelectedAppointment()
        {
            if (_selectedAppointmentID != -1)
            {               
                //Get the selected appointment object by id.
                Appointment selectedAppointment = GetAppointmentWithID(_selectedAppointmentID);

                if (selectedAppointment != null)
                {
                    //Copy the selected appointment
                    _newAppointment = new Appointment(selectedAppointment.AppointmentID, selectedAppointment.Start, selectedAppointment.End, selectedAppointment.Description, selectedAppointment.HasReminder);
                    // The clock runs only while there are future appointments.
                    // DeleteSeletcedAppointment and DeleteAllAppointments stop it again.
                    if (GetFutureAppointmentsCount() > 0)
                    {
                        _calDoc.StartClock();
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the appointment with id
        /// </summary>
        /// <param name="id">The id of the appointment to get</param>
        /// <returns></returns>
        public Appointment GetAppointmentWithID(int id)
        {
            foreach (Appointment app in _appointments)
            {
                if (app.AppointmentID == id)
                {
                  return app;
                }
            }

            return null;
        }

        /// <summary>
        /// Toggles if the new appointment should trigger a reminder
        /// </summary>
        public void TogleNewAppointmentHasReminder()
        {
            _newAppointment.HasReminder = !_newAppointment.HasReminder;
            _buttonHandler.UpdateButtonsByType(NewAppointmentHasReminderButton.ButtonTypeID);
        }

        public bool GetNewAppointmentHasReminder()
        {            
            return _newAppointment.HasReminder;            
        }

        /// <summary>
        /// Adjusts the start time with the supplied value.
        /// </summary>
        /// <param name="adjustType"></param>
        /// <param name="adjustmentValue"></param>
        public void AddjustAppointmentStart(AjustmentType adjustType, int adjustmentValue)
        {
            _newAppointment.Start = AppointmentHelper.AddjustAppointment(adjustType, adjustmentValue, _newAppointment.Start);
            _buttonHandler.UpdateButtonsByType(NewAppointmentStartTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(NewAppointmentStartDateButton.ButtonTypeID);
            // Moving the start also moves the calendar's selected day, so the calendar follows the
            // edited date.
            _calDoc.SetSelectedDay(_newAppointment.Start);
        }

        /// <summary>
        /// Adjusts the end time with the supplied value.
        /// </summary>
        /// <param name="adjustType"></param>
        /// <param name="adjustmentValue"></param>
        public void AddjustAppointmentEnd(AjustmentType adjustType, int adjustmentValue)
        {
            _newAppointment.End = AppointmentHelper.AddjustAppointment(adjustType, adjustmentValue, _newAppointment.End);
            _buttonHandler.UpdateButtonsByType(NewAppointmentEndTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(NewAppointmentEndDateButton.ButtonTypeID);
            _calDoc.SetSelectedDay(_newAppointment.End);       
        }


        /// <summary>
        /// Deletes the appointment in the AppointmentDayList
        /// Writes the changed to file
        /// </summary>
        /// <param name="buttonCount">The number of buttons in the AppointmentDayListComponent</param>
        public void DeleteSeletcedAppointment(int buttonCount)
        {
            if (_selectedAppointmentID != -1)
            {
                //Run backwards in the list in case the same Id is in more than one entry in the list.
                for (int i = _appointments.Count - 1; i >= 0; i--)
                {
                    Appointment tempApp = _appointments[i];

                    //If a button in the appointmentList is selected have it's id set
                    if (tempApp.AppointmentID == _selectedAppointmentID)
                    {
                        //Remove the selected appointment from the list.
                        _appointments.RemoveAt(i);
                    }
                }

                //Get all the appointments again.
                if (!_showDate)
                {
                    _appointmentsSelectedDay = GetAppointmentsAtDate(_calDoc.SelectedDay);
                }
                else
                {
                    _appointmentsSelectedDay = GetAllFutureAppointments();
                }

                //Reset the id to indicate no selected appointment
                _selectedAppointmentID = -1;
                // Index of the first appointment shown on the current page. If the deletion leaves
                // nothing at or after it, the page is now empty, so the scroll level steps back
                // one page, but never below zero.
                int checkAppointmentCount = AppointmentListScrollLevel * buttonCount; ;
                if (checkAppointmentCount >= AppointmentDayListCount() && AppointmentListScrollLevel>0)
                {
                    AppointmentListScrollLevel -= 1;
                }

                if (GetFutureAppointmentsCount() == 0)
                {
                    _calDoc.StopClock();
                }

                _buttonHandler.UpdateButtonsByType(DigitalClockButtonType.ButtonTypeID);
                //Force all the component to update
                _buttonHandler.UpdateButtonsByType(AppointmentDescriptionButton.ButtonTypeID);
                _buttonHandler.UpdateButtonsByType(AppointmentStartTimeButton.ButtonTypeID);
                _buttonHandler.UpdateButtonsByType(AppointmentEndTimeButton.ButtonTypeID);
                _buttonHandler.UpdateButtonsByType(AppointmentPassedButtonType.ButtonTypeID);
                _buttonHandler.UpdateButtonsByType(AppointmentHasReminderButton.ButtonTypeID);
                _buttonHandler.UpdateButtonsByType(AppointmentScrollStatusButton.ButtonTypeID);
                _buttonHandler.UpdateButtonsByType(SelectedAppointmentDescriptionButton.ButtonTypeID);
                _buttonHandler.UpdateButtonsByType(AppointmentListBackgoundItemButton.ButtonTypeID);
                WriteAppointmentsToFile();
            }
        }

        /// <summary>
        /// Deletes all appointments
        /// Writes the changed to file
        /// </summary>       
        public void DeleteAllAppointments()
        {
            _appointments.Clear();
            if (!_showDate)
            {
                _appointmentsSelectedDay = GetAppointmentsAtDate(_calDoc.SelectedDay);
            }else
            {
                _appointmentsSelectedDay = GetAllFutureAppointments();
            }
            if (GetFutureAppointmentsCount() == 0)
            {
                _calDoc.StopClock();
            }
            _buttonHandler.UpdateButtonsByType(DigitalClockButtonType.ButtonTypeID);            
            _buttonHandler.UpdateButtonsByType(AppointmentDescriptionButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentStartTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentEndTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentPassedButtonType.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentHasReminderButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentScrollStatusButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(SelectedAppointmentDescriptionButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentListBackgoundItemButton.ButtonTypeID);
            WriteAppointmentsToFile();
        }

        /// <summary>
        /// Forces components to respond to a new selected appointment
        /// </summary>
        /// <param name="i">Index of the new selected appointment</param>
        public void SetSelectedAppointment(int i)
        {
            // An index past the end of the shown list clears the selection. This happens when an
            // empty list button is pressed.
            if (i >= _appointmentsSelectedDay.Count)
            {
                _selectedAppointmentID = -1;
            }
            else
            {
                _selectedAppointmentID = _appointmentsSelectedDay[i].AppointmentID;
                // A new selection starts its description text from the top.
                _descriptionScrollHandler.SelectedDescriptionContentOffset = 0;
            }
            _buttonHandler.UpdateButtonsByType(AppointmentDescriptionButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentStartTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentEndTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentPassedButtonType.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(AppointmentHasReminderButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(SelectedAppointmentDescriptionButton.ButtonTypeID);
            
        }

        /// <summary>
        /// Get the time from the time list at the input index.
        /// </summary>
        /// <param name="i">Index in time list.</param>
        /// <returns>Time at specifed index. Otherwise the dummy date 1 January 1000.</returns>
        public DateTime GetTime(int i)
        {
            if (i < _timeList.Count && i >= 0)
            {                
                return _timeList[i];
            }
            else
            {
                // Out-of-range indexes return this placeholder date. IsSelectedTime checks for it
                // so empty time buttons never appear selected.
                return new DateTime(1000,1,1);
            }
        }

        /// <summary>
        /// Check if the supplied time is equal to the selected day's time.
        /// </summary>
        /// <param name="time"></param>
        public bool IsSelectedTime(DateTime time)
        {
            TimeSpan tempTimeSpan = time.TimeOfDay;
            DateTime tempDate = _calDoc.SelectedDay;

            // Only the time of day is compared. The date is ignored apart from the placeholder
            // check.
            if (tempTimeSpan.Equals(tempDate.TimeOfDay))
            {
                //If its not a empty dummy time button
                if (!time.Date.Equals(new DateTime(1000,1,1))){
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a new appointment using the selected day.
        /// </summary>
        public void CreateNewAppointment(bool reminder)
        {                  
            // New appointments start and end at 08:00 on the selected day.
            DateTime newStartDate = new DateTime(_calDoc.SelectedDay.Year, _calDoc.SelectedDay.Month, _calDoc.SelectedDay.Day, 8, 0, 0);
            DateTime newEndDate = new DateTime(_calDoc.SelectedDay.Year, _calDoc.SelectedDay.Month, _calDoc.SelectedDay.Day, 8, 0, 0);

            _newAppointment = new Appointment(-1, newStartDate, newEndDate, "", reminder);
            
            UpDateNewAppointmentButtons();
        }


        private void UpDateNewAppointmentButtons()
        {
            _buttonHandler.UpdateButtonsByType(TimeSelectButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(NewAppointmentStartDateButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(NewAppointmentEndDateButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(NewAppointmentStartTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(NewAppointmentEndTimeButton.ButtonTypeID);
            _buttonHandler.UpdateButtonsByType(NewAppointmentDescriptionButton.ButtonTypeID);
        }

        /// <summary>
        /// Change the selected date to the the appointment start date.
        /// Normally used to redraw appointment days.
        /// </summary>
        public void SetNewAppointmentStartAsSelectedDate()
        {
            _calDoc.SetSelectedDay(_newAppointment.Start);
        }

        /// <summary>
        /// Change the selected date to the the appointment end date.
        /// Normally used to redraw appointment days.
        /// </summary>
        public void SetNewAppointmentEndAsSelectedDate()
        {
            _calDoc.SetSelectedDay(_newAppointment.End);
        }

        /// <summary>
        /// Sets then new appoints end time to the selected time.
        /// </summary>
        public void SetNewAppointmentEndTimeAsSelectedTime()
        {
            // Keeps the selected date and takes only the hour and minute from the new
            // appointment's end, seconds set to zero.
            _calDoc.SetSelectedDay(new DateTime(_calDoc.SelectedDay.Year, _calDoc.SelectedDay.Month, _calDoc.SelectedDay.Day, _newAppointment.End.Hour, _newAppointment.End.Minute, 0) );           
        }

        /// <summary>
        /// Sets then new appointments start time to the selected time.
        /// </summary>
        public void SetNewAppointmentStartTimeAsSelectedTime()
        {
            _calDoc.SetSelectedDay(new DateTime(_calDoc.SelectedDay.Year, _calDoc.SelectedDay.Month, _calDoc.SelectedDay.Day, _newAppointment.Start.Hour, _newAppointment.Start.Minute, 0));
        }

        /// <summary>
        /// Set the start date of the appointment.
        /// </summary>
        /// <param name="date"></param>
        public void SetNewAppointmentStartDate(DateTime date)
        {
            // Changes only the date part. The existing hour and minute are kept and the seconds
            // are set to zero.
            DateTime tempDate = new DateTime(date.Year, date.Month, date.Day, _newAppointment.Start.Hour, _newAppointment.Start.Minute, 0);
            _newAppointment.Start = tempDate;
            _buttonHandler.UpdateButtonsByType(NewAppointmentStartDateButton.ButtonTypeID);
        }

        /// <summary>
        /// Set the end date of the appointment.
        /// </summary>
        /// <param name="date"></param>
        public void SetNewAppointmentEndDate(DateTime date)
        {
            DateTime tempDate = new DateTime(date.Year, date.Month, date.Day, _newAppointment.End.Hour, _newAppointment.End.Minute, 0);
            _newAppointment.End = tempDate;
            _buttonHandler.UpdateButtonsByType(NewAppointmentEndDateButton.ButtonTypeID);
        }

        /// <summary>
        /// Set the start time of the appointment.
        /// </summary>
        /// <param name="date"></param>
        public void SetNewAppointmentStartTime(DateTime date)
        {
            // Changes only the time of day. The date is kept, and the seconds are dropped.
            DateTime tempDate = new DateTime(_newAppointment.Start.Year, _newAppointment.Start.Month, _newAppointment.Start.Day, date.Hour, date.Minute, 0);
            _newAppointment.Start = tempDate;
            _buttonHandler.UpdateButtonsByType(NewAppointmentStartTimeButton.ButtonTypeID);
        }

        /// <summary>
        /// Set the end time of the appointment.
        /// </summary>
        /// <param name="date"></param>
        public void SetNewAppointmentEndTime(DateTime date)
        {
            DateTime tempDate = new DateTime(_newAppointment.End.Year, _newAppointment.End.Month, _newAppointment.End.Day, date.Hour, date.Minute, 0);
            _newAppointment.End = tempDate;
            _buttonHandler.UpdateButtonsByType(NewAppointmentEndTimeButton.ButtonTypeID);
        }

        public void SetNewAppointmentDescription(string txt)
        {
            _newAppointment.Description = txt;
        }


        /// <summary>
        /// Wraps all the information in the new appointment form 
        /// into a new appointment and adds it to the list of
        /// appointments.
        /// </summary>
        public void SaveNewAppointment()
        {
            AddAppointment(_newAppointment);
            if (GetFutureAppointmentsCount() > 0)
            {
                _calDoc.StartClock();
            }
        }

        /// <summary>
        /// Get the number of appointments at selected day
        /// </summary>
        /// <returns></returns>
        public int AppointmentDayListCount()
        {
            return _appointmentsSelectedDay.Count; 
        }

        /// <summary>
        /// Update appointmentsSelectedDay if the current date has changed
        /// </summary>
        /// <param name="newDate"></param>
        public void SelectedDateChanged(DateTime newDate)
        {
            // While all future appointments are shown, a date change leaves the list and the
            // selection as they are.
            if (!_showDate)
            {
                _appointmentsSelectedDay = GetAppointmentsAtDate(newDate);
                _selectedAppointmentID = -1;
            }
        }

        /// <summary>
        /// Get the appointment at the supplied index in the list of 
        /// appointments at the selected day.
        /// </summary>
        /// <param name="i">Index in the list of the appointments at the
        /// selected day.</param>
        /// <returns>
        /// The appointment at the requested index. 
        /// Or null if no appointment is founde at that index.
        /// </returns>
        public Appointment GetAppointmentAtIndex(int i)
        {
            if (i < _appointmentsSelectedDay.Count && i >= 0)
            {
                return _appointmentsSelectedDay[i];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Encapsulated filehandling method.
        /// Reads and fill list with the saved appointments.
        /// </summary>
        private void ReadAppointmentsFromFile()
        {
            CalendarXMLFileOperations.LoadListFromFile(ref _appointments, _appointmentFilePath, FileName);
        }

        /// <summary>
        /// Encapsulated filehandling method.
        /// Writes the current list of appointments to file.
        /// </summary>
        public void WriteAppointmentsToFile()
        {            
            CalendarXMLFileOperations.SaveList(_appointments, _appointmentFilePath, FileName);
        }
         
        /// <summary>
        /// Search through the list of appointments to find
        /// if any are present at the inputtet date.
        /// </summary>
        /// <param name="date">Date to search for appointments.</param>
        /// <returns>
        /// True if an appointment was found on the inputted date.
        /// </returns>
        public bool DayHasAppointments(DateTime date)
        {
            //Get a list of the appointments at the inputted date
            List<Appointment> matchingAppointments = GetAppointmentsAtDate(date);           

            if (matchingAppointments.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Search through the list of appointments to find
        /// if any are present at the inputtet date.
        /// </summary>
        /// <param name="date">Date to search for appointments.</param>
        /// <returns>
        /// A list of appointments at the input date.
        /// Or an empty list if no appointments where found on the inputted date.
        /// </returns>
        public List<Appointment> GetAppointmentsAtDate(DateTime date)
        {
            // Compares whole dates only, so an appointment counts for each day from its start date
            // through its end date. Example: an appointment from the 3rd to the 5th is returned
            // for the 3rd, 4th and 5th.
            return _appointments.FindAll(delegate(Appointment p) { if (p.Start.Date <= date.Date && p.End.Date >= date.Date) return true; return false; });
        }

        /// <summary>
        /// Add an appointment to the appointment list.
        /// </summary>
        /// <param name="app">An Appointment object to add to the list oif appointments.</param>
        public void AddAppointment(Appointment app)
        {
            // An id of -1 marks an appointment created in the form. Any other id is an edit of an
            // existing appointment, copied from EditSelectedAppointment.
            if(app.AppointmentID == -1)
            {
                // The id is incremented before it is used.
                _topId++;
                //Insert the top-id when the id is set to -1.
                app.AppointmentID = _topId; 
    
                //Add the new appointment to the list.
                _appointments.Add(app);

                //Sort the list on the time the appointments starts.
                _appointments.Sort(delegate(Appointment p1, Appointment p2)
                {
                    return p1.Start.CompareTo(p2.Start);
                });

                //Re get the appointments.
                WriteAppointmentsToFile();

                if (!_showDate)
                {
                    _appointmentsSelectedDay = GetAppointmentsAtDate(_calDoc.SelectedDay);
                }else
                {
                    _appointmentsSelectedDay = GetAllFutureAppointments();
                }
            }else
            {
                _selectedAppointmentID = -1;
                // Returns null if the id is no longer in the list, for example when the
                // appointment was deleted while it was being edited.
                Appointment prevApp = GetAppointmentWithID(app.AppointmentID);
                if (prevApp == null)
                {
                    return;
                }
                prevApp.End = app.End;
                prevApp.Start = app.Start;
                prevApp.Description = app.Description;
                prevApp.HasReminder = app.HasReminder;
                // An edited appointment may have a new time, so its reminder is allowed to fire
                // again.
                prevApp.HasBeenReminded = false;
                

                //Sort the list on the time the appointments starts.
                _appointments.Sort(delegate(Appointment p1, Appointment p2)
                {
                    return p1.Start.CompareTo(p2.Start);
                });

                //Re get the appointments.
                WriteAppointmentsToFile();

                if (!_showDate)
                {
                    _appointmentsSelectedDay = GetAppointmentsAtDate(_calDoc.SelectedDay);
                }
                else
                {
                    _appointmentsSelectedDay = GetAllFutureAppointments();
                }
            }
        }

        /// <summary>
        /// Scroll to the next appointment list items.
        /// Updates the related buttons.
        /// </summary>
        public void AppointmentListNext()
        {           
            if (_appointmentsSelectedDay != null && _calDoc.DisplayDocument != null && _appointmentsSelectedDay.Count > 0)
            {
                // The button count comes from the highest list index on the active page plus one.
                // With no such button the index gives a count of zero or less, and the block is
                // skipped so nothing is divided by zero.
                int appointmentButtonCount = _calDoc.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(AppointmentDescriptionButton.ButtonTypeID) + 1;
                //Image that all appointment list buttons uses the same index..,  therefor only one is checked 
                if (appointmentButtonCount > 0)
                {
                    // Highest page index wraps at the last partly filled page. Example: 25
                    // appointments and 10 buttons give 25 / 10 = 2, so pages 0, 1 and 2; 20
                    // appointments give 2, reduced to 1 because the last page would be empty.
                    _maxAppointmentListListScroll = _appointmentsSelectedDay.Count / appointmentButtonCount;
                    if (_appointmentsSelectedDay.Count % appointmentButtonCount == 0)
                    {
                        _maxAppointmentListListScroll--;
                    }
                    // Stepping past the last page wraps back to the first page, so the list
                    // scrolls in a loop.
                    if (_appointmentListScrollLevel < _maxAppointmentListListScroll)
                    {
                        _appointmentListScrollLevel++;
                    }else{
                        _appointmentListScrollLevel = 0;
                    }

                    _buttonHandler.UpdateButtonsByType(AppointmentDescriptionButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentEndTimeButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentStartTimeButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentPassedButtonType.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentScrollStatusButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentHasReminderButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentListBackgoundItemButton.ButtonTypeID);
                }
            }
        }

        /// <summary>
        /// Scroll to the previous appointment list items.
        /// Updates the related buttons.
        /// </summary>
        public void AppointmentListPrev()
        {
            if (_appointmentsSelectedDay != null && _calDoc.DisplayDocument != null && _appointmentsSelectedDay.Count > 0)
            {
                int appointmentButtonCount = _calDoc.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(AppointmentDescriptionButton.ButtonTypeID) + 1;
                //Image that all appointment list buttons uses the same index..,  therefor only one is checked 
                if (appointmentButtonCount > 0)
                {
                    _maxAppointmentListListScroll = _appointmentsSelectedDay.Count / appointmentButtonCount;
                    if (_appointmentsSelectedDay.Count % appointmentButtonCount == 0)
                    {
                        _maxAppointmentListListScroll--;
                    }
                    // Stepping back from the first page wraps to the last page, using the same
                    // page count as AppointmentListNext.
                    if (_appointmentListScrollLevel > 0)
                    {
                        _appointmentListScrollLevel--;
                    }else
                    {
                        _appointmentListScrollLevel = _maxAppointmentListListScroll;
                    }
                    _buttonHandler.UpdateButtonsByType(AppointmentDescriptionButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentEndTimeButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentStartTimeButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentPassedButtonType.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentScrollStatusButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentHasReminderButton.ButtonTypeID);
                    _buttonHandler.UpdateButtonsByType(AppointmentListBackgoundItemButton.ButtonTypeID);
                }
            }
        }

        /// <summary>
        /// Scroll to the next time list items.
        /// Updates the related buttons.
        /// </summary>
        public void TimeListNext()
        {
            if (_timeList != null && _calDoc.DisplayDocument != null && _timeList.Count > 0)
            {
                int timeButtonCount = _calDoc.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(TimeSelectButton.ButtonTypeID) + 1;
                //Image that all time list buttons uses the same index..,  therefor only one is checked 
                if (timeButtonCount > 0)
                {
                    
                    // Same page arithmetic as the appointment list. Example: 144 times and 12
                    // buttons give 12, reduced to 11 because 144 divides evenly.
                    _maxTimeListListScroll = _timeList.Count / timeButtonCount;
                    if (_timeList.Count % timeButtonCount == 0)
                    {
                        _maxTimeListListScroll--;
                    }
                    if (_timeListScrollLevel < _maxTimeListListScroll)
                    {
                        _timeListScrollLevel++;
                    }else{
                        _timeListScrollLevel = 0;
                    }

                    _buttonHandler.UpdateButtonsByType(TimeSelectButton.ButtonTypeID);
                }
            }
        }

        /// <summary>
        /// Scroll to the previous time list items.
        /// Updates the related buttons.
        /// </summary>
        public void TimeListPrev()
        {
            if (_timeList != null && _calDoc.DisplayDocument != null && _timeList.Count > 0)
            {
                int timeButtonCount = _calDoc.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(TimeSelectButton.ButtonTypeID) + 1;
                //Image that all time list buttons uses the same index..,  therefor only one is checked 
                if (timeButtonCount > 0)
                {
                    _maxTimeListListScroll = _timeList.Count / timeButtonCount;
                    if (_timeList.Count % timeButtonCount == 0)
                    {
                        _maxTimeListListScroll--;
                    }
                    if (_timeListScrollLevel > 0)
                    {
                        _timeListScrollLevel--;
                    }else
                    {
                        _timeListScrollLevel = _maxTimeListListScroll;
                    }
                    _buttonHandler.UpdateButtonsByType(TimeSelectButton.ButtonTypeID);
                }
            }
        }

        /// <summary>
        /// The unit an appointment time is adjusted by.
        /// </summary>
        public enum AjustmentType
        {
            Minute = 0,
            Hour = 1,
            Day = 2,
            Month = 3,
            Year = 4,
        }
    }
}
