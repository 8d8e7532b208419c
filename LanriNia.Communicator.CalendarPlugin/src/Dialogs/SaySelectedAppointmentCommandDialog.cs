using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CalendarPlugin.Dialogs
{
    /// <summary>
    /// Chooses which parts of the selected appointment are read aloud.
    /// </summary>
    public class SaySelectedAppointmentCommandDialog : CommandDialog
    {
        private readonly CheckBox _startDateCB;
        private readonly CheckBox _startTimeCB;
        private readonly CheckBox _endDateCB;
        private readonly CheckBox _endTimeCB;
        private readonly CheckBox _descriptionCB;

        public SaySelectedAppointmentCommandDialog()
        {
            _startDateCB = AddCheckBox(Resources.StartDate, 0);
            _startTimeCB = AddCheckBox(Resources.StartTime, 1);
            _endDateCB = AddCheckBox(Resources.EndDate, 2);
            _endTimeCB = AddCheckBox(Resources.EndTime, 3);
            _descriptionCB = AddCheckBox(Resources.Description, 4);
        }

        private CheckBox AddCheckBox(string text, int row)
        {
            var checkBox = new CheckBox { Text = text, AutoSize = true, Location = new System.Drawing.Point(12, 12 + row * 26) };
            Controls.Add(checkBox);
            return checkBox;
        }

        public bool StartDate
        {
            get { return _startDateCB.Checked; }
            set { _startDateCB.Checked = value; }
        }

        public bool StartTime
        {
            get { return _startTimeCB.Checked; }
            set { _startTimeCB.Checked = value; }
        }

        public bool EndDate
        {
            get { return _endDateCB.Checked; }
            set { _endDateCB.Checked = value; }
        }

        public bool EndTime
        {
            get { return _endTimeCB.Checked; }
            set { _endTimeCB.Checked = value; }
        }

        public bool AppointmentDescription
        {
            get { return _descriptionCB.Checked; }
            set { _descriptionCB.Checked = value; }
        }
    }
}
