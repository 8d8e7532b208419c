/*
 * Dialog form of the dwell feedback choice: FeedbackType maps the three radio buttons, which the
 * designer lays out with ShrinkingDot checked at start, to a DwellFeedbackType and back.
 */
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    public partial class DwellFeedbackTypeDialog : CommandDialog
    {
        public DwellFeedbackTypeDialog()
        {
            InitializeComponent();
        }

        #region properties
        /// <summary>
        /// Gets/sets the current feedback setting
        /// </summary>
        public DwellFeedbackType FeedbackType
        {
            get
            {
                // Unlike the button editor, ShrinkingDot is the fallback here when neither Clock
                // nor Invisible is checked.
                DwellFeedbackType type = DwellFeedbackType.ShrinkingDot;
                if (_radioButtonClock.Checked)
                {
                    type = DwellFeedbackType.Clock;
                }
                else if(_radioButtonInvisible.Checked)
                {
                    type = DwellFeedbackType.Invisible;
                }
                return type;
            }
            set
            {
                // A value matching none of the three branches leaves the current selection
                // unchanged.
                if (value == DwellFeedbackType.ShrinkingDot)
                {
                    _radioButtonShrinkingDot.Checked = true;
                }
                else if (value == DwellFeedbackType.Clock)
                {
                    _radioButtonClock.Checked = true;
                }
                else if(value == DwellFeedbackType.Invisible)
                {
                    _radioButtonInvisible.Checked = true;
                }
            }
        }
        #endregion
    }
}
