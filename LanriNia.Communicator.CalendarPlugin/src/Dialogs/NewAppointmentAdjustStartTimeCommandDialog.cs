using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CalendarPlugin.Dialogs
{
    /// <summary>
    /// Chooses the unit and the amount by which the adjust start/end time commands move the new
    /// appointment.
    /// </summary>
    public class NewAppointmentAdjustStartTimeCommandDialog : CommandDialog
    {
        private readonly ComboBox _typeComboBox;
        private readonly NumericUpDown _valueUpDown;

        public NewAppointmentAdjustStartTimeCommandDialog()
        {
            // The items stand in the order of AppointmentHandler.AjustmentType.
            _typeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(12, 12) };
            _typeComboBox.Items.AddRange(new object[] { Resources.Minutes, Resources.Hours, Resources.Day, Resources.Month, Resources.Year });
            _typeComboBox.SelectedIndex = 0;
            _valueUpDown = new NumericUpDown { Minimum = -1000, Maximum = 1000, Location = new System.Drawing.Point(12, 40) };
            Controls.Add(_typeComboBox);
            Controls.Add(_valueUpDown);
        }

        public AppointmentHandler.AjustmentType AdjustType
        {
            get { return (AppointmentHandler.AjustmentType)_typeComboBox.SelectedIndex; }
            set { _typeComboBox.SelectedIndex = (int)value; }
        }

        public int Value
        {
            get { return (int)_valueUpDown.Value; }
            set { _valueUpDown.Value = value; }
        }
    }
}
