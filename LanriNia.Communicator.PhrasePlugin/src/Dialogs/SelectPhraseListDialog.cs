/*
 * A dialog that offers two choices: the as-listed option, or a phrase list picked by name from a
 * drop-down of the active user's list names. The constructor builds the controls, stores the
 * plugin and then fills the combo box, which needs both. The OK handler keeps the dialog open when
 * naming is chosen but no name is present. The by-name radio button decides whether the combo box
 * is enabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PhrasePlugin.Dialogs
{
    public class SelectPhraseListDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        IPlugin _plugin = null;
        /// <summary>
        /// InitializeComponent must run first because it creates the combo box. Plugin must be set
        /// before AddPhraseListsToComboBox reads its display document.
        /// </summary>
        public SelectPhraseListDialog(IPlugin plugin)
        {
            InitializeComponent();
            Plugin = plugin;
            AddPhraseListsToComboBox();
        }

        private System.ComponentModel.IContainer components = null;

        private IPlugin Plugin
        {
            get { return _plugin; }
            set { _plugin = value; }
        }


        /// <summary>
        /// Setting false checks the by-name button; since both buttons share the form, that
        /// unchecks the as-listed one.
        /// </summary>
        public bool LoadListedPhrase
        {
            get
            {
                return radioAsListed.Checked;
            }
            set
            {
                if (value)
                {
                    radioAsListed.Checked = true;
                }
                else
                {
                    radioByName.Checked = true;
                }
            }
        }

        public string PhraseListName
        {
            get
            {
                // Falls back to the combo box text when nothing is selected, as after filling from
                // an empty collection.
                return comboPhraseLists.SelectedItem != null ? comboPhraseLists.SelectedItem.ToString() : comboPhraseLists.Text;
                
            }
            set
            {
                // FindStringExact ignores case, so "home" selects an item named "Home". Only a
                // name with no match goes to Text.
                int index = comboPhraseLists.FindStringExact(value);
                if (index != -1)
                {
                    comboPhraseLists.SelectedIndex = index;
                }
                else
                {
                    comboPhraseLists.Text = value;
                }
            }
        }

        private void AddPhraseListsToComboBox()
        {
            PhraseListCollection phraseLists = Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;

            // Names are added in collection order, so combo indices line up with collection
            // indices. The first item is preselected only when at least one list exists.
            for (int i = 0; i < phraseLists.Count; ++i)
            {
                comboPhraseLists.Items.Add(((IPhraseList)phraseLists.GetAt(i)).Name);
            }

            if (comboPhraseLists.Items.Count > 0)
            {
                comboPhraseLists.SelectedIndex = 0;
            }
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // Only the by-name choice needs a name. Setting DialogResult to None after the message
            // keeps the form from closing.
            if (radioByName.Checked && string.IsNullOrEmpty(comboPhraseLists.Text))
            {
                MessageBox.Show(PhraseRes.PLS_SELECT_PHRASE_LIST);
                DialogResult = DialogResult.None;
            }
        }

        private void radioByName_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on both check and uncheck, so the combo box is disabled whenever the
            // as-listed option is chosen.
            comboPhraseLists.Enabled = radioByName.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPhraseListDialog));
            this.comboPhraseLists = new System.Windows.Forms.ComboBox();
            this.radioByName = new System.Windows.Forms.RadioButton();
            this.radioAsListed = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // comboPhraseLists
            // 
            this.comboPhraseLists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboPhraseLists, "comboPhraseLists");
            this.comboPhraseLists.FormattingEnabled = true;
            this.comboPhraseLists.Name = "comboPhraseLists";
            // 
            // radioByName
            // 
            resources.ApplyResources(this.radioByName, "radioByName");
            this.radioByName.Name = "radioByName";
            this.radioByName.TabStop = true;
            this.radioByName.UseVisualStyleBackColor = true;
            this.radioByName.CheckedChanged += new System.EventHandler(this.radioByName_CheckedChanged);
            // 
            // radioAsListed
            // 
            resources.ApplyResources(this.radioAsListed, "radioAsListed");
            this.radioAsListed.Name = "radioAsListed";
            this.radioAsListed.TabStop = true;
            this.radioAsListed.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SelectPhraseListDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comboPhraseLists);
            this.Controls.Add(this.radioByName);
            this.Controls.Add(this.radioAsListed);
            this.Controls.Add(this.label1);
            this.Name = "SelectPhraseListDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.radioAsListed, 0);
            this.Controls.SetChildIndex(this.radioByName, 0);
            this.Controls.SetChildIndex(this.comboPhraseLists, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboPhraseLists;
        private System.Windows.Forms.RadioButton radioByName;
        private System.Windows.Forms.RadioButton radioAsListed;
        private System.Windows.Forms.Label label1;
    }
}
