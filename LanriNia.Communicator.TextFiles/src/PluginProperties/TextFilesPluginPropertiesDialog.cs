/*
 * Lets a user edit a plugin's properties: two optional colours (background and border) and three
 * strings held in read-only text boxes. The constructor builds the controls and then fills them
 * through SetPluginProperties, from either the page list or the display list. For any colour the
 * list leaves out, SetPluginProperties falls back to the plugin's declared default. Colours are
 * stored as Win32 colour integers in string form, and "-1" means the colour is not applied.
 * GetPluginProperties turns the controls back into a five-entry list. The buttons open
 * colorDialog1 or the host's SelectPage and write the result into the matching control.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VSCommunicatorLib;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities.Forms;
#endregion

namespace LanriNia.Communicator.TextFiles.PluginProperties
{
    #region Class TextFilesPluginPropertiesDialog
    public partial class TextFilesPluginPropertiesDialog : PluginPropertiesDialog
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private Button _borderColorButton, _backgroundColorButton, _selectAskForSaveBtn, _selectSaveAsBtn, _selectOpenFileBtn, _clearAskFor, _clearSaveAs, ClearOpenFile;
        private CheckBox _applyBGColorCheckBox, _applyBorderColorCheckBox;
        private LabelWithDivider labelWithDivider2, labelWithDivider3;
        private Label label1, label2, label3, label4, label5;
        /// <summary>
        /// These boxes are read-only, so a user can change them only through the select and clear
        /// buttons; SetPluginProperties can also fill them.
        /// </summary>
        private TextBox _askForSaveEdit, _saveAsEdit, _openFileEdit;

        // Each colour (Win32 value), whether the list gave it, and whether the list gave "-1".
        private int _bgColor, _borderColor;
        /// <summary>
        /// When both flags for a colour stay false, the list had no entry for it, and the plugin
        /// default decides whether the box is checked.
        /// </summary>
        private bool _bgcolorSet, _bgcolorNoValue, _borderColorSet, _borderColorNoValue;
        #endregion
       
        #region Constructor -------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DispDoc">DisplayDocument object</param>
        /// <param name="plugin">IPlugin, the plugin object the user is working   with to edit its properties </param>
        /// <param name="page">List of default properties Values for the page mode</param>
        /// <param name="display">List of default properties Values for the display mode</param>
        /// <param name="propertiesAllPages">List of default properties used by all pages from the same plugin.</param>
        public TextFilesPluginPropertiesDialog(DisplayDocument DispDoc, 
            IPlugin plugin, 
            ref List<PluginPropertyValue> page, 
            ref List<PluginPropertyValue> display,
            ref List<PluginPropertyValue> propertiesAllPages) 
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
           
            // Controls must exist before SetPluginProperties writes into them, so this call comes
            // first.
            InitializeComponent();

            // If the page list holds properties of the selected plugin, the dialog starts in page
            // mode and shows those values; otherwise it shows the display-mode list.
            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                _defaultModePage = true;
                SetPluginProperties(_page);
            }
            else
                SetPluginProperties(_display);
        }
        #endregion

        #region Get/Set dialog values -----------------------------
        /// <summary>
        /// Uses the dialog values to fill a list of PluginPropertyValue
        /// </summary>
        /// <returns>A  List of PluginPropertyValue</returns>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            // Entries are added in a fixed order (background, border, open file, save as, ask for
            // save), and each id appears exactly once.
            List<PluginPropertyValue> props = new List<PluginPropertyValue>();
            string majorValue;
            

            //set the background color value      
            if(_applyBGColorCheckBox.Checked)
            {
                // ToWin32 packs the colour as R + G*256 + B*65536 and drops alpha, so red
                // (255,0,0) gives 255 and blue (0,0,255) gives 16711680; the range 0 to 16777215
                // can never collide with the "-1" marker.
                int temp = System.Drawing.ColorTranslator.ToWin32(this._backgroundColorButton.BackColor); 
                majorValue = temp.ToString();
                props.Add(new PluginPropertyValue("{1B72D8D7-BA29-4724-AA62-5CEC732EEA4D}", majorValue));
            }
            else
                props.Add(new PluginPropertyValue("{1B72D8D7-BA29-4724-AA62-5CEC732EEA4D}", "-1"));
       
            
            //set the border color
            if(_applyBorderColorCheckBox.Checked)
            {
                // This reads the button's BackColor, not _borderColor; SetPluginProperties and the
                // colour dialog both keep BackColor current.
                majorValue = System.Drawing.ColorTranslator.ToWin32(this._borderColorButton.BackColor).ToString();
                props.Add(new PluginPropertyValue("{E53D3950-D123-42e2-9480-C509D05967A3}", majorValue));
            }                
            else
                props.Add(new PluginPropertyValue("{E53D3950-D123-42e2-9480-C509D05967A3}", "-1"));
       
            //set the open file value
            props.Add(new PluginPropertyValue("{24FE30B3-B63E-432f-8F9C-9330F687C291}", _openFileEdit.Text));
       
            //set the save as value
            props.Add(new PluginPropertyValue("{A928216A-CF60-4992-A95F-E022329D84D2}",_saveAsEdit.Text));


            // Text is saved as it stands, including an empty string after a clear button.
            props.Add(new PluginPropertyValue("{3EE76680-550F-4dc5-AC5F-166884190C58}", _askForSaveEdit.Text));

     
            return props;
        }

        /// <summary>
        /// Sets the dialog values from a list of PluginPropertyValue.
        /// If a color has no value in the list, the plugin's default value is used.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {

            // Ids are compared exactly and case-sensitively, and unknown ids are ignored; if an id
            // repeats, the last entry processed wins.
            foreach (PluginPropertyValue pValue in propertyList)
            {
                if (pValue.Id.Equals("{1B72D8D7-BA29-4724-AA62-5CEC732EEA4D}"))
                {
                    if (!pValue.Value.Equals("-1"))
                    {
                        // Convert.ToInt32 throws FormatException if the stored value is not a
                        // decimal integer.
                        _bgColor = Convert.ToInt32(pValue.Value);
                        _bgcolorSet = true;
                        _applyBGColorCheckBox.Checked = true;
                    }
                    else if (pValue.Value.Equals("-1"))
                    {
                        // Recording the explicit "-1" stops the default fallback below from
                        // re-checking the box.
                        _applyBGColorCheckBox.Checked = false;
                        _bgcolorNoValue = true; 
                    }
                
                }
                else if (pValue.Id.Equals("{E53D3950-D123-42e2-9480-C509D05967A3}"))
                {
                    if (!pValue.Value.Equals("-1"))
                    {
                        _borderColor = Convert.ToInt32(pValue.Value);
                        _borderColorSet = true;
                        _applyBorderColorCheckBox.Checked = true;
                    }
                    else if (pValue.Value.Equals("-1"))
                    {
                        _applyBorderColorCheckBox.Checked = false;
                        _borderColorNoValue = true;
                    }
 
                }
                else if (pValue.Id.Equals("{3EE76680-550F-4dc5-AC5F-166884190C58}"))
                {
                    // An empty value keeps whatever the box already holds rather than clearing it;
                    // the same holds for the other two text ids.
                    if (!pValue.Value.Equals(""))
                    {
                        _askForSaveEdit.Text = pValue.Value;
                    }
                }
                else if (pValue.Id.Equals("{24FE30B3-B63E-432f-8F9C-9330F687C291}"))
                {
                    if (!pValue.Value.Equals(""))
                    {
                        _openFileEdit.Text  = pValue.Value;
                    }
                }
                else if(pValue.Id.Equals("{A928216A-CF60-4992-A95F-E022329D84D2}"))
                {
                    if (!pValue.Value.Equals(""))
                    {
                        _saveAsEdit.Text = pValue.Value;
                    }
                }
            }



            // This handles colours the list did not supply. The plugin's declared default fills in
            // the colour, and it re-checks the box only if the list did not say "-1" and the
            // default is not "-1". Example: the list has background "-1" and the default is
            // "16777215", so the box stays unchecked but the button shows white.
            IPluginProperty prop;
           
            //First verify if the background color has a value yet
            if (!_bgcolorSet)
            {
                // If no property is found, _bgColor keeps its current value, which is 0 (black) on
                // a first load.
                prop = GetPluginProperty("{1B72D8D7-BA29-4724-AA62-5CEC732EEA4D}");
                if (prop != null)
                    _bgColor = Convert.ToInt32(prop.DefaultValue);

                if (!_bgcolorNoValue && prop != null && !prop.DefaultValue.Equals("-1"))
                    _applyBGColorCheckBox.Checked = true;
            }
            // This always runs, so the button shows the colour even while its box is unchecked;
            // GetPluginProperties later reads this BackColor.
            _backgroundColorButton.BackColor = ColorTranslator.FromWin32(_bgColor);

            //First verify if the border color has a value yet
            if (!_borderColorSet)
            {
                prop = GetPluginProperty("{E53D3950-D123-42e2-9480-C509D05967A3}");
                if (prop != null)
                    _borderColor = Convert.ToInt32(prop.DefaultValue);

                if (!_borderColorNoValue && prop != null && !prop.DefaultValue.Equals("-1"))
                    _applyBorderColorCheckBox.Checked = true;
            }
            // Same as the background: the button colour is set whether or not the border box ended
            // up checked.
            _borderColorButton.BackColor = ColorTranslator.FromWin32(_borderColor);
        }
        #endregion

        #region Event Handler

        private void _borderColorButton_Click(object sender, EventArgs e)
        {
            // Only an OK result changes anything; cancelling leaves both the button colour and
            // _borderColor untouched.
            DialogResult dresult = colorDialog1.ShowDialog();
       
            if (dresult == DialogResult.OK)
            {
                
                _borderColorButton.BackColor = colorDialog1.Color ;
                _borderColor = ColorTranslator.ToWin32(colorDialog1.Color);
                
            }
        }

        private void _backgroundColorButton_Click(object sender, EventArgs e)
        {
            DialogResult dresult = colorDialog1.ShowDialog();
       
            if (dresult == DialogResult.OK)
            {
                
                _backgroundColorButton.BackColor = colorDialog1.Color ;
                // The field is kept in step with the button, but saving uses the button's
                // BackColor.
                _bgColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }
        
 
        private void _applyBorderColorChackBox_CheckedChanged(object sender, EventArgs e)
        {
            // The colour button is usable only while its box is checked. This handler is wired in
            // InitializeComponent, so it also runs whenever SetPluginProperties changes Checked.
            _borderColorButton.Enabled = this._applyBorderColorCheckBox.Checked;
        }

        private void _applyBGColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _backgroundColorButton.Enabled = this._applyBGColorCheckBox.Checked;
        }

        private void _clearAskFor_Click(object sender, EventArgs e)
        {
            // After clearing, saving stores an empty string for this id, and on reload that empty
            // value leaves the box as it was.
            _askForSaveEdit.Text = "";
        }
        
        private void _clearSaveAs_Click(object sender, EventArgs e)
        {
            _saveAsEdit.Text = "";
        }

        private void ClearOpenFile_Click(object sender, EventArgs e)
        {
            _openFileEdit.Text = "";
        }

        /// <summary>
        /// The three select handlers differ only in which text box receives the result.
        /// </summary>
        private void _selectAskForSaveBtn_Click(object sender, EventArgs e)
        {
            string applyTo = "";

            // Without a display document there is no host to ask, so the click does nothing.
            if (_dispDoc != null)
            {
                applyTo = _dispDoc.Application.Dialogs.SelectPage(false);
               
                // An empty result from SelectPage leaves the current text in place.
                if (!applyTo.Equals(""))
                {
                    _askForSaveEdit.Text = applyTo;
                }
            }
        }

        private void _selectSaveAsBtn_Click(object sender, EventArgs e)
        {
            string applyTo = "";

            if (_dispDoc != null)
            {
                applyTo = _dispDoc.Application.Dialogs.SelectPage(false);
               
                // As above, an empty result keeps the existing save-as text.
                if (!applyTo.Equals(""))
                {
                    _saveAsEdit.Text = applyTo;
                }
            }
        }

        private void _selectOpenFileBtn_Click(object sender, EventArgs e)
        {
            string applyTo = "";

            if (_dispDoc != null)
            {
                applyTo = _dispDoc.Application.Dialogs.SelectPage(false);
               
                // As above, an empty result keeps the existing open-file text.
                if (!applyTo.Equals(""))
                {
                    _openFileEdit.Text = applyTo;
                }
            }
        }

        #endregion
        
        #region  Dispose and Initialization

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose; base.Dispose runs in both
            // cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextFilesPluginPropertiesDialog));
            this._borderColorButton = new System.Windows.Forms.Button();
            this._backgroundColorButton = new System.Windows.Forms.Button();
            this._applyBGColorCheckBox = new System.Windows.Forms.CheckBox();
            this._applyBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._selectAskForSaveBtn = new System.Windows.Forms.Button();
            this._selectSaveAsBtn = new System.Windows.Forms.Button();
            this._selectOpenFileBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._askForSaveEdit = new System.Windows.Forms.TextBox();
            this._saveAsEdit = new System.Windows.Forms.TextBox();
            this._openFileEdit = new System.Windows.Forms.TextBox();
            this._clearAskFor = new System.Windows.Forms.Button();
            this._clearSaveAs = new System.Windows.Forms.Button();
            this.ClearOpenFile = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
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
            // _borderColorButton
            // 

            resources.ApplyResources(this._borderColorButton, "_borderColorButton");
            this._borderColorButton.Name = "_borderColorButton";
            this._borderColorButton.UseVisualStyleBackColor = true;
            this._borderColorButton.Click += new System.EventHandler(this._borderColorButton_Click);
            // 
            // _backgroundColorButton
            // 

            resources.ApplyResources(this._backgroundColorButton, "_backgroundColorButton");
            this._backgroundColorButton.Name = "_backgroundColorButton";
            this._backgroundColorButton.UseVisualStyleBackColor = true;
            this._backgroundColorButton.Click += new System.EventHandler(this._backgroundColorButton_Click);
            // 
            // _applyBGColorCheckBox
            // 
            resources.ApplyResources(this._applyBGColorCheckBox, "_applyBGColorCheckBox");
            this._applyBGColorCheckBox.Name = "_applyBGColorCheckBox";
            this._applyBGColorCheckBox.UseVisualStyleBackColor = true;
            this._applyBGColorCheckBox.CheckedChanged += new System.EventHandler(this._applyBGColorCheckBox_CheckedChanged);
            // 
            // _applyBorderColorCheckBox
            // 
            resources.ApplyResources(this._applyBorderColorCheckBox, "_applyBorderColorCheckBox");
            this._applyBorderColorCheckBox.Name = "_applyBorderColorCheckBox";
            this._applyBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._applyBorderColorCheckBox.CheckedChanged += new System.EventHandler(this._applyBorderColorChackBox_CheckedChanged);
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // _selectAskForSaveBtn
            // 
            resources.ApplyResources(this._selectAskForSaveBtn, "_selectAskForSaveBtn");
            this._selectAskForSaveBtn.Name = "_selectAskForSaveBtn";
            this._selectAskForSaveBtn.UseVisualStyleBackColor = true;
            this._selectAskForSaveBtn.Click += new System.EventHandler(this._selectAskForSaveBtn_Click);
            // 
            // _selectSaveAsBtn
            // 
            resources.ApplyResources(this._selectSaveAsBtn, "_selectSaveAsBtn");
            this._selectSaveAsBtn.Name = "_selectSaveAsBtn";
            this._selectSaveAsBtn.UseVisualStyleBackColor = true;
            this._selectSaveAsBtn.Click += new System.EventHandler(this._selectSaveAsBtn_Click);
            // 
            // _selectOpenFileBtn
            // 
            resources.ApplyResources(this._selectOpenFileBtn, "_selectOpenFileBtn");
            this._selectOpenFileBtn.Name = "_selectOpenFileBtn";
            this._selectOpenFileBtn.UseVisualStyleBackColor = true;
            this._selectOpenFileBtn.Click += new System.EventHandler(this._selectOpenFileBtn_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _askForSaveEdit
            // 
            resources.ApplyResources(this._askForSaveEdit, "_askForSaveEdit");
            this._askForSaveEdit.Name = "_askForSaveEdit";
            this._askForSaveEdit.ReadOnly = true;
            // 
            // _saveAsEdit
            // 
            resources.ApplyResources(this._saveAsEdit, "_saveAsEdit");
            this._saveAsEdit.Name = "_saveAsEdit";
            this._saveAsEdit.ReadOnly = true;
            // 
            // _openFileEdit
            // 
            resources.ApplyResources(this._openFileEdit, "_openFileEdit");
            this._openFileEdit.Name = "_openFileEdit";
            this._openFileEdit.ReadOnly = true;
            // 
            // _clearAskFor
            // 
            resources.ApplyResources(this._clearAskFor, "_clearAskFor");
            this._clearAskFor.Name = "_clearAskFor";
            this._clearAskFor.UseVisualStyleBackColor = true;
            this._clearAskFor.Click += new System.EventHandler(this._clearAskFor_Click);
            // 
            // _clearSaveAs
            // 
            resources.ApplyResources(this._clearSaveAs, "_clearSaveAs");
            this._clearSaveAs.Name = "_clearSaveAs";
            this._clearSaveAs.UseVisualStyleBackColor = true;
            this._clearSaveAs.Click += new System.EventHandler(this._clearSaveAs_Click);
            // 
            // ClearOpenFile
            // 
            resources.ApplyResources(this.ClearOpenFile, "ClearOpenFile");
            this.ClearOpenFile.Name = "ClearOpenFile";
            this.ClearOpenFile.UseVisualStyleBackColor = true;
            this.ClearOpenFile.Click += new System.EventHandler(this.ClearOpenFile_Click);
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            this.label5.AutoEllipsis = true;
            this.label5.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // TextFilesPluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ClearOpenFile);
            this.Controls.Add(this._clearSaveAs);
            this.Controls.Add(this._clearAskFor);
            this.Controls.Add(this._openFileEdit);
            this.Controls.Add(this._saveAsEdit);
            this.Controls.Add(this._askForSaveEdit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._selectOpenFileBtn);
            this.Controls.Add(this._selectSaveAsBtn);
            this.Controls.Add(this._selectAskForSaveBtn);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._applyBorderColorCheckBox);
            this.Controls.Add(this._applyBGColorCheckBox);
            this.Controls.Add(this._borderColorButton);
            this.Controls.Add(this._backgroundColorButton);

            this.Name = "TextFilesPluginPropertiesDialog";
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._backgroundColorButton, 0);
            this.Controls.SetChildIndex(this._borderColorButton, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._applyBGColorCheckBox, 0);
            this.Controls.SetChildIndex(this._applyBorderColorCheckBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider3, 0);
            this.Controls.SetChildIndex(this._selectAskForSaveBtn, 0);
            this.Controls.SetChildIndex(this._selectSaveAsBtn, 0);
            this.Controls.SetChildIndex(this._selectOpenFileBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this._askForSaveEdit, 0);
            this.Controls.SetChildIndex(this._saveAsEdit, 0);
            this.Controls.SetChildIndex(this._openFileEdit, 0);
            this.Controls.SetChildIndex(this._clearAskFor, 0);
            this.Controls.SetChildIndex(this._clearSaveAs, 0);
            this.Controls.SetChildIndex(this.ClearOpenFile, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    #endregion
}
