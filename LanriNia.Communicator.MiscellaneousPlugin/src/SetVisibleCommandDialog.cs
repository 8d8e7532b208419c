/*
 * Dialog for choosing a display object and whether to show, hide or toggle it. The constructor
 * fills the object combo with every object name from the handler, preselects the earlier name, and
 * checks the radio button matching the earlier mode. The calling command reads ObjectName and
 * Visibility after OK. The text-only checkbox refills the combo from the same handler, still
 * passing the earlier name for preselection.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    public partial class SetVisibleCommandDialog : CommandDialog
    {
        /// <summary>
        /// Kept so the checkbox handler can rebuild the object list after construction.
        /// </summary>
        private readonly DisplayObjectCollectionHandler _displayObjectCollectionHandler;
        private readonly string _previousObjectName;

        public SetObjectVisibleCommand.Visibility Visibility
        {
            get
            {
                if (_visibleRadio.Checked)
                {
                    return SetObjectVisibleCommand.Visibility.On;
                }
                if (_unvisibleRadio.Checked)
                {
                    return SetObjectVisibleCommand.Visibility.Off;
                }
                // Any state other than the first two radios being checked reports Invert. That is
                // also the radio the constructor checks for None.
                return SetObjectVisibleCommand.Visibility.Invert;
            }
        }

        public string ObjectName
        {
            get
            {
                return objectsCombo1.ObjectName;
            }
        }

        public SetVisibleCommandDialog(DisplayObjectCollectionHandler displayObjectCollectionHandler, string previousObjectName, SetObjectVisibleCommand.Visibility previousVisibility)
        {
            InitializeComponent();

            _displayObjectCollectionHandler = displayObjectCollectionHandler;
            _previousObjectName = previousObjectName;
            objectsCombo1.Init(false, _displayObjectCollectionHandler.GetNamesOfAllObjects(), _previousObjectName);

            switch (previousVisibility)
            {
                case SetObjectVisibleCommand.Visibility.On:
                    _visibleRadio.Checked = true;
                    break;
                case SetObjectVisibleCommand.Visibility.Off:
                    _unvisibleRadio.Checked = true;
                    break;
                // None and any other value land here, so a command with no stored mode opens with
                // toggle selected.
                default:
                    _toggle.Checked = true;
                    break;
            }
        }

        private void OnlyTextCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (_onlyTextCheckBox.Checked)
            {
                objectsCombo1.Init(true, _displayObjectCollectionHandler.GetNamesOfObjectsWithText(), _previousObjectName);
            }
            else
            {
                objectsCombo1.Init(true, _displayObjectCollectionHandler.GetNamesOfAllObjects(), _previousObjectName);
            }
        }
    }
}
