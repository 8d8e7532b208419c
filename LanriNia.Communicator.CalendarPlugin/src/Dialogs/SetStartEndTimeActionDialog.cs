using System;
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CalendarPlugin.Dialogs
{
    /// <summary>
    /// Chooses whether the set-time commands take the time of the pressed time-list button
    /// (Predifined) or a fixed time.
    /// </summary>
    public class SetStartEndTimeActionDialog : CommandDialog
    {
        private readonly RadioButton _listedTimeRB;
        private readonly RadioButton _fixedTimeRB;
        private readonly DateTimePicker _timePicker;

        public SetStartEndTimeActionDialog()
        {
            _listedTimeRB = new RadioButton { Text = Resources.ListedTime, AutoSize = true, Checked = true, Location = new System.Drawing.Point(12, 12) };
            _fixedTimeRB = new RadioButton { Text = Resources.StartTime, AutoSize = true, Location = new System.Drawing.Point(12, 40) };
            _timePicker = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Enabled = false, Location = new System.Drawing.Point(32, 66) };
            _fixedTimeRB.CheckedChanged += (sender, e) => _timePicker.Enabled = _fixedTimeRB.Checked;
            Controls.Add(_listedTimeRB);
            Controls.Add(_fixedTimeRB);
            Controls.Add(_timePicker);
        }

        public bool Predifined
        {
            get { return _listedTimeRB.Checked; }
            set
            {
                _listedTimeRB.Checked = value;
                _fixedTimeRB.Checked = !value;
            }
        }

        public DateTime Time
        {
            get { return _timePicker.Value; }
            set { _timePicker.Value = value; }
        }
    }
}
