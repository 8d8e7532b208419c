/*
 * Loads a plugin's stored property values into a two-tab properties dialog and reads them back
 * out. The constructor builds the controls, then loads either the page-level list or the
 * display-level list. SetPluginProperties first adds defaults for any plugin property missing from
 * that list. It then maps each handled id onto radio buttons, a text box, or a checkbox paired
 * with a color button, where a negative color means the color is off. GetPluginProperties reverses
 * this mapping into a new list, while the event handlers keep control enabling and the empty-name
 * error in step with the checked states.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.PictureViewer.Forms
{
    public partial class PictureViewerProperties : PluginPropertiesDialog
    {
        /// <summary>
        /// The page list wins when HasPagePropertiesFromSelectedPlugin reports values in it for
        /// this plugin; otherwise the display list is loaded.
        /// </summary>
        public PictureViewerProperties(VSCommunicatorLib.DisplayDocument DispDoc, IPlugin plugin,
            ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            // Must run before loading, because SetPluginProperties writes into the controls
            // created here.
            InitializeComponent();

            if (HasPagePropertiesFromSelectedPlugin(page))
                SetPluginProperties(page);
            else
                SetPluginProperties(display);
        }

        /// <summary>
        /// Changes the passed list in place: for each plugin property whose ID is absent, an entry
        /// holding its DefaultValue is appended, so a list missing two of the plugin's ids grows by
        /// two entries.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            bool exist;
            // add default properties, which are not in the collection of propertyList.
            foreach (IPluginProperty pluginProperty in _plugin.PluginProperties)
            {
                exist = false;
                // Linear scan that stops at the first matching id, so duplicate entries in the
                // list do not add extra defaults.
                foreach (PluginPropertyValue propertyValue in propertyList)
                {
                    if (propertyValue.Id.Equals(pluginProperty.ID))
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                    propertyList.Add(new PluginPropertyValue(pluginProperty.ID, pluginProperty.DefaultValue));
            }
            // Each handled id has one branch ending in continue, and unknown ids are ignored. If
            // an id appears twice, the later entry overwrites the controls and wins.
            foreach (PluginPropertyValue propertyValue in propertyList)
            {
                if (propertyValue.Id.Equals("{80CD2EAE-67E7-4b71-A013-F19BD643D393}"))
                {
                    // Boolean.Parse throws FormatException on anything but true or false in any
                    // letter case. This matches the bool.ToString output written by
                    // GetPluginProperties, so saved values round-trip.
                    if (Boolean.Parse(propertyValue.Value))
                        _globalRadioButton.Checked = true;
                    else
                        _localRadioButton.Checked = true;
                    continue;
                }
                if (propertyValue.Id.Equals("{5B37ABFB-B446-4c21-9770-E9539D7C336E}"))
                {
                    _localNameTextBox.Text = propertyValue.Value;
                    continue;
                }
                if (propertyValue.Id.Equals("{60FD097A-F333-4cef-949E-9B8FDEEA4D5F}"))
                {
                    // A negative value means the color is off. For example, "-1" unchecks the box
                    // and shows the default color, while "255" checks it and puts 255 into the
                    // button. A non-numeric value makes int.Parse throw.
                    int lColor = int.Parse(propertyValue.Value);
                    if (lColor >= 0)
                    {
                        _backgroundColorCheckBox.Checked = true;
                        _backgroundGetColorButton.ChoosedColorInt = lColor;
                    }
                    else
                    {
                        _backgroundColorCheckBox.Checked = false;
                        // Even when the color is off, the button receives the registered default's
                        // value, so it still holds a color if the box is checked later.
                        IPluginProperty defaultColor = GetPluginProperty("{60FD097A-F333-4cef-949E-9B8FDEEA4D5F}");
                        _backgroundGetColorButton.ChoosedColorInt = int.Parse(defaultColor.DefaultValue);
                    }
                    continue;
                }
                // Same negative-means-off scheme as the background color.
                if (propertyValue.Id.Equals("{A7190271-C366-467d-A7F6-8ADC276A447E}"))
                {
                    int tColor = int.Parse(propertyValue.Value);
                    if (tColor >= 0)
                    {
                        _textColorCheckBox.Checked = true;
                        _textGetColorButton.ChoosedColorInt = tColor;
                    }
                    else
                    {
                        IPluginProperty defaultColor = GetPluginProperty("{A7190271-C366-467d-A7F6-8ADC276A447E}");
                        _textColorCheckBox.Checked = false;
                        _textGetColorButton.ChoosedColorInt = int.Parse(defaultColor.DefaultValue);
                    }
                    continue;
                }
                // Same negative-means-off scheme, applied to the frame color.
                if (propertyValue.Id.Equals("{B647CCFD-A88E-4c0e-8841-3243B04FBDF6}"))
                {
                    int fColor = int.Parse(propertyValue.Value);
                    if (fColor >= 0)
                    {
                        _frameCheckBox.Checked = true;
                        _frameGetColorButton.ChoosedColorInt = fColor;
                    }
                    else
                    {
                        IPluginProperty defaultColor = GetPluginProperty("{B647CCFD-A88E-4c0e-8841-3243B04FBDF6}");
                        _frameCheckBox.Checked = false;
                        _frameGetColorButton.ChoosedColorInt = int.Parse(defaultColor.DefaultValue);
                    }
                    continue;
                }
                if (propertyValue.Id.Equals("{4BAD2BAE-7FA9-473b-9EB2-7F20E0655EC7}"))
                {
                    // True selects files only, and false selects groups also.
                    if (Boolean.Parse(propertyValue.Value))
                        _filesOnlyRadioButton.Checked = true;
                    else
                        _groupsAlsoRadioButton.Checked = true;
                    continue;
                }
            }
            // Setting Checked to a value it already has raises no event, so these calls make sure
            // enabling and the error icon match the loaded state.
            EnableAndDisable();
            CheckAndSetError();
        }

        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            // Always returns six entries in a fixed order, one for each id handled on loading.
            List<PluginPropertyValue> propertyValues = new List<PluginPropertyValue>();
            PluginPropertyValue property;

            property = new PluginPropertyValue("{80CD2EAE-67E7-4b71-A013-F19BD643D393}",
                _globalRadioButton.Checked.ToString());
            propertyValues.Add(property);
            // The typed name is saved only when local is selected; otherwise an empty string is
            // stored, so a name left behind after switching to global is dropped.
            if (_localRadioButton.Checked)
                property = new PluginPropertyValue("{5B37ABFB-B446-4c21-9770-E9539D7C336E}",
                    _localNameTextBox.Text);
            else
                property = new PluginPropertyValue("{5B37ABFB-B446-4c21-9770-E9539D7C336E}",
                    String.Empty);
            propertyValues.Add(property);
            // An unchecked color is saved as "-1", the negative marker that SetPluginProperties
            // turns back into an unchecked box.
            if (_backgroundColorCheckBox.Checked)
                property = new PluginPropertyValue("{60FD097A-F333-4cef-949E-9B8FDEEA4D5F}",
                    _backgroundGetColorButton.ChoosedColorInt.ToString());
            else
                property = new PluginPropertyValue("{60FD097A-F333-4cef-949E-9B8FDEEA4D5F}",
                    "-1");
            propertyValues.Add(property);
            if (_textColorCheckBox.Checked)
                property = new PluginPropertyValue("{A7190271-C366-467d-A7F6-8ADC276A447E}",
                    _textGetColorButton.ChoosedColorInt.ToString());
            else
                property = new PluginPropertyValue("{A7190271-C366-467d-A7F6-8ADC276A447E}",
                    "-1");
            propertyValues.Add(property);
            if (_frameCheckBox.Checked)
                property = new PluginPropertyValue("{B647CCFD-A88E-4c0e-8841-3243B04FBDF6}",
                    _frameGetColorButton.ChoosedColorInt.ToString());
            else
                property = new PluginPropertyValue("{B647CCFD-A88E-4c0e-8841-3243B04FBDF6}",
                    "-1");
            propertyValues.Add(property);
            property = new PluginPropertyValue("{4BAD2BAE-7FA9-473b-9EB2-7F20E0655EC7}",
                    _filesOnlyRadioButton.Checked.ToString());
            propertyValues.Add(property);
            return propertyValues;
        }

        /// <summary>
        /// Each dependent control is enabled exactly when its governing radio button or checkbox is
        /// checked.
        /// </summary>
        private void EnableAndDisable()
        {
            _localNameTextBox.Enabled = _localRadioButton.Checked;
            _backgroundGetColorButton.Enabled = _backgroundColorCheckBox.Checked;
            _frameGetColorButton.Enabled = _frameCheckBox.Checked;
            _textGetColorButton.Enabled = _textColorCheckBox.Checked;
        }

        /// <summary>
        /// Switching between the two radio buttons raises both handlers, one for the button being
        /// unchecked and one for the button being checked. Both recheck the error, since the name
        /// is only required for local.
        /// </summary>
        private void _globalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
            CheckAndSetError();
        }

        private void _localRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
            CheckAndSetError();
        }

        /// <summary>
        /// The color checkboxes do not affect validation, so only enabling is refreshed.
        /// </summary>
        private void _backgroundColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _textColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _frameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        /// <summary>
        /// The designer sets this button's DialogResult to None, so clicking it does not close the
        /// form by itself. The dialog closes with OK only after this check passes; otherwise it
        /// stays open with the error icon shown.
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {
            // Only an exactly empty string fails this check; a name made of spaces passes.
            if (_localRadioButton.Checked && _localNameTextBox.Text == "")
            {
                _errorProvider.SetError(_localNameTextBox, Properties.Resources.ErrorWhenEmpyField);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _localNameTextBox_TextChanged(object sender, EventArgs e)
        {
            CheckAndSetError();
        }

        /// <summary>
        /// Shared by loading and the change handlers, so the icon appears while the name is still
        /// being edited and not only on OK. Passing an empty message to SetError clears the icon.
        /// </summary>
        private void CheckAndSetError()
        {
            if (_localRadioButton.Checked && _localNameTextBox.Text == "")
            {
                _errorProvider.SetError(_localNameTextBox, Properties.Resources.ErrorWhenEmpyField);
                return;
            }
            _errorProvider.SetError(_localNameTextBox, "");
        }

    }
}
