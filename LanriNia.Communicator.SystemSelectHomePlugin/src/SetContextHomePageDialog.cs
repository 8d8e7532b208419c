/*
 * Lets the user choose how a content context's home page is set: pick a destination context, then
 * one of three sources (a path, another context, or a variable name). The constructor fills the
 * controls from the caller's values, and the caller reads the choice back through the read-only
 * properties once the dialog closes. Radio changes go through EnableAndDisable, so only the chosen
 * source's input can be edited. Validity events from the two context choosers enable or disable
 * the OK button. In the custom-context case, OK closes the dialog only when the source and
 * destination contexts differ.
 */
using System;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.SystemSelectHomePlugin.Properties;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    public partial class SetContextHomePageDialog : CommandDialog, IContentContextCollectionProvider
    {
        /// <summary>
        /// The numeric values matter when strings are parsed, because Enum.Parse accepts "0" to "3"
        /// as well as the names.
        /// </summary>
        public enum SetToType
        {
            Path = 0,
            HomePage = 1,
            Variable = 2,
            Unknown = 3
        }

        /// <summary>
        /// "Path" and "HomePage" match in the switch. Other input such as "Variable" or "2" goes
        /// through Enum.Parse, which is case-sensitive here, so "variable", an empty string or null
        /// throw and come back as Unknown.
        /// </summary>
        public static SetToType ParseSetToType(string valueAsString)
        {
            // first try switch, won't work with int values but works with string
            switch (valueAsString)
            {
                case "Path":
                    return SetToType.Path;
                case "HomePage":
                    return SetToType.HomePage;
            }

            // now try parsing the enum type
            SetToType rc;
            try
            {
                rc = (SetToType)Enum.Parse(typeof( SetToType), valueAsString);
            }
            catch
            {
                rc = SetToType.Unknown;
            }

            return rc;
        }

        readonly VSCommunicatorLib.DisplayDocument _diplayDocument;

        /// <summary>
        /// Both flags start true, so OK stays enabled until a chooser reports an invalid selection.
        /// </summary>
        bool _destinationContextIsValid = true;
        bool _sourceContextIsValid = true;

        public SetContextHomePageDialog(VSCommunicatorLib.DisplayDocument dispDoc, string destinationContext, SetToType setType, string sourcePath, string sourceContext, string variableName)
        {
            InitializeComponent();

            _diplayDocument = dispDoc;
            // The display document is assigned before the choosers receive this dialog as their
            // provider, because ContentContextCollection dereferences it.
            _destinationContentContextChooserUserControl.PopulateContentContext(true, this);
            _destinationContentContextChooserUserControl.SelectedContentContextName = destinationContext;

            // Unknown falls back to the path option, so a string that ParseSetToType could not
            // match still opens with the path input selected.
            if (setType == SetToType.Path || setType == SetToType.Unknown)
            {
                _setToPathRadioButton.Checked = true;
            }
            else if (setType == SetToType.HomePage)
            {
                _setToCustomContextRadioButton.Checked = true;
            }
            else if (setType == SetToType.Variable)
            {
                _setToVariableRadio.Checked = true;
            }


            _pathTextBox.Text = sourcePath;
            _sourceContentContextChooserUserControl.PopulateContentContext(true, this);
            _sourceContentContextChooserUserControl.SelectedContentContextName = sourceContext;

            _variableNameTextBox.Text = variableName;

            // This call is needed because checking the custom-context radio when nothing was
            // checked raises neither handler below, so the inputs would otherwise keep their
            // designer enabled state.
            EnableAndDisable();
        }

        #region IContentContextCollectionProvider Member

        public VSCommunicatorLib.IContentContextCollection ContentContextCollection
        {
            get
            {
                return _diplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
            }
        }
        #endregion

        #region Properties

        public string DestinationContextName
        {
            get
            {
                return _destinationContentContextChooserUserControl.SelectedContentContextName;
            }
        }

        public bool UsePathForSource
        {
            get
            {
                return _setToPathRadioButton.Checked;
            }
        }

        public bool UseContextForSource
        {
            get
            {
                return _setToCustomContextRadioButton.Checked;
            }
        }

        public string SourcePath
        {
            get
            {
                return _pathTextBox.Text;
            }
        }

        public string VariableName
        {
            get
            {
                return _variableNameTextBox.Text;
            }
        }

        public string SourceContextName
        {
            get
            {
                return _sourceContentContextChooserUserControl.SelectedContentContextName;
            }
        }

        /// <summary>
        /// Returns Unknown only when no radio button is checked.
        /// </summary>
        public SetToType SetHomeToType
        {
            get
            {
                if (_setToPathRadioButton.Checked) return SetToType.Path;
                if (_setToCustomContextRadioButton.Checked) return SetToType.HomePage;
                if (_setToVariableRadio.Checked) return SetToType.Variable;
                return SetToType.Unknown;
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Together, the path and variable handlers catch every switch among the three grouped
        /// buttons. Any change checks or unchecks at least one of those two, so the custom-context
        /// radio needs no handler of its own.
        /// </summary>
        private void _setToPathRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        /// <summary>
        /// The designer sets this button's DialogResult to None, so the dialog closes only when
        /// this handler assigns OK.
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {

            if (_setToCustomContextRadioButton.Checked)
            {
                // A source equal to the destination, ignoring case (for example "Main" and
                // "main"), is rejected with a message and the dialog stays open.
                if (_sourceContentContextChooserUserControl.SelectedContentContextName.Equals(_destinationContentContextChooserUserControl.SelectedContentContextName,StringComparison.InvariantCultureIgnoreCase))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Resources.IdenticalContextsErrorMessage), string.Format(Resources.IdenticalContextsErrorTitle), System.Windows.Forms.MessageBoxButtons.OK);
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;

            return;
        }

        /// <summary>
        /// OK is enabled only while both choosers last reported valid. One invalid report disables
        /// it until that same chooser reports valid again.
        /// </summary>
        void SetOkButtonState()
        {
            if (_destinationContextIsValid && _sourceContextIsValid)
            {
                _okButton.Enabled = true;
            }
            else
            {
                _okButton.Enabled = false;
            }
        }

        private void _destinationContentContextChooserUserControl_ContentContextChangedValidityEvent(bool isValid)
        {
            _destinationContextIsValid = isValid;
            SetOkButtonState();
        }

        private void _sourceContentContextChooserUserControl_ContentContextChangedValidityEvent(bool isValid)
        {
            _sourceContextIsValid = isValid;
            SetOkButtonState();
        }
        #endregion

        /// <summary>
        /// Each input is enabled exactly when its radio button is checked, so at most one source
        /// input is editable at a time.
        /// </summary>
        private void EnableAndDisable()
        {
            _sourceContentContextChooserUserControl.Enabled = _setToCustomContextRadioButton.Checked;
            _pathTextBox.Enabled = _setToPathRadioButton.Checked;
            _variableNameTextBox.Enabled = _setToVariableRadio.Checked;
        }

        private void _setToVariableRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }
    }
}
