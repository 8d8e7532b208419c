/*
 * Provides the editor panel that DayNameButton opens for its abbreviation flag, with one checkbox
 * mapped to an int.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin.UserControls
{
    public partial class WeekDayNameUserControl : ButtonPropertiesUserControl
    {     
        public WeekDayNameUserControl()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads 1 when checked and 0 when not, and DayNameButton saves this as "1" or "0". On set,
        /// only 1 checks the box.
        /// </summary>
        public int Abbreviation
        {
            get
            {
                if (_writeShortNameCB.Checked)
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
                    _writeShortNameCB.Checked = true;
                }
                else
                {
                    _writeShortNameCB.Checked = false;
                }
            }
        }
    }
}
