/*
 * A combo box of object names that can preselect an earlier choice. After construction, call Init:
 * it replaces all items with the given names and then selects the previously chosen name. If that
 * name is absent it falls back to the first item, warning the user unless told not to.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.Properties;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    public partial class ObjectsCombo : ComboBox
    {
        /// <summary>
        /// Returns the selected objects name. 
        /// </summary>
        public string ObjectName
        {
            get
            {
                return Text;
            }
        }

        public ObjectsCombo()
        {
            InitializeComponent();
        }

        public void Init(bool supressErrorMessage, List<string> objectNamesList, string previousSelectedObjectName)
        {
            InsertItems(objectNamesList);
            SetDefaultSelectedItem(previousSelectedObjectName, supressErrorMessage);
        }

        private void InsertItems(IEnumerable<string> objectNamesList)
        {
            Items.Clear();

            foreach (var displayObjectName in objectNamesList)
            {
                Items.Add(displayObjectName);
            }
        }

        private void SetDefaultSelectedItem(string previousSelectedObjectName, bool supressErrorMessage)
        {
            // Only string.Empty means there was no earlier choice; a null name is not treated as
            // empty and takes the lookup branch.
            if (previousSelectedObjectName != string.Empty)
            {
                // FindStringExact matches the whole item text without regard to case and returns
                // -1 when no item matches.
                int index = FindStringExact(previousSelectedObjectName);
                if (index >= 0)
                {
                    SelectedIndex = index;
                }
                else
                {
                    // With no items nothing is selected, yet the warning below still appears
                    // unless it is suppressed.
                    if (Items.Count > 0)
                    {
                        SelectedIndex = 0;
                    }
                    if (supressErrorMessage == false)
                    {
                        // The %1% placeholder in the resource text is replaced by the name that
                        // was not found.
                        MessageBox.Show(Resources.ObjectDoesNotExistWarning.Replace("%1%", previousSelectedObjectName), Resources.ApplyToAllWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                if (Items.Count > 0)
                {
                    SelectedIndex = 0;
                }
            }
        }
    }
}
