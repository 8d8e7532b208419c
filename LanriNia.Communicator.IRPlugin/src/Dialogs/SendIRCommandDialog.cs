/*
 * Edits a list of named string properties that describe one IR send. The constructor calls
 * TryToConnect on each configured unit, builds three signal-source controls that share the OK
 * button, reads the properties to pick a source and prefill its control, and then selects the
 * matching combo box entry. The combo box handler swaps the chosen control into the panel and
 * calls OnControlBecomesActive on it. The OK handler checks the active control's values. Only if
 * they pass does it clear the caller's list and refill it, using the same key layout the
 * constructor reads back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.IRPlugin.Dialogs
{
    public partial class SendIRCommandDialog : Form
    {
        private readonly IRDocument _document;
        /// <summary>
        /// Same list object the caller passed in; the OK handler clears and refills it in place, so
        /// the caller reads the result from its own list.
        /// </summary>
        private List<IProperty> _properties;

        private readonly RemoteControlSignalControl _remoteSignalControl;
        private readonly PageSetSignalControl _pageSetSignalControl;
        private readonly GewaTransmitterSignalControl _gewaSignalControl;
        /// <summary>
        /// Null until the first SelectedIndexChanged; after that it holds the control last placed
        /// in the panel.
        /// </summary>
        private ISendIrCommandControl _activeControl;

        public SendIRCommandDialog(IRDocument document, List<IProperty> properties)
        {
            InitializeComponent();
            _document = document;
            _properties = properties;

            // Calls TryToConnect on each unit returned by GetUnitListCopy before any source
            // control is created.
            foreach (var tu in _document.Config.GetUnitListCopy())
            {
                tu.TryToConnect();
            }

            _remoteSignalControl = new RemoteControlSignalControl(_document, _okButton);
            _pageSetSignalControl = new PageSetSignalControl(_document, _okButton);
            _gewaSignalControl = new GewaTransmitterSignalControl(_document, _okButton);

            // Moving the index from -1 to 0 raises SelectedIndexChanged, which puts the remote
            // control in the panel and activates it before any prefill below.
            _sourceComboBox.SelectedIndex = 0;

            string realUnitName = GetPropertyValue("REALUNITNAME");
            string stdUnitName = GetPropertyValue("UNITNAME");
            // Keys missing from the list come back as null from GetPropertyValue.
            SendSignalCommand.SendingSource mySource =
                SendSignalCommand.ParseSendingSource(GetPropertyValue("SENDING SOURCE"));

            if (mySource == SendSignalCommand.SendingSource.UnitProfile)
            {
                string remoteName = GetPropertyValue("REMOTE");
                string buttonName = GetPropertyValue("BUTTON");
                string remoteGuid = GetPropertyValue("REMOTEGUID");
                string buttonGuid = GetPropertyValue("BUTTONGUID");
                _remoteSignalControl.SelectSpecificRemoteAndButton(remoteName, buttonName, remoteGuid, buttonGuid);
                // The index is already 0, so this assignment raises no SelectedIndexChanged and
                // OnControlBecomesActive is not called again after the selection above.
                _sourceComboBox.SelectedIndex = 0;
            }
            else if (mySource == SendSignalCommand.SendingSource.Button)
            {
                // Rebuilds the signal from IRDATA0..IRDATA(n-1). A missing or unparsable
                // IRDATACOUNT leaves the count at 0 and the signal empty, and absent entries are
                // skipped; e.g. IRDATACOUNT "3" with no IRDATA1 yields two values.
                var signal = new IRSignal(stdUnitName);

                int irDataCount = 0;
                int.TryParse(GetPropertyValue("IRDATACOUNT"), out irDataCount);

                for (int i = 0; i < irDataCount; ++i)
                {
                    string irData = GetPropertyValue("IRDATA" + i);

                    if (irData != null)
                    {
                        signal.AddValue(irData);
                    }
                }

                // A missing or non-numeric REPEATCOUNT falls back to 3 repeats; the unit-memory
                // branch below uses the same default.
                int repeatCount;
                if (!int.TryParse(GetPropertyValue("REPEATCOUNT"), out repeatCount))
                    repeatCount = 3;

                _pageSetSignalControl.SetParams(realUnitName, stdUnitName, repeatCount, signal);
                _sourceComboBox.SelectedIndex = 1;
            }
            else if (mySource == SendSignalCommand.SendingSource.UnitMemory)
            {
                int irDataCount = 0;
                int level = -1;
                string button = null;
                int.TryParse(GetPropertyValue("IRDATACOUNT"), out irDataCount);

                // Only the two-entry layout written by the OK handler (level, then button) is
                // accepted; any other count leaves the remote control selected and the memory
                // control unfilled.
                if (irDataCount == 2)
                {
                    // int.TryParse writes 0 when IRDATA0 is missing or not numeric, so level then
                    // becomes 0 rather than staying -1.
                    int.TryParse(GetPropertyValue("IRDATA0"), out level);
                    button = GetPropertyValue("IRDATA1");

                    int repeatCount;
                    if (!int.TryParse(GetPropertyValue("REPEATCOUNT"), out repeatCount))
                        repeatCount = 3;

                    _gewaSignalControl.SetParams(realUnitName, stdUnitName, level, button, repeatCount);
                    _sourceComboBox.SelectedIndex = 2;
                }
            }
        }

        /// <summary>
        /// Empties the panel and adds a control only for indexes 0 to 2; for any other index the
        /// panel stays empty while the previous active control is still notified.
        /// </summary>
        private void _sourceComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _basicOptionPanel.Controls.Clear();
            if (_sourceComboBox.SelectedIndex == 0)
            {
                _basicOptionPanel.Controls.Add(_remoteSignalControl);
                _activeControl = _remoteSignalControl;
            }
            else if (_sourceComboBox.SelectedIndex == 1)
            {
                _basicOptionPanel.Controls.Add(_pageSetSignalControl);
                _activeControl = _pageSetSignalControl;
            }
            else if (_sourceComboBox.SelectedIndex == 2)
            {
                _basicOptionPanel.Controls.Add(_gewaSignalControl);
                _activeControl = _gewaSignalControl;
            }

            if (_activeControl != null)
            {
                _activeControl.OnControlBecomesActive();
            }
        }

        /// <summary>
        /// Notifies the active control again once the hardware configuration dialog returns.
        /// </summary>
        private void _irHardwareSettingsButton_Click(object sender, System.EventArgs e)
        {
            _document.ShowConfigureDialog();
            if (_activeControl != null)
            {
                _activeControl.OnControlBecomesActive();
            }
        }

        /// <summary>
        /// Linear search that returns the value of the first property whose name matches exactly
        /// (case-sensitive), or defaultValue when none does; e.g. looking up "REPEATCOUNT" in a
        /// list without it returns null.
        /// </summary>
        private string GetPropertyValue(string name, string defaultValue = null)
        {
            foreach (IProperty property in _properties)
            {
                if (property.Name.Equals(name))
                {
                    return property.Value;
                }
            }
            return defaultValue;
        }

        // destructive. clears existing properties
        private void _okButton_Click(object sender, System.EventArgs e)
        {
            // Starts as None so a failed check returns with the dialog still open; assigning OK at
            // the end of a branch closes the modal dialog.
            DialogResult = DialogResult.None;

            if (_sourceComboBox.SelectedIndex == 0) // from remote profile
            {
                RemoteControl remote = _remoteSignalControl.CurrentRemote;
                RemoteButton button = _remoteSignalControl.CurrentButton;

                // Must validate here or we will throw exceptions comming out of this black box
                if (remote == null || button == null)
                {
                    // Returning here leaves the caller's properties unchanged.
                    return;
                }

                string realModelName = remote.UnitName;
                string modelName = remote.ModelName;
                string remoteName = remote.RemoteName;
                string buttonName = button.Name;
                string remoteGuid = remote.RemoteGUID;
                string buttonGuid = button.GUID;

                if (remoteName == null || buttonName == null || remoteGuid == null || buttonGuid == null)
                {
                    return;
                }

                // Clearing happens only after every check has passed; REALUNITNAME and UNITNAME
                // are written only when the remote provides them.
                _properties.Clear();
                _properties.Add(
                    new PropertyClass("SENDING SOURCE",
                        SendSignalCommand.SendingSource.UnitProfile.ToString()));
                if (realModelName != null)
                    _properties.Add(new PropertyClass("REALUNITNAME", realModelName));
                if (modelName != null)
                    _properties.Add(new PropertyClass("UNITNAME", modelName));
                _properties.Add(new PropertyClass("REMOTE", remoteName));
                _properties.Add(new PropertyClass("BUTTON", buttonName));
                _properties.Add(new PropertyClass("REMOTEGUID", remoteGuid));
                _properties.Add(new PropertyClass("BUTTONGUID", buttonGuid));

                DialogResult = DialogResult.OK;
            }
            else if (_sourceComboBox.SelectedIndex == 1) // from button and model
            {
                string realModelName = _pageSetSignalControl.UnitName;
                string modelName = _pageSetSignalControl.ModelName;
                int repeatCount = _pageSetSignalControl.RepeatCount;

                IRSignal signal = _pageSetSignalControl.Signal;

                // Must validate here or we will throw exceptions comming out of this black box
                if (realModelName == null || modelName == null || repeatCount < 0 || repeatCount > 255 || signal == null)
                {
                    // Repeat counts outside 0..255 are rejected here and in the unit-memory
                    // branch.
                    return;
                }

                _properties.Clear();
                _properties.Add(
                    new PropertyClass("SENDING SOURCE",
                        SendSignalCommand.SendingSource.Button.ToString()));
                _properties.Add(new PropertyClass("REALUNITNAME", realModelName));
                _properties.Add(new PropertyClass("UNITNAME", modelName));
                _properties.Add(new PropertyClass("REPEATCOUNT", repeatCount.ToString()));

                // Counts only non-null values so the IRDATA keys stay contiguous; e.g. values [a,
                // null, b] give IRDATA0=a, IRDATA1=b and IRDATACOUNT=2, matching how the
                // constructor reads them back.
                int index = 0;

                foreach (string value in signal.Values)
                {
                    if (value != null)
                    {
                        _properties.Add(new PropertyClass("IRDATA" + index, value));
                        ++index;
                    }
                }

                _properties.Add(new PropertyClass("IRDATACOUNT", index.ToString()));
                DialogResult = DialogResult.OK;
            }
            else if (_sourceComboBox.SelectedIndex == 2) // from unit memory
            {
                string realModelName = _gewaSignalControl.UnitName;
                string modelName = _gewaSignalControl.ModelName;
                int levelSelection = _gewaSignalControl.Level;
                string button = _gewaSignalControl.Button;
                int repeatCount = _gewaSignalControl.RepeatCount;

                // Must validate here or we will throw exceptions comming out of this black box
                if (realModelName == null || modelName == null || levelSelection == -1 || button == null ||
                    repeatCount < 0 || repeatCount > 255)
                {
                    // A Level of -1, a null button or an out-of-range repeat count ends here with
                    // the properties left as they were.
                    return;
                }

                _properties.Clear();
                _properties.Add(new PropertyClass("SENDING SOURCE",
                    SendSignalCommand.SendingSource.UnitMemory.ToString()));
                _properties.Add(new PropertyClass("REALUNITNAME", realModelName));
                _properties.Add(new PropertyClass("UNITNAME", modelName));
                // Writes the fixed two-entry layout (level, button) that the constructor's
                // unit-memory branch requires.
                _properties.Add(new PropertyClass("IRDATACOUNT", "2"));
                _properties.Add(new PropertyClass("IRDATA0", levelSelection.ToString()));
                _properties.Add(new PropertyClass("IRDATA1", button));
                _properties.Add(new PropertyClass("REPEATCOUNT", repeatCount.ToString()));

                DialogResult = DialogResult.OK;
            }
        }
    }
}
