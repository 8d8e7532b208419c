/*
 * Lets the user choose one page for a plugin property and passes it in and out as a property list.
 * The constructor builds the controls, then loads the page list if the base check finds page
 * properties there, and otherwise loads the display list. A read-only text box holds the chosen
 * page. The select button fills it from the application's page picker, and the clear button
 * empties it. GetPluginProperties returns the box's text as one entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Fiver.PluginProperties
{
    public class FiverPluginPropertiesDialog : PluginUtilities.Forms.PluginPropertiesDialog
    {
        public FiverPluginPropertiesDialog(VSCommunicatorLib.DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            // This must run before any values load, so that the text box exists when
            // SetPluginProperties writes to it.
            InitializeComponent();

            // Page values take priority; the display list is read only when this check fails.
            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                _defaultModePage = true;
                SetPluginProperties(_page);
            }
            else
            {
                SetPluginProperties(_display);
            }
        }

        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {

            foreach (PluginPropertyValue prop in propertyList)
            {
                // Empty values are skipped, so a blank entry never erases text already shown; if
                // this id repeats, the last non-empty value wins.
                if (prop.Id.Equals("{D6572704-2E11-49df-9659-A12224C7D712}") && !prop.Value.Equals(""))
                {
                    _victoryPageTextBox.Text = prop.Value;
                }

                if (prop.Id.Equals("{47890D32-5625-4fb4-9773-62FF3E48F75D}}") && !prop.Value.Equals("") && _victoryPageTextBox.Text.Equals(""))
                {
                    _victoryPageTextBox.Text = prop.Value;
                }
            }

        }

        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> propList = new List<PluginPropertyValue>() ;

            // Exactly one entry is returned even when the box is empty, so a cleared selection
            // comes back as an empty value.
            propList.Add(new PluginPropertyValue("{D6572704-2E11-49df-9659-A12224C7D712}", _victoryPageTextBox.Text));
            
            return propList;
        }

        private void _seletcVictoryPageBtn_Click(object sender, EventArgs e)
        {
            // Without a display document there is no application to ask, so the click does
            // nothing.
            if (_dispDoc != null)
            {
                string result = _dispDoc.Application.Dialogs.SelectPage(false);
                // An empty result from the picker keeps the previous page.
                if (!result.Equals(""))
                {
                    _victoryPageTextBox.Text = result;
                }
            }
        }

        private void _clearVictoryPageBtn_Click(object sender, EventArgs e)
        {
            // The box is read-only, so this is how a user removes a selection.
            _victoryPageTextBox.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FiverPluginPropertiesDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._victoryPageTextBox = new System.Windows.Forms.TextBox();
            this._seletcVictoryPageBtn = new System.Windows.Forms.Button();
            this._clearVictoryPageBtn = new System.Windows.Forms.Button();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.SuspendLayout();
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            // 
            // _applyToAllRB
            // 
            resources.ApplyResources(this._applyToAllRB, "_applyToAllRB");
            // 
            // _applyIndividualRB
            // 
            resources.ApplyResources(this._applyIndividualRB, "_applyIndividualRB");
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _victoryPageTextBox
            // 
            resources.ApplyResources(this._victoryPageTextBox, "_victoryPageTextBox");
            this._victoryPageTextBox.Name = "_victoryPageTextBox";
            this._victoryPageTextBox.ReadOnly = true;
            // 
            // _seletcVictoryPageBtn
            // 
            resources.ApplyResources(this._seletcVictoryPageBtn, "_seletcVictoryPageBtn");
            this._seletcVictoryPageBtn.Name = "_seletcVictoryPageBtn";
            this._seletcVictoryPageBtn.UseVisualStyleBackColor = true;
            this._seletcVictoryPageBtn.Click += new System.EventHandler(this._seletcVictoryPageBtn_Click);
            // 
            // _clearVictoryPageBtn
            // 
            resources.ApplyResources(this._clearVictoryPageBtn, "_clearVictoryPageBtn");
            this._clearVictoryPageBtn.Name = "_clearVictoryPageBtn";
            this._clearVictoryPageBtn.UseVisualStyleBackColor = true;
            this._clearVictoryPageBtn.Click += new System.EventHandler(this._clearVictoryPageBtn_Click);
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = Color.FromArgb(0, 0, 0);
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // FiverPluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._clearVictoryPageBtn);
            this.Controls.Add(this._seletcVictoryPageBtn);
            this.Controls.Add(this._victoryPageTextBox);
            this.Controls.Add(this.label1);
            this.Name = "FiverPluginPropertiesDialog";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._victoryPageTextBox, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._seletcVictoryPageBtn, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._clearVictoryPageBtn, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox _victoryPageTextBox;
        private Button _seletcVictoryPageBtn;
        private Button _clearVictoryPageBtn;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
    }
}
