/*
 * Exposes the dialog's four corner radio buttons as one DesktopCorner value and its checkbox as
 * the DockAfter flag, so callers read and write the choice without touching the controls.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using static LanriNia.Communicator.Desktop.DockCommunicatorCommand;

namespace LanriNia.Communicator.Desktop
{
    public partial class DockCommunicatorDialog : CommandDialog
    {
        public DockCommunicatorDialog()
        {
            InitializeComponent();
        }

        public DesktopCorner DesktopCorner
        {
            // Checks the buttons in a fixed order. When none of the first three is checked,
            // including when no button is checked at all, the result is LowerRight.
            get 
            {
                if (_upperLeftRadioButton.Checked)
                {
                    return DesktopCorner.UpperLeft;
                }
                else if (_upperRightRadioButton.Checked)
                {
                    return DesktopCorner.UpperRight;
                }
                else if (_lowerLeftRadioButton.Checked)
                {
                    return DesktopCorner.LowerLeft;
                }
                return DesktopCorner.LowerRight; 
            }
            // Any value other than the three named corners selects the lower-right button.
            set 
            {
                if (value == DesktopCorner.UpperLeft)
                {
                    _upperLeftRadioButton.Checked = true;
                }
                else if (value == DesktopCorner.UpperRight)
                {
                    _upperRightRadioButton.Checked = true;
                }
                else if (value == DesktopCorner.LowerLeft)
                {
                    _lowerLeftRadioButton.Checked = true;
                }
                else
                {
                    _lowerRightRadioButton.Checked = true;
                }
            }
        }

        public bool DockAfter
        {
            // Reads and writes the checkbox state directly, so the dialog keeps no separate copy
            // of the flag.
            get { return _dockOtherCheckBox.Checked; }
            set { _dockOtherCheckBox.Checked = value; }
        }
    }
}
