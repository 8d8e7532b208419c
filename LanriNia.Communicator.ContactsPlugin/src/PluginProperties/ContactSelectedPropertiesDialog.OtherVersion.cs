/*
 * Lets the user edit two selected-contact settings, the background color and whether the selected
 * contact is shown, and previews color changes as they are made. Construction builds the controls,
 * processes the plugin's properties, applies the skin and then fills the controls through
 * InitializeControlsFromProperties. FormPropertyValues reads the controls back into a property
 * list, and the change handlers pass that list to ApplyColorSettings for the preview.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LanriNia.Communicator.PluginUtilities.Performance;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin.PluginProperties
{
    /// <summary>
    /// Dialog to configure the contacts.
    /// </summary>
    public partial class ContactSelectedPropertiesDialog : PluginPropertiesForm
    {
        #region Initialization

        public ContactSelectedPropertiesDialog(
            IDisplayDocument displayDocument,
            ContactsPlugin plugin,
            ref List<PluginPropertyValue> propertiesPage,
            ref List<PluginPropertyValue> propertiesDisplay,
            ref List<PluginPropertyValue> propertiesAllPages) :
            base(displayDocument, propertiesPage, propertiesAllPages)
        {
            // InitializeComponent must run first, since every later step touches the controls it
            // creates.
            InitializeComponent();
            ProcessPluginProperties(plugin.PluginProperties);
            InitializeControlsFromSkin();
            // The list given here is built from the controls' current state by FormPropertyValues.
            InitializeControlsFromProperties(FormPropertyValues());
        }

        #endregion
        #region Controls modified

        /// <summary>
        /// Called when the "Show current contact" checkbox is changed: Color setup is applied to the preview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbShowCurrentContact_CheckedChanged(object sender, EventArgs e)
        {
            // The color group is usable only while the checkbox is ticked; the preview is
            // refreshed either way with the current control values.
            groupBoxColor.Enabled = cbShowCurrentContact.Checked;
            ApplyColorSettings(FormPropertyValues());
        }

        /// <summary>
        /// Called when the colorChooserBgContactSelected is modified.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorChooserBgContactSelected_ColorChanged(object sender, EventArgs e)
        {
            // The chooser is redrawn first so it shows the new color, and the preview then uses
            // the values read back from the controls.
            colorChooserBgContactSelected.Refresh();
            ApplyColorSettings(FormPropertyValues());
        }

        #endregion
        #region Accessor methods

        /// <summary>
        /// get/set setting value of "Show current contact" checkbox.
        /// </summary>
        private bool CurrentContactIsChecked
        {
            get { return cbShowCurrentContact.Checked; }
            set { cbShowCurrentContact.Checked = value; }
        }

        /// <summary>
        /// get/set color of the ColorChooser named colorChooserBgContactSelected color on the form.
        /// </summary>
        private string ColorChooserBgColorContactSelectedValue
        {
            get { return colorChooserBgContactSelected.CustomTextColor; }
            set { colorChooserBgContactSelected.CustomTextColor = value; }
        }
        #endregion
        #region Required by base class

        internal override PluginPropertyValue Find(List<PluginPropertyValue> properties, string propertyID)
        {
            // Returns the first value whose ProperyID equals propertyID exactly, or the type's
            // default when none matches, as List.Find does.
            PluginPropertyValue value = properties.Find(
                delegate(PluginPropertyValue v) 
                {
                    return v.ProperyID == propertyID;
                });
            return value;
        }

        internal override List<PluginPropertyValue> FormPropertyValues()
        {
            List<PluginPropertyValue> properties = new List<PluginPropertyValue>();
            // The color value is listed first and the checkbox second, stored as bool.ToString(),
            // which gives "True" or "False".
            AddControlValue(properties, new ContactSelectedBGColor(), ColorChooserBgColorContactSelectedValue);
            AddControlValue(properties, new ShowSelectedContact(), CurrentContactIsChecked.ToString());
            return properties;
        }

        internal override void InitializeControlsFromProperties(List<PluginPropertyValue> propertyValues)
        {
            // Fresh property instances supply the ID and type for each lookup, and each delegate
            // writes the matched value into its control.
            InitializeControl(propertyValues, new ContactSelectedBGColor(), delegate(PluginPropertyValue value)
                {
                    ColorChooserBgColorContactSelectedValue = value.Value;
                });
            InitializeControl(propertyValues, new ShowSelectedContact(), delegate(PluginPropertyValue value)
                {
                    CurrentContactIsChecked = value.Bool();
                });
        }
        #endregion
    }
}
