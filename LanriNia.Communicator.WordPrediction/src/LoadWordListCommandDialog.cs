/*
 * Provides the dialog that edits a LoadWordListCommand's settings, with two radio buttons for the
 * load scheme and a drop-down of dictionaries. The constructor builds the controls and stores the
 * plugin before filling the drop-down from the plugin's word prediction object, so that order is
 * required. The caller then sets LoadScheme and DictionaryName, shows the dialog and reads both
 * properties back on OK. The OK handler keeps the dialog open when by-name is chosen with no name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.WordPrediction.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WordPrediction
{
    public class LoadWordListCommandDialog : CommandDialog
    {
        private WordPredictionPlugin _wordPredictionPlugin;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioAsListed;
        private System.Windows.Forms.RadioButton radioByName;
        private System.Windows.Forms.ComboBox comboDictionaries;

        public LoadWordListCommandDialog(WordPredictionPlugin plugin)
        {
            InitializeComponent();

            this.Plugin = plugin;

            AddDictionariesToComboBox();
        }

        /// <summary>
        /// Any state other than as-listed being checked reads as LoadByName, including neither
        /// button checked. Setting any value but LoadAsListed checks by-name, and the drop-down is
        /// enabled only in that case.
        /// </summary>
        public LoadWordListCommand.DictionaryLoadScheme LoadScheme
        {
            get
            {
                if (this.radioAsListed.Checked)
                {
                    return LoadWordListCommand.DictionaryLoadScheme.LoadAsListed;
                }
                else
                {
                    return LoadWordListCommand.DictionaryLoadScheme.LoadByName;
                }
            }
            set
            {
                switch (value)
                {
                    case LoadWordListCommand.DictionaryLoadScheme.LoadAsListed:
                        this.radioAsListed.Checked = true;
                        break;
                    default:
                        this.radioByName.Checked = true;
                        break;
                }

                this.comboDictionaries.Enabled = this.radioByName.Checked;
            }
        }

        /// <summary>
        /// Returns the selected item's text, or the drop-down's own text when nothing is selected.
        /// Setting selects an exact match when one exists and otherwise assigns the text directly.
        /// </summary>
        public string DictionaryName
        {
            get
            {
                if (this.comboDictionaries.SelectedItem != null)
                {
                    return this.comboDictionaries.SelectedItem.ToString();
                }
                else
                {
                    return this.comboDictionaries.Text;
                }
            }
            set
            {
                int index = this.comboDictionaries.FindStringExact(value);

                if (index != -1)
                {
                    this.comboDictionaries.SelectedIndex = index;
                }
                else
                {
                    this.comboDictionaries.Text = value;
                }
            }
        }

        private WordPredictionPlugin Plugin
        {
            get
            {
                return _wordPredictionPlugin;
            }
            set
            {
                _wordPredictionPlugin = value;
            }
        }

        /// <summary>
        /// Adds each dictionary name in the word prediction object's order, with the index cast to
        /// short, and preselects the first. With no dictionaries, as-listed is forced and both the
        /// by-name option and the drop-down are disabled.
        /// </summary>
        private void AddDictionariesToComboBox()
        {
            VSCommunicatorLib.WordPrediction wordPredictionObject = this.Plugin.Handler.GetWordPrediction();

            for (int i = 0; i < wordPredictionObject.WordListCount; i++)
            {
                this.comboDictionaries.Items.Add(wordPredictionObject.GetWordListName((short)i));
            }

            if (this.comboDictionaries.Items.Count > 0)
            {
                this.comboDictionaries.SelectedIndex = 0;
            }
            else
            {
                this.radioAsListed.Checked = true;
                this.comboDictionaries.Enabled = false;
                this.radioByName.Checked = false;
                this.radioByName.Enabled = false;
            }
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // Resetting DialogResult to None keeps the form from closing with OK, so the user can
            // still pick a dictionary.
            if (this.radioByName.Checked && string.IsNullOrEmpty(comboDictionaries.Text))
            {
                MessageBox.Show(WPRes.PLS_SELECT_DICTIONARY);

                this.DialogResult = DialogResult.None;
            }
        }

        private void radioByName_CheckedChanged(object sender, EventArgs e)
        {
            // The drop-down stays usable only while by-name is selected.
            this.comboDictionaries.Enabled = this.radioByName.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and positions come from the form's resources. The handlers for the OK button and
        /// the by-name radio button are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadWordListCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.radioAsListed = new System.Windows.Forms.RadioButton();
            this.radioByName = new System.Windows.Forms.RadioButton();
            this.comboDictionaries = new System.Windows.Forms.ComboBox();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioAsListed
            // 
            resources.ApplyResources(this.radioAsListed, "radioAsListed");
            this.radioAsListed.Name = "radioAsListed";
            this.radioAsListed.TabStop = true;
            this.radioAsListed.UseVisualStyleBackColor = true;
            // 
            // radioByName
            // 
            resources.ApplyResources(this.radioByName, "radioByName");
            this.radioByName.Name = "radioByName";
            this.radioByName.TabStop = true;
            this.radioByName.UseVisualStyleBackColor = true;
            this.radioByName.CheckedChanged += new System.EventHandler(this.radioByName_CheckedChanged);
            // 
            // comboDictionaries
            // 
            this.comboDictionaries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDictionaries.FormattingEnabled = true;
            resources.ApplyResources(this.comboDictionaries, "comboDictionaries");
            this.comboDictionaries.Name = "comboDictionaries";
            // 
            // LoadWordListCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboDictionaries);
            this.Controls.Add(this.radioByName);
            this.Controls.Add(this.radioAsListed);
            this.Controls.Add(this.label1);
            this.Name = "LoadWordListCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.radioAsListed, 0);
            this.Controls.SetChildIndex(this.radioByName, 0);
            this.Controls.SetChildIndex(this.comboDictionaries, 0);
            this.ResumeLayout(false);
        }
    }
}
