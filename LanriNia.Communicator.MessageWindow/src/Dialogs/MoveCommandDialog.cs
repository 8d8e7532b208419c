/*
 * Maps a set of designer-created radio buttons to and from a single MoveDirection value for a
 * command dialog built on CommandDialog. The radio buttons all sit directly on the dialog, so
 * checking one through the setter unchecks the others, and the getter reads back whichever one is
 * checked. Both directions share one fixed pairing of sixteen directions with sixteen buttons,
 * with MoveSentenceRight as the fallback at both ends.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;


namespace LanriNia.Communicator.MessageWindow.Dialogs
{
    /// <summary>
    /// Dialog for setting move command
    /// </summary>
    public partial class MoveCommandDialog : CommandDialog
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MoveCommandDialog()
        {
            // Must run before MoveDirection is read or written, since it creates every radio
            // button the property touches.
            InitializeComponent();
        }

        /// <summary>
        /// Set/get move direction
        /// </summary>
        public MoveDirection MoveDirection
        {
            // Tests the buttons in a fixed order and returns the first checked one; the order
            // would only matter if more than one were checked at once, which the shared parent
            // normally prevents.
            get
            {
                if (radioButtonLeft.Checked)
                {
                    return MoveDirection.MoveLeft;
                }
                else if (radioButtonRight.Checked)
                {
                    return MoveDirection.MoveRight;
                }
                else if (radioButtonUp.Checked)
                {
                    return MoveDirection.MoveUp;
                }
                else if (radioButtonDown.Checked)
                {
                    return MoveDirection.MoveDown;
                }
                else if (radioButtonWordLeft.Checked)
                {
                    return MoveDirection.MoveWordLeft;
                }
                else if (radioButtonWordRight.Checked)
                {
                    return MoveDirection.MoveWordRight;
                }
                else if (radioButtonStartOfLine.Checked)
                {
                    return MoveDirection.MoveToStartOfLine;
                }
                else if (radioButtonEndOfLine.Checked)
                {
                    return MoveDirection.MoveToEndOfLine;
                }
                else if (radioButtonStartOfText.Checked)
                {
                    return MoveDirection.MoveToStart;
                }
                else if (radioButtonEndOfText.Checked)
                {
                    return MoveDirection.MoveToEnd;
                }
                else if(radioButtonPageUp.Checked)
                {
                    return MoveDirection.MovePageUp;
                }
                else if (radioButtonPageDown.Checked)
                {
                    return MoveDirection.MovePageDown;
                }
                else if (this._moveParagraphDownRadioBtn.Checked)
                {
                    return MoveDirection.MoveParagraphDown;
                }
                else if (this._moveParagraphUpRadioBtn.Checked)
                {
                    return MoveDirection.MoveParagraphUp;
                }
                else if (this._moveSentenceLeftRadioBtn.Checked)
                {
                    return MoveDirection.MoveSentenceLeft;
                }

                // Reached when none of the fifteen buttons above is checked, which covers both the
                // sentence-right button being checked and no button being checked at all, so a
                // dialog opened with nothing selected reports MoveSentenceRight.
                return MoveDirection.MoveSentenceRight;
            }

            // Each case here must stay paired with the same button as the matching branch in the
            // getter, or a value written here would read back as a different direction.
            set
            {
                // Setting Checked to true on one radio button clears its siblings on the same
                // parent, so no explicit unchecking is needed.
                switch (value)
                {
                    case MoveDirection.MoveLeft:
                        radioButtonLeft.Checked = true;
                        break;
                    case MoveDirection.MoveRight:
                        radioButtonRight.Checked = true;
                        break;
                    case MoveDirection.MoveUp:
                        radioButtonUp.Checked = true;
                        break;
                    case MoveDirection.MoveDown:
                        radioButtonDown.Checked = true;
                        break;
                    case MoveDirection.MoveWordLeft:
                        radioButtonWordLeft.Checked = true;
                        break;
                    case MoveDirection.MoveWordRight:
                        radioButtonWordRight.Checked = true;
                        break;
                    case MoveDirection.MoveToStartOfLine:
                        radioButtonStartOfLine.Checked = true;
                        break;
                    case MoveDirection.MoveToEndOfLine:
                        radioButtonEndOfLine.Checked = true;
                        break;
                    case MoveDirection.MoveToStart:
                        radioButtonStartOfText.Checked = true;
                        break;
                    case MoveDirection.MoveToEnd:
                        radioButtonEndOfText.Checked = true;
                        break;
                    case MoveDirection.MovePageUp:
                        radioButtonPageUp.Checked = true;
                        break;
                    case MoveDirection.MovePageDown:
                        radioButtonPageDown.Checked = true;
                        break;
                    case MoveDirection.MoveParagraphDown:
                        this._moveParagraphDownRadioBtn.Checked = true;
                        break;
                    case MoveDirection.MoveParagraphUp:
                        this._moveParagraphUpRadioBtn.Checked = true;
                        break;
                    case MoveDirection.MoveSentenceLeft:
                        this._moveSentenceLeftRadioBtn.Checked = true;
                        break;
                    // Handles MoveSentenceRight together with any value not listed above, such as
                    // an integer cast to MoveDirection outside the named members, so every
                    // assignment checks some button; such an out-of-range value reads back as
                    // MoveSentenceRight.
                    default:
                        this._moveSentenceRightBtn.Checked = true;
                        break;   

                }
            }
        }
    }
}
