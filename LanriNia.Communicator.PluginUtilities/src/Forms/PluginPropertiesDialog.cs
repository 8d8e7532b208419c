/*
 * Base dialog for editing one plugin's properties either for the whole display or for individual
 * pages. It keeps the caller's page, display and all-pages property lists and edits those same
 * list objects when OK is clicked. It removes entries whose IDs belong to the plugin and adds back
 * whatever GetPluginProperties returns: to the display list in apply-to-all mode, or to the page
 * and all-pages lists otherwise. The starting mode depends on whether the all-pages list already
 * holds any of this plugin's properties. Switching from per-page mode to apply-to-all asks for
 * confirmation.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Forms
{
    public class PluginPropertiesDialog : Utilities.Forms.OKCancleDialog
    {
        protected DisplayDocument _dispDoc;
        //Pass reference to the caller's page and display lists, this is the list that will be updated
        protected List<PluginPropertyValue> _page;
        protected List<PluginPropertyValue> _display;
        //This is the reference to all the pages and display list that where passed to this dialog, 
        //we need this to check for properties from the same plugin
        private List<PluginPropertyValue> _allPages;
        protected IPlugin _plugin;
        protected bool _defaultModePage;
        private System.ComponentModel.IContainer components;
        protected ColorDialog colorDialog1;
        protected Utilities.Forms.LabelWithDivider labelWithDivider1;
        protected RadioButton _applyToAllRB;
        protected RadioButton _applyIndividualRB;
        private bool _applyToAll = true;
        private bool _orginalApplyToAll = true;

        public PluginPropertiesDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the radio buttons exist before one is checked below; the lists are
        /// the caller's own objects, so edits made on OK show up in them.
        /// </summary>
        public PluginPropertiesDialog(DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : this()
        {
            _plugin = plugin;
            _page = page;
            _display = display;
            _dispDoc = DispDoc;
            _allPages = propertiesAllPages;

            // Any all-pages entry whose ID matches one of the plugin's IDs starts the dialog in
            // per-page mode; _orginalApplyToAll remembers that, so only a switch away from it
            // prompts.
            if (HasPagePropertiesFromSelectedPlugin(_allPages))
            {
                //If there are page properties set the form to edit only those properties
                _applyToAll = false;
                _orginalApplyToAll = false;
                // Checking this unchecks _applyToAllRB and fires its handler, which reads false
                // and shows no prompt.
                _applyIndividualRB.Checked = true;
            }
            else
            {
                _applyToAll = true;
                _orginalApplyToAll = true;
                // The button is already checked by InitializeComponent, so this fires no event.
                _applyToAllRB.Checked = true;
            }
        }

        protected virtual void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
        }

        /// <summary>
        /// Returns on the first list entry whose Id equals any of the plugin's property IDs; an
        /// empty list gives false.
        /// </summary>
        protected bool HasPagePropertiesFromSelectedPlugin(List<PluginPropertyValue> propertyList)
        {
            foreach (var propVal in propertyList)
            {
                foreach (IPluginProperty currentPluginProp in _plugin.PluginProperties)
                {
                    if (propVal.Id.Equals(currentPluginProp.ID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Linear lookup by exact ID; returns null when the plugin has no such property.
        /// </summary>
        protected IPluginProperty GetPluginProperty(string id)
        {
            foreach (IPluginProperty prop in _plugin.PluginProperties)
            {
                if (prop.ID.Equals(id))
                {
                    return prop;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches are collected first and removed afterwards, because removing from a List while
        /// enumerating it with foreach throws InvalidOperationException.
        /// </summary>
        protected void RemoveOldProperties(ref List<PluginPropertyValue> proplist)
        {
            var removeList = new List<PluginPropertyValue>();
            foreach (var propVal in proplist)
            {
                foreach (IPluginProperty currentPluginProp in _plugin.PluginProperties)
                {
                    if (propVal.Id.Equals(currentPluginProp.ID))
                    {
                        removeList.Add(propVal);
                    }
                }
            }
            //Remove all the properties that are to be updated
            foreach (PluginPropertyValue val in removeList)
            {
                proplist.Remove(val);
            }
        }

        protected virtual List<PluginPropertyValue> GetPluginProperties()
        {
            return null;
        }

        /// <summary>
        /// The default GetPluginProperties returns null, which adds nothing, so the base dialog on
        /// its own only removes.
        /// </summary>
        protected void AddNewProperties(ref List<PluginPropertyValue> proplist)
        {
            var addProperties = GetPluginProperties();
            if (addProperties != null)
            {
                foreach (PluginPropertyValue val in addProperties)
                {
                    proplist.Add(val);
                }
            }
        }

        /// <summary>
        /// In apply-to-all mode the plugin's entries are cleared from all three lists and the new
        /// values go only to the display list.
        /// </summary>
        private void _okButton_Click(object sender, System.EventArgs e)
        {
            if (_applyToAll)
            {
                //Remove all our properties from the display, this page and "All the pages" lists
                RemoveOldProperties(ref _display);
                RemoveOldProperties(ref _allPages);
                RemoveOldProperties(ref _page);

                AddNewProperties(ref _display);
            }
            else
            {
                //Remove all our properties from this page and "All the pages"
                RemoveOldProperties(ref _page);
                RemoveOldProperties(ref _allPages);

                //update the properties
                AddNewProperties(ref _page);
                // New values go into both lists, so HasPagePropertiesFromSelectedPlugin finds them
                // the next time the dialog opens on the same lists.
                AddNewProperties(ref _allPages);

                // When both lists end up empty, a placeholder entry of single spaces is added to
                // the page list so that it is not empty.
                if (_page.Count == 0 && _allPages.Count == 0)
                {
                    _page.Add(new PluginPropertyValue(" ", " "));
                }

            }
        }

        private void _applyToAllRB_CheckedChanged(object sender, System.EventArgs e)
        {
            _applyToAll = _applyToAllRB.Checked;

            // Prompts only when switching from per-page to apply-to-all; any answer but Yes,
            // including Cancel, re-checks the per-page button, which fires this handler again with
            // _applyToAll false.
            if (_applyToAll && !_orginalApplyToAll)
            {
                //Ask the user if they really want to do this, this will delete the page properties!
                if (MessageBox.Show(Resources.ApplyToAllWarning,
                        Resources.ApplyToAllWarningTitle, MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    _applyIndividualRB.Checked = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginPropertiesDialog));
            colorDialog1 = new ColorDialog();
            labelWithDivider1 = new Utilities.Forms.LabelWithDivider();
            _applyToAllRB = new RadioButton();
            _applyIndividualRB = new RadioButton();
            SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(_cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(_okButton, "_okButton");
            _okButton.Click += _okButton_Click;
            // 
            // labelWithDivider1
            // 
            labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            labelWithDivider1.Gap = 10;
            resources.ApplyResources(labelWithDivider1, "labelWithDivider1");
            labelWithDivider1.Name = "labelWithDivider1";
            // 
            // _applyToAllRB
            // 
            _applyToAllRB.Checked = true;
            resources.ApplyResources(_applyToAllRB, "_applyToAllRB");
            _applyToAllRB.Name = "_applyToAllRB";
            _applyToAllRB.TabStop = true;
            _applyToAllRB.UseVisualStyleBackColor = true;
            _applyToAllRB.CheckedChanged += _applyToAllRB_CheckedChanged;
            // 
            // _applyIndividualRB
            // 
            resources.ApplyResources(_applyIndividualRB, "_applyIndividualRB");
            _applyIndividualRB.Name = "_applyIndividualRB";
            _applyIndividualRB.TabStop = true;
            _applyIndividualRB.UseVisualStyleBackColor = true;
            // 
            // PluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(labelWithDivider1);
            Controls.Add(_applyToAllRB);
            Controls.Add(_applyIndividualRB);
            Name = "PluginPropertiesDialog";
            Controls.SetChildIndex(_applyIndividualRB, 0);
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_applyToAllRB, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(labelWithDivider1, 0);
            ResumeLayout(false);
        }
    }
}
