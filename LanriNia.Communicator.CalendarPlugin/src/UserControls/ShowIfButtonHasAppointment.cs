/*
 * Provides an editor panel holding one checkbox, exposed as an int property so that a button type
 * can save it as a number.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin.UserControls
{
    public partial class ShowIfButtonHasAppointment : ButtonPropertiesUserControl
    {
        
        public ShowIfButtonHasAppointment()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads 1 when checked and 0 otherwise; on set, only 1 checks the box and any other value
        /// clears it.
        /// </summary>
        public int ShowIfHasAppointment
        {
            get
            {
                if (_noAppointmentCheckBox.Checked)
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
                    _noAppointmentCheckBox.Checked = true;
                }
                else
                {
                    _noAppointmentCheckBox.Checked = false;
                }
            }
        }
    }
}
