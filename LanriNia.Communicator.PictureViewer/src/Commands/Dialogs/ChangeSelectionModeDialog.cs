/*
 * Lets the user pick single or multiple selection, starting from the mode passed in, and reports
 * the choice through SelectionMode once the dialog is closed.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public partial class ChangeSelectionModeDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public SelectionType SelectionMode
        {
            get
            {
                // Only the single radio is tested, so any other state reads as Multi.
                if (_singleRadio.Checked)
                {
                    return SelectionType.Single;
                }
                return SelectionType.Multi;
            }
        }

        public ChangeSelectionModeDialog(string name, SelectionType previous)
            : base()
        {
            this.InitializeComponent();
            this.DialogText = name;
            // Any value other than Single checks the multiple radio.
            if (previous == SelectionType.Single)
            {
                _singleRadio.Checked = true;
            }
            else
            {
                _multipleRadio.Checked = true;
            }
        }
    }
}
