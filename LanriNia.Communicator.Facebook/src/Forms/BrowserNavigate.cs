/*
 * Dialog that lets the user pick one browser navigation move: one or five steps forward or back,
 * or entering the selected element. The constructor checks the radio button that matches the given
 * value, and each button's CheckedChanged handler copies its move into Type, which the caller
 * reads after the dialog closes.
 */
using System;
using System.Windows.Forms;

using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.Forms
{
    public partial class BrowserNavigate : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public BrowserNavigate(BrowserNavigateType type)
        {
            // Must run before the switch because it creates the radio buttons and wires their
            // handlers, so checking a button below already sets Type.
            InitializeComponent();

            // A value with no case here leaves every button unchecked, and Type keeps its default.
            switch (type)
            {
                case(BrowserNavigateType.MoveForwardOne):
                    _moveForwardOne.Checked = true;
                    break;
                case (BrowserNavigateType.MoveBackOne):
                    _moveBackOne.Checked = true;
                    break;
                case (BrowserNavigateType.MoveForwardFive):
                    _moveForwardFive.Checked = true;
                    break;
                case (BrowserNavigateType.MoveBackFive):
                    _moveBackFive.Checked = true;
                    break;
                case (BrowserNavigateType.Enter):
                    _selectElement.Checked = true;
                    break;
            }
        }

        #region Public properties

        public BrowserNavigateType Type { get; private set; }

        #endregion

        #region UI events

        /// <summary>
        /// The handlers do not look at Checked, so they also run when a button is cleared.
        /// </summary>
        private void MoveForwardOneCheckedChanged(object sender, EventArgs e)
        {
            Type = BrowserNavigateType.MoveForwardOne;
        }

        private void MoveBackOneCheckedChanged(object sender, EventArgs e)
        {
            Type = BrowserNavigateType.MoveBackOne;
        }

        private void MoveForwardFiveCheckedChanged(object sender, EventArgs e)
        {
            Type = BrowserNavigateType.MoveForwardFive;
        }

        private void MoveBackFiveCheckedChanged(object sender, EventArgs e)
        {
            Type = BrowserNavigateType.MoveBackFive;
        }

        private void SelectElementCheckedChanged(object sender, EventArgs e)
        {
            Type = BrowserNavigateType.Enter;
        }

        #endregion
    }
}
