/*
 * Holds one calendar entry (its id, start and end times, description and two reminder flags) and
 * answers two time questions about it. HasPassed looks only at the start, so an appointment
 * already under way counts as passed. IsInReminderTimeRange matches a given moment against the
 * start's date, hour and minute, but only while a reminder is wanted and not yet given, so setting
 * HasBeenReminded to true makes later checks return false.
 */
using System;

namespace LanriNia.Communicator.CalendarPlugin
{
    public class Appointment
    {
        #region private member variables

        private int _appointmentId = -1;
        private DateTime _start = DateTime.Now;
        private DateTime _end = DateTime.Now;
        private String _description = "";
        private bool _hasReminder = false;
        private bool _hasBeenReminded = false;

        #endregion private member variables
        #region constructors

        public Appointment()
        {
            _appointmentId = -1;
            _start = DateTime.Now;
            _end = DateTime.Now;
            _description = String.Empty;
            _hasReminder = false;
            _hasBeenReminded = false;
        }

        /// <summary>
        /// The reminded flag always starts false here, so a newly built appointment with a reminder
        /// is due once when its start minute comes round.
        /// </summary>
        public Appointment(int id, DateTime start, DateTime end, String description, bool hasReminder)
        {
            _appointmentId = id;
            _start = start;
            _end = end;
            _description = description;
            _hasReminder = hasReminder;
            _hasBeenReminded = false;
        }

        #endregion constructors

        #region public properties
        public bool HasBeenReminded
        {
            get { return _hasBeenReminded; }
            set { _hasBeenReminded = value; }
        }
        public bool HasReminder
        {
            get { return _hasReminder; }
            set { _hasReminder = value; }
        }
        public int AppointmentID
        {
            get { return _appointmentId; }
            set { _appointmentId = value; }
        }
        public DateTime Start
        {
            get { return _start; }
            set { _start = value; }
        }
        public DateTime End
        {
            get { return _end; }
            set { _end = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        #endregion

        #region public methods

        public bool HasPassed()
        {
            // Compares with the local clock and treats a start strictly earlier than now as
            // passed; End is never consulted.
            if (_start < DateTime.Now)
                return true;


            return false;
        }

        public bool IsInReminderTimeRange(DateTime time)
        {
            // The date check comes first, so a matching hour and minute on another day never
            // counts.
            if (_hasReminder && !_hasBeenReminded && _start.Date == time.Date)
            {
                // Seconds are ignored: with a start of 09:30:45, any time from 09:30:00 to
                // 09:30:59 on that date matches, so repeated checks within that minute keep
                // matching until HasBeenReminded is set.
                if ((_start.Hour == time.Hour) && (_start.Minute == time.Minute))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
