/*
 * Edits three plugin property values: a background color, a border color and a candidate page. The
 * constructor picks either the page or the display value list and hands it to SetPluginProperties,
 * which fills the controls and the _bgColor and _borderColor fields and falls back to each
 * property's default. The color click handlers then update those same fields. GetPluginProperties
 * turns the controls and fields back into a value list. Colors travel as Win32 color integers
 * written as decimal strings, and "-1" marks a color that is not to be applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.PluginProperties
{
    public partial class ImeHandlerPluginPropertiesDialog : LanriNia.Communicator.PluginUtilities.Forms.PluginPropertiesDialog
    {
        #region Constructors
        public ImeHandlerPluginPropertiesDialog(VSCommunicatorLib.DisplayDocument dispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(dispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            // Must run before SetPluginProperties, which writes to the check boxes, color buttons
            // and text box created here.
            InitializeComponent();
            //the dialog was opened for single page
            if (this.HasPagePropertiesFromSelectedPlugin(_page))
            {
                // Only the page branch sets _defaultModePage; the display branch leaves it at its
                // prior value.
                _defaultModePage = true;
                SetPluginProperties(_page);
            }
            //the dialog was opened for entire display
            else
            {
                SetPluginProperties(_display);
            }
        }
        #endregion

        #region Get/Set Properties

        ///<summary>
        /// Returns a PluginPropertyValueList representing all plugin values to set. Called by
        /// OK_Click.
        ///</summary>
        ///<returns>
        /// If the dialog box can set all entered property values successfully then a 
        /// PluginPropertyValueList else null.
        ///</returns>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> propertyList = new List<PluginPropertyValue>();
            // Each color ID is always written exactly once, either as a real color or as the "-1"
            // marker.
            if (this._applyBGColorCheckBox.Checked)//else equals -1 indicating that its not to be applied
            {
                // ToWin32 packs the color as 0x00BBGGRR, so pure red becomes 255 and pure blue
                // becomes 16711680, stored as "255" or "16711680".
                String bgColor = ColorTranslator.ToWin32(this._backgroundColorButton.BackColor).ToString();
                propertyList.Add(new PluginPropertyValue("{68A11C4E-350B-44d9-82F0-0A1D8F1B064E}", bgColor));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{68A11C4E-350B-44d9-82F0-0A1D8F1B064E}", "-1"));
            }

            // The border value comes from the _borderColor field rather than from the button, so
            // SetPluginProperties and the border click handler must keep that field in step with
            // the button.
            if (this._applyBorderCheckBox.Checked)//else equals -1 indicating that its not to be applied
                propertyList.Add(new PluginPropertyValue("{971099F4-37FF-404f-A8FA-C0EAD3837722}", this._borderColor.ToString()));
            else
                propertyList.Add(new PluginPropertyValue("{971099F4-37FF-404f-A8FA-C0EAD3837722}", "-1"));
            // Written as is, even when empty; the text box is read-only, so only the select and
            // clear buttons change it.
            propertyList.Add(new PluginPropertyValue("{2B5A797B-C2A9-4a31-AC24-A43FD5309F3A}", this._candidatePageTextBox.Text));
            return propertyList;
        }

        /// <summary>
        /// Reads the values by ID, then fills gaps from the plugin's defaults. Color flags only
        /// move from false to true here, so if an ID appears twice, the last value wins but both
        /// flags can end up true.
        /// </summary>
        protected sealed override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            foreach (PluginPropertyValue ppv in propertyList)
            {
                if (ppv.Id.Equals("{68A11C4E-350B-44d9-82F0-0A1D8F1B064E}"))
                {
                    if (!ppv.Value.Equals("-1"))//set 
                    {
                        // Convert.ToInt32 throws FormatException on a non-numeric value and
                        // OverflowException on one beyond the int range.
                        this._bgColor = Convert.ToInt32(ppv.Value);
                        this._bgcolorSet = true;
                        this._applyBGColorCheckBox.Checked = true;
                    }
                    else if (ppv.Value.Equals("-1"))
                    {
                        this._applyBGColorCheckBox.Checked = false;
                        // Remembers that the provider explicitly switched the color off, so the
                        // default below cannot check the box again.
                        this._bgcolorNoValue = true;
                    }
                }
                else if (ppv.Id.Equals("{971099F4-37FF-404f-A8FA-C0EAD3837722}"))
                {
                    if (!ppv.Value.Equals("-1"))//set 
                    {
                        this._borderColor = Convert.ToInt32(ppv.Value);
                        this._borderColorSet = true;
                        this._applyBorderCheckBox.Checked = true;
                    }
                    else if (ppv.Value.Equals("-1"))
                    {
                        this._applyBorderCheckBox.Checked = false;
                        this._borderColorNoValue = true;
                    }
                }
                else if (ppv.Id.Equals("{2B5A797B-C2A9-4a31-AC24-A43FD5309F3A}"))
                {
                    // An empty value leaves whatever text the box already holds.
                    if (!ppv.Value.Equals(String.Empty))//set 
                    {
                        this._candidatePageTextBox.Text = ppv.Value;
                    }
                }
            }
            //one of the properties or more
            //has not been found in the values from the providers
            //so get the default value if they have one
            IPluginProperty prop;
            // Example: if no background value arrived and the default is "16777215", _bgColor
            // becomes 16777215 and the box is checked. If the default is "-1", or a "-1" value
            // arrived, the box stays unchecked. If GetPluginProperty returns null, _bgColor keeps
            // its earlier value.
            if (!this._bgcolorSet)
            {
                prop = this.GetPluginProperty("{68A11C4E-350B-44d9-82F0-0A1D8F1B064E}");
                if (prop != null)
                {
                    this._bgColor = Convert.ToInt32(prop.DefaultValue);
                }
                //check the box only if the providers had not indicated the setting shall not be set
                //and the default value is to be applied
                if (prop != null && !this._bgcolorNoValue && !prop.DefaultValue.Equals("-1"))
                {
                    this._applyBGColorCheckBox.Checked = true;
                }
            }
            // Runs whether or not a value was found, so the button always shows the current
            // _bgColor.
            this._backgroundColorButton.BackColor = ColorTranslator.FromWin32(this._bgColor);
            //if border color was not set
            //use the default value
            if (!this._borderColorSet)
            {
                prop = this.GetPluginProperty("{971099F4-37FF-404f-A8FA-C0EAD3837722}");
                if (prop != null)
                {
                    this._borderColor = Convert.ToInt32(prop.DefaultValue);
                }
                //check the box only if the providers had not indicated the setting shall not be set
                //and the default value is to be applied
                if (prop != null && !this._borderColorNoValue && !prop.DefaultValue.Equals("-1"))
                {
                    this._applyBorderCheckBox.Checked = true;
                }
            }
            // Same as for the background: the border button always reflects _borderColor after
            // loading.
            this._borderColorButton.BackColor = ColorTranslator.FromWin32(this._borderColor);
            
        }
        #endregion

        #region Event Handlers

        private void _borderColorButton_Click(object sender, EventArgs e)
        {
            // Cancelling the color dialog leaves both the button color and the stored field
            // unchanged.
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                this._borderColorButton.BackColor = colorDialog1.Color;
                this._borderColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _backgroundColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                this._backgroundColorButton.BackColor = colorDialog1.Color;
                this._bgColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _applyBGColorChackBox_CheckedChanged(object sender, EventArgs e)
        {
            // Also fires when SetPluginProperties changes Checked, which keeps the button's
            // enabled state in step with the loaded value.
            this._backgroundColorButton.Enabled = this._applyBGColorCheckBox.Checked;
        }

        private void _applyBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this._borderColorButton.Enabled = this._applyBorderCheckBox.Checked;
        }

        private void _clearCandidatePageBtn_Click(object sender, EventArgs e)
        {
            // Clearing makes GetPluginProperties write an empty string for the candidate page.
            this._candidatePageTextBox.Text = String.Empty;
        }

        private void _seletcCandeidatePageBtn_Click(object sender, EventArgs e)
        {
            if (_dispDoc != null)
            {
                // An empty result means nothing was picked, and the current text is kept; when
                // there is no display document, the button does nothing.
                string selectedPage = this._dispDoc.Application.Dialogs.SelectPage(false);
                if (!selectedPage.Equals(String.Empty))
                    this._candidatePageTextBox.Text = selectedPage;
            }
        }

        #endregion

        #region Disposers
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Designer Methods

        /// <summary>
        /// Applies resources to the controls inherited from the base dialog and to this dialog's
        /// own controls. Each SetChildIndex(x, 0) moves x to the front, so the last control set,
        /// label2, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImeHandlerPluginPropertiesDialog));
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._applyBGColorCheckBox = new System.Windows.Forms.CheckBox();
            this._backgroundColorButton = new System.Windows.Forms.Button();
            this._borderColorButton = new System.Windows.Forms.Button();
            this._applyBorderCheckBox = new System.Windows.Forms.CheckBox();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._clearCandidatePageBtn = new System.Windows.Forms.Button();
            this._seletcCandeidatePageBtn = new System.Windows.Forms.Button();
            this._candidatePageTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // _applyBGColorCheckBox
            // 
            resources.ApplyResources(this._applyBGColorCheckBox, "_applyBGColorCheckBox");
            this._applyBGColorCheckBox.Name = "_applyBGColorCheckBox";
            this._applyBGColorCheckBox.UseVisualStyleBackColor = true;
            this._applyBGColorCheckBox.CheckedChanged += new System.EventHandler(this._applyBGColorChackBox_CheckedChanged);
            // 
            // _backgroundColorButton
            // 
            resources.ApplyResources(this._backgroundColorButton, "_backgroundColorButton");
            this._backgroundColorButton.Name = "_backgroundColorButton";
            this._backgroundColorButton.UseVisualStyleBackColor = true;
            this._backgroundColorButton.Click += new System.EventHandler(this._backgroundColorButton_Click);
            // 
            // _borderColorButton
            // 
            resources.ApplyResources(this._borderColorButton, "_borderColorButton");
            this._borderColorButton.Name = "_borderColorButton";
            this._borderColorButton.UseVisualStyleBackColor = true;
            this._borderColorButton.Click += new System.EventHandler(this._borderColorButton_Click);
            // 
            // _applyBorderCheckBox
            // 
            resources.ApplyResources(this._applyBorderCheckBox, "_applyBorderCheckBox");
            this._applyBorderCheckBox.Name = "_applyBorderCheckBox";
            this._applyBorderCheckBox.UseVisualStyleBackColor = true;
            this._applyBorderCheckBox.CheckedChanged += new System.EventHandler(this._applyBorderCheckBox_CheckedChanged);
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // _clearCandidatePageBtn
            // 
            resources.ApplyResources(this._clearCandidatePageBtn, "_clearCandidatePageBtn");
            this._clearCandidatePageBtn.Name = "_clearCandidatePageBtn";
            this._clearCandidatePageBtn.UseVisualStyleBackColor = true;
            this._clearCandidatePageBtn.Click += new System.EventHandler(this._clearCandidatePageBtn_Click);
            // 
            // _seletcCandeidatePageBtn
            // 
            resources.ApplyResources(this._seletcCandeidatePageBtn, "_seletcCandeidatePageBtn");
            this._seletcCandeidatePageBtn.Name = "_seletcCandeidatePageBtn";
            this._seletcCandeidatePageBtn.UseVisualStyleBackColor = true;
            this._seletcCandeidatePageBtn.Click += new System.EventHandler(this._seletcCandeidatePageBtn_Click);
            // 
            // _candidatePageTextBox
            // 
            resources.ApplyResources(this._candidatePageTextBox, "_candidatePageTextBox");
            this._candidatePageTextBox.Name = "_candidatePageTextBox";
            this._candidatePageTextBox.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ImeHandlerPluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this._clearCandidatePageBtn);
            this.Controls.Add(this._seletcCandeidatePageBtn);
            this.Controls.Add(this._candidatePageTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._applyBorderCheckBox);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._borderColorButton);
            this.Controls.Add(this._applyBGColorCheckBox);
            this.Controls.Add(this._backgroundColorButton);
            this.Name = "ImeHandlerPluginPropertiesDialog";
            this.Controls.SetChildIndex(this._backgroundColorButton, 0);
            this.Controls.SetChildIndex(this._applyBGColorCheckBox, 0);
            this.Controls.SetChildIndex(this._borderColorButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this._applyBorderCheckBox, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._candidatePageTextBox, 0);
            this.Controls.SetChildIndex(this._seletcCandeidatePageBtn, 0);
            this.Controls.SetChildIndex(this._clearCandidatePageBtn, 0);
            this.Controls.SetChildIndex(this.labelWithDivider3, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }  
        #endregion
    }  
}
