/*
 * Radio-button editor for a dwell feedback type: CurrentType maps the three radio buttons to a
 * DwellFeedbackType and back, and DwellFeedbackTypeCheckBox sets it in StartEdit and reads it in
 * StopEdit to store the button's Type property.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    public partial class DwellFeedbackTypeCheckBoxUserControl : ButtonPropertiesUserControl
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DwellFeedbackTypeCheckBoxUserControl()
        {
            //init comonents
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// Sets and returns the currently selected feedback type
        /// </summary>
        public DwellFeedbackType CurrentType
        {
            get
            {
                // Clock is the fallback when neither of the other two buttons is checked, so a
                // control with no selection reads as Clock.
                DwellFeedbackType c = DwellFeedbackType.Clock;
                if (_radioButtonShrinkingDot.Checked)
                {
                    c = DwellFeedbackType.ShrinkingDot;
                }
                else if (_radioButtonInvisible.Checked)
                {
                    c = DwellFeedbackType.Invisible;
                }
                return c;
            }
            set
            {
                if(value == DwellFeedbackType.ShrinkingDot)
                {
                    _radioButtonShrinkingDot.Checked = true;
                }
                else if (value == DwellFeedbackType.Invisible)
                {
                    _radioButtonInvisible.Checked = true;
                }
                else
                {
                    // Any value other than ShrinkingDot or Invisible selects Clock, so the setter
                    // always leaves a button checked, matching the getter's fallback.
                    _radioButtonClock.Checked = true;
                }
            }
        }
        #endregion
    }
}
