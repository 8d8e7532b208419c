/*
 * Provides an editor panel holding one checkbox, exposed as an int property that reads 1 when
 * checked and 0 when not.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin.UserControls
{
    public partial class HideIfHaveNoValeUserControl : ButtonPropertiesUserControl
    {
        public HideIfHaveNoValeUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// On set, only the value 1 checks the box, and every other number clears it.
        /// </summary>
        public int HideIfNoValue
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
