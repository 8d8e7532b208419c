/*
 * Edits two colour settings of a plugin, background and border, each shown as an enable checkbox
 * beside a button whose back colour shows the current choice. The constructor loads stored values
 * into the controls through SetPluginProperties, using page values if the selected plugin has any
 * and display values otherwise. The colour buttons open the shared colour dialog and update both
 * the button and the matching integer field. GetPluginProperties turns the checkbox state back
 * into property values, writing a Win32 colour integer as a string, or "-1" when the setting is
 * not applied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.WebCamPlugin.PluginProperties
{
    public partial class WebCamPluginPropertiesDialog : PluginPropertiesDialog
    {
        #region Constructors

        /// <summary>
        /// The lists are passed by ref to the base dialog. This constructor reads only the _page
        /// and _display fields the base exposes.
        /// </summary>
        public WebCamPluginPropertiesDialog(DisplayDocument DispDoc,
                                                    IPlugin plugin,
                                                    ref List<PluginPropertyValue> page,
                                                    ref List<PluginPropertyValue> display,
                                                    ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            InitializeComponent();

            // Page values win over display values. _defaultModePage is set only in the page
            // branch, so a display load keeps the base's setting.
            if(HasPagePropertiesFromSelectedPlugin(_page))
            {
                _defaultModePage = true; // Set per plugin properties selected
                SetPluginProperties(_page);
            }
            else
            {
                SetPluginProperties(_display); // Set per display properties selected
            }
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Always returns exactly two entries, one per colour id, so the caller sees an explicit
        /// "-1" rather than a missing entry when a checkbox is off.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> properties = new List<PluginPropertyValue>();
            string backgroundColorStr;
            string borderColorStr;

            if (_applyBGColorCheckBox.Checked)
            {
                // ToWin32 packs the colour as 0x00BBGGRR, so pure red (255,0,0) becomes 255 and
                // pure blue becomes 16711680.
                int color = ColorTranslator.ToWin32(_backgroundColorButton.BackColor);
                backgroundColorStr = color.ToString();
                properties.Add(new PluginPropertyValue("{8DAF619A-1F53-4b17-A76C-86E45FAB48CF}", backgroundColorStr));
            }
            else
            {
                properties.Add(new PluginPropertyValue("{8DAF619A-1F53-4b17-A76C-86E45FAB48CF}", "-1"));
            }

            if (_applyBorderCheckBox.Checked)
            {
                int color = ColorTranslator.ToWin32(_borderColorButton.BackColor);
                borderColorStr = color.ToString();
                // The stored value comes from _borderColor, which the click handler and
                // SetPluginProperties keep equal to the button's colour.
                properties.Add(new PluginPropertyValue("{9E70258A-F01D-43c7-8AF2-6FC7056BCD54}", _borderColor.ToString()));
            }
            else
            { 
                properties.Add(new PluginPropertyValue("{9E70258A-F01D-43c7-8AF2-6FC7056BCD54}", "-1"));
            }

            return properties;
        }

        /// <summary>
        /// The first pass copies explicit values into the fields and checkboxes. The second pass
        /// fills only the colours that had no real value from the plugin's declared defaults, then
        /// paints both buttons.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            IPluginProperty pluginProperty;

            foreach (PluginPropertyValue pluginProp in propertyList)
            {
                if (pluginProp.Id.Equals("{8DAF619A-1F53-4b17-A76C-86E45FAB48CF}"))
                {
                    // Any value other than "-1" must parse as an int, or Convert.ToInt32 throws.
                    if (!pluginProp.Value.Equals("-1"))
                    {
                        _bgColor = Convert.ToInt32(pluginProp.Value);
                        _bgcolorSet = true;
                        _applyBGColorCheckBox.Checked = true;
                    }
                    else if (pluginProp.Value.Equals("-1"))
                    {
                        _applyBGColorCheckBox.Checked = false;
                        _bgcolorNoValue = true;
                    }
                }
                else if (pluginProp.Id.Equals("{9E70258A-F01D-43c7-8AF2-6FC7056BCD54}"))
                {
                    if (!pluginProp.Value.Equals("-1"))
                    {
                        _borderColor = Convert.ToInt32(pluginProp.Value);
                        _borderColorSet = true;
                        _applyBorderCheckBox.Checked = true;
                    }
                    else if (pluginProp.Value.Equals("-1"))
                    {
                        _applyBorderCheckBox.Checked = false;
                        _borderColorNoValue = true;
                    }
                }
            }

            // Defaults
            if (!_bgcolorSet)
            {
                // If the property has no definition, _bgColor keeps its previous value, which is 0
                // (black) on a fresh dialog.
                pluginProperty = GetPluginProperty("{8DAF619A-1F53-4b17-A76C-86E45FAB48CF}");
                if (pluginProperty != null)
                {
                    _bgColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }
                // A default of "-1" leaves the box unchecked. Any other default turns the setting
                // on when nothing was stored.
                if(!_bgcolorNoValue)
                {
                    if(!pluginProperty.DefaultValue.Equals("-1"))
                        _applyBGColorCheckBox.Checked = true;
                }
            }

            // Runs whether or not a default was applied, so the button shows the colour that
            // GetPluginProperties would save.
            _backgroundColorButton.BackColor = ColorTranslator.FromWin32(_bgColor);

            if (!_borderColorSet)
            {
                pluginProperty = GetPluginProperty("{9E70258A-F01D-43c7-8AF2-6FC7056BCD54}");
                if (pluginProperty != null)
                {
                    _borderColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }
                // Mirrors the background logic: an explicit "-1" keeps the box off, and otherwise
                // a default other than "-1" checks it.
                if(!_borderColorNoValue)
                {
                    if(!pluginProperty.DefaultValue.Equals("-1"))
                        _applyBorderCheckBox.Checked = true;
                }
            }

            _borderColorButton.BackColor = ColorTranslator.FromWin32(_borderColor);
        }

        #endregion Overrides

        #region Events

        /// <summary>
        /// The button colour and _borderColor change only on OK, so cancelling the picker leaves
        /// the previous choice in place.
        /// </summary>
        private void _borderColorButton_Click(object sender, EventArgs e)
        {
            // Both colour buttons share colorDialog1, so the picker opens with whichever colour
            // was last chosen in either one.
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _borderColorButton.BackColor = colorDialog1.Color;
                _borderColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _backgroundColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _backgroundColorButton.BackColor = colorDialog1.Color;
                _bgColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Keeps each colour button usable only while its checkbox is on. Because the handler is
        /// wired in InitializeComponent, setting Checked in SetPluginProperties also updates
        /// Enabled.
        /// </summary>
        private void _applyBGColorChackBox_CheckedChanged(object sender, EventArgs e)
        {
            _backgroundColorButton.Enabled = _applyBGColorCheckBox.Checked;
        }

        private void _applyBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _borderColorButton.Enabled = _applyBorderCheckBox.Checked;
        }

        #endregion Events

        #region Cleanup
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only designer components are disposed here. The base handles the rest through
            // base.Dispose.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion Cleanup

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebCamPluginPropertiesDialog));
            this._borderColorButton = new System.Windows.Forms.Button();
            this._backgroundColorButton = new System.Windows.Forms.Button();
            this._applyBorderCheckBox = new System.Windows.Forms.CheckBox();
            this._applyBGColorCheckBox = new System.Windows.Forms.CheckBox();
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
            // _applyBorderCheckBox
            // 
            resources.ApplyResources(this._applyBorderCheckBox, "_applyBorderCheckBox");
            this._applyBorderCheckBox.Name = "_applyBorderCheckBox";
            this._applyBorderCheckBox.UseVisualStyleBackColor = true;
            this._applyBorderCheckBox.CheckedChanged += new System.EventHandler(this._applyBorderCheckBox_CheckedChanged);
            // 
            // _applyBGColorCheckBox
            // 
            resources.ApplyResources(this._applyBGColorCheckBox, "_applyBGColorCheckBox");
            this._applyBGColorCheckBox.Name = "_applyBGColorCheckBox";
            this._applyBGColorCheckBox.UseVisualStyleBackColor = true;
            this._applyBGColorCheckBox.CheckedChanged += new System.EventHandler(this._applyBGColorChackBox_CheckedChanged);
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._applyBorderCheckBox);
            this.Controls.Add(this._borderColorButton);
            this.Controls.Add(this._applyBGColorCheckBox);
            this.Controls.Add(this._backgroundColorButton);
            this.Name = "WebCamPluginPropertiesDialog";
            this.Controls.SetChildIndex(this._backgroundColorButton, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._applyBGColorCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._borderColorButton, 0);
            this.Controls.SetChildIndex(this._applyBorderCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button _borderColorButton;
        private System.Windows.Forms.Button _backgroundColorButton;
        private System.Windows.Forms.CheckBox _applyBorderCheckBox;
        private System.Windows.Forms.CheckBox _applyBGColorCheckBox;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;

        /// <summary>
        /// Background colour as a Win32 integer. This is what gets painted on the button and, for
        /// the background, what the button's colour turns back into when saved.
        /// </summary>
        private int _bgColor;
        /// <summary>
        /// True once the loaded list held a real background value, which tells SetPluginProperties
        /// to skip the default lookup.
        /// </summary>
        private bool _bgcolorSet;
        /// <summary>
        /// True once the loaded list held "-1" for background, so the default must not check the
        /// box.
        /// </summary>
        private bool _bgcolorNoValue;
        private int _borderColor;
        private bool _borderColorSet;
        private bool _borderColorNoValue;
    }
}
