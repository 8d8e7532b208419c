/*
 * Dialog that maps the two static feedback types onto two radio buttons. Reading FeedbackType
 * gives Invisible only when that button is checked and Circle otherwise. Setting FeedbackType
 * checks the matching button, and any other value leaves the selection as it is.
 */
using System.Windows.Forms;

using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    public partial class StaticFeedbackTypeDialog : CommandDialog
    {
        public StaticFeedbackTypeDialog()
        {
            InitializeComponent();
        }

        public StaticFeedbackType FeedbackType
        {
            get 
            {
                // Circle is the default, so every state except a checked Invisible button reads as
                // Circle.
                StaticFeedbackType result = StaticFeedbackType.Circle;
                if (_radioButtonInvisible.Checked)
                {
                    result = StaticFeedbackType.Invisible;
                }
                return result; 
            }
            set
            {
                // Values other than the two handled cases change nothing.
                switch(value)
                {
                    case StaticFeedbackType.Circle:
                        _radioButtonCircle.Checked = true;
                        break;
                    case StaticFeedbackType.Invisible:
                        _radioButtonInvisible.Checked = true;
                        break;
                }
            }
        }
    }
}
