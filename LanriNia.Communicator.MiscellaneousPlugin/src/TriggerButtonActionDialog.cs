/*
 * Dialog for choosing one button name from a supplied list, reported back through
 * SelectedButtonName.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    public partial class TriggerButtonActionDialog : CommandDialog
    {
        public TriggerButtonActionDialog(List<string> displayObjectList, string previousSelected) 
        {
            InitializeComponent();
            // With an empty list the combo and the OK button are disabled and a notice is shown,
            // so no empty selection can be confirmed.
            if (displayObjectList.Count == 0)
            {
                _displayButtonCombo.Enabled = false;
                _noButtonsOnPageLable.Visible = true;
                _okButton.Enabled = false;
            }
            else
            {
                _noButtonsOnPageLable.Visible = false;
                // The earlier name is passed so the combo can preselect it.
                _displayButtonCombo.Init(false, displayObjectList, previousSelected);
            }
        }

        public string SelectedButtonName
        {
            get
            {
                return _displayButtonCombo.ObjectName;
            }
        }
    }
}
