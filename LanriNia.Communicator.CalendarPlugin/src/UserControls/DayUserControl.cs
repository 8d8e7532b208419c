/*
 * Provides an editor panel with two checkboxes, each exposed as an int so that a button type can
 * store it as a numeric property. Checked reads as 1 and unchecked as 0, and both boxes start
 * checked in the designer.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin.UserControls
{
    public partial class DayUserControl : ButtonPropertiesUserControl
    {
        public DayUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads 1 when the show-appointments box is checked and 0 otherwise. Only the value 1
        /// checks the box; any other value, such as 2 or -1, clears it.
        /// </summary>
        public int ShowAppointment
        {
            get
            {
                if (_showAppointmentsCB.Checked)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (value == 1)
                {
                    _showAppointmentsCB.Checked = true;
                }
                else
                {
                    _showAppointmentsCB.Checked = false;
                }
            }
        }

        /// <summary>
        /// Uses the same 1/0 mapping for the second checkbox, and only 1 checks it.
        /// </summary>
        public int HideIfHasNoDate
        {
            get
            {
                if (_noDateCheckBox.Checked)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (value == 1)
                {
                    _noDateCheckBox.Checked = true;
                }
                else
                {
                    _noDateCheckBox.Checked = false;
                }
            }
        }
    }
}
