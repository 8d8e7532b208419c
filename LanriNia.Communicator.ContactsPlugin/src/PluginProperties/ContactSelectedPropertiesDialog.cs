/*
 * Edits two display settings for the contacts plugin in a properties dialog: whether the selected
 * contact is shown, and a background color stored as an integer. The constructor loads values from
 * the page's property list when the selected plugin has properties there, and otherwise from the
 * display-level list. SetPluginProperties first adds a default entry for each plugin property
 * missing from the list, then pushes the two known values into the checkbox and color button.
 * GetPluginProperties turns the controls back into string values for the base dialog.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.ContactsPlugin.PluginProperties
{
    public partial class ContactSelectedPropertiesDialog : PluginPropertiesDialog
    {
        /// <summary>
        /// Stored values are matched to these IDs by exact string comparison, both when applying
        /// values and when writing them back.
        /// </summary>
        private const string ContactSelectedPropertyId = "{6246C7BC-036E-4732-ABD1-CA2977BE9FBE}";
        private const string ContactsPluginBGDrawColorPropertyId = "{6EE09A0B-3707-44D9-8592-B8FE1C50D584}";

        public ContactSelectedPropertiesDialog(DisplayDocument DispDoc,
           IPlugin plugin,
           ref List<PluginPropertyValue> page,
            ref List<PluginPropertyValue> display,
            ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            this.InitializeComponent();

            // Page-level values take precedence; the display-level list is used only when the page
            // holds nothing for this plugin.
            if (HasPagePropertiesFromSelectedPlugin(page))
            {
                SetPluginProperties(page);
            }
            else
            {
                SetPluginProperties(display);
            }
        }

        /// <summary>
        /// Method to return the plugin properties that this dialog is going to set 
        /// </summary>
        /// <returns>Plugin properties</returns>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> pluginProperties = new List<PluginPropertyValue>();

            // Boolean.ToString gives "True" or "False", which Boolean.Parse in SetPluginProperties
            // reads back.
            pluginProperties.Add(new PluginPropertyValue(ContactSelectedPropertyId, this._showContactSelectedCheckBox.Checked.ToString()));
            // Written as a plain integer string so that Int32.Parse in SetPluginProperties can
            // read it back.
            pluginProperties.Add(new PluginPropertyValue(ContactsPluginBGDrawColorPropertyId, this._backgroundGetColorButton.ChoosedColorInt.ToString()));
            return pluginProperties;
        }

        /// <summary>
        /// Processes the properties, setting their values
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            bool found;
            // Look at all the PluginProperties and, if necessary, create an 
            // instance of PluginPropertyValue class to insert into propertyList
            foreach (IPluginProperty p in this._plugin.PluginProperties)
            {
                found = false;
                foreach (PluginPropertyValue pv in propertyList)
                {
                    if (pv.Id.Equals(p.ID))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // The default is appended to the caller's list itself, so the list passed in
                    // grows, and the value is then applied by the loop below like any stored one.
                    propertyList.Add(new PluginPropertyValue(p.ID, p.DefaultValue));
                }
            }

            int color;
            foreach (PluginPropertyValue pv in propertyList)
            {
                if (pv.Id.Equals(ContactsPluginBGDrawColorPropertyId))
                {
                    // Int32.Parse throws a FormatException if the stored text is not an integer.
                    color = Int32.Parse(pv.Value);
                    // A negative value such as "-1" keeps whatever color the button already shows
                    // (Black, 0, from the designer on first load).
                    if (color >= 0)
                        this._backgroundGetColorButton.ChoosedColorInt = color;
                }
                else if (pv.Id.Equals(ContactSelectedPropertyId))
                {
                    // Boolean.Parse accepts "True" or "False" in any letter case and throws on
                    // other text; entries with other IDs are ignored.
                    this._showContactSelectedCheckBox.Checked = Boolean.Parse(pv.Value);
                }
            }
        }
    }
}
