/*
 * Two-option editor for the static feedback type: CurrentType maps the Circle and Invisible radio
 * buttons to a StaticFeedbackType and back, and StaticFeedbackTypeCheckBox sets it in StartEdit
 * and reads it in StopEdit.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    public partial class StaticFeedbackTypeCheckBoxUserControl : ButtonPropertiesUserControl
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public StaticFeedbackTypeCheckBoxUserControl()
        {
            //init comonents
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// Sets and returns the currently selected feedback type
        /// </summary>
        public StaticFeedbackType CurrentType
        {
            get
            {
                // Circle is the result whenever Invisible is not checked, including when neither
                // button is.
                StaticFeedbackType c = StaticFeedbackType.Circle;
                if (_radioButtonInvisible.Checked)
                {
                    c = StaticFeedbackType.Invisible;
                }
                return c;
            }
            set
            {
                if (value == StaticFeedbackType.Invisible)
                {
                    _radioButtonInvisible.Checked = true;
                }
                else
                {
                    // Every value other than Invisible selects Circle, so the setter always leaves
                    // one of the two buttons checked.
                    _radioButtonCircle.Checked = true;
                }
            }
        }
        #endregion
    }
}
