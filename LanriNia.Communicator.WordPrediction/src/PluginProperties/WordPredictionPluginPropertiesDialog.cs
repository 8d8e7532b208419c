/*
 * Lets a user choose a background colour and a border colour for the word prediction plugin, and
 * converts them to and from lists of property id and value pairs. The constructor loads either the
 * page values or the display values through SetPluginProperties. That method fills the colour
 * fields, check boxes and button swatches, and falls back to each property's default when no value
 * was passed. The colour buttons open colorDialog1 and keep the chosen colour as a Win32 integer,
 * and each check box enables or disables its button. GetPluginProperties writes the two colours
 * back, using "-1" for a cleared box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.WordPrediction.PluginProperties
{
    public class WordPredictionPluginPropertiesDialog : PluginPropertiesDialog
    {
        private IContainer components = null;
        private Button _borderColorButton;
        private Button _backgroundColorButton;
        private CheckBox _applyBorderCheckBox;
        private CheckBox _applyBGColorCheckBox;
        private Utilities.Forms.LabelWithDivider labelWithDivider2;

        // Win32 colours, and whether each was stored (Set) or stored as "-1" (NoValue).
        private int _bgColor;
        private int _borderColor;
        /// <summary>
        /// SetPluginProperties raises these flags only while reading the passed list. Set stops the
        /// default pass from overwriting a stored colour. NoValue stops that pass from ticking the
        /// check box when "-1" was stored.
        /// </summary>
        private bool _bgcolorSet;
        private bool _bgcolorNoValue;
        private bool _borderColorSet;
        private bool _borderColorNoValue;

        public WordPredictionPluginPropertiesDialog(DisplayDocument dispDoc, IPlugin plugin, 
            ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, 
            ref List<PluginPropertyValue> propertiesAllPages)
            : base(dispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            InitializeComponent();

            // The page list is preferred when it holds properties for the selected plugin, and
            // _defaultModePage is set only on this path.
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


        /// <summary>
        /// Always returns two entries, background first and then border. Each is either a decimal
        /// Win32 colour or "-1". The background value is read from the button's BackColor and the
        /// border value from _borderColor.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> list = new List<PluginPropertyValue>();

            if (_applyBGColorCheckBox.Checked)
            {
                String value;
                // ToWin32 puts red in the low byte, so pure red gives 255 and pure blue gives
                // 16711680.
                Int32 win32 = System.Drawing.ColorTranslator.ToWin32(_backgroundColorButton.BackColor);
                value = win32.ToString();
                list.Add(new PluginPropertyValue("{84AAF239-F161-4b17-9B6F-6484835945F3}", value));
            }
            else
            {
                list.Add(new PluginPropertyValue("{84AAF239-F161-4b17-9B6F-6484835945F3}", "-1")); //  This will tell the system to use the default back color
            }

            if (_applyBorderCheckBox.Checked)
            {
                System.Drawing.ColorTranslator.ToWin32(_borderColorButton.BackColor).ToString();
                
                list.Add(new PluginPropertyValue("{CDD0B36C-364A-48ce-AF09-209469B43365}", _borderColor.ToString()));

            }
            else
            {
                list.Add(new PluginPropertyValue("{CDD0B36C-364A-48ce-AF09-209469B43365}", "-1")); //  This will tell the system to use the default border color
            }

            return list;
        }

        /// <summary>
        /// Reads the list in one pass, then fills the gaps from the property defaults. Entries with
        /// other ids are ignored. Each button's BackColor is set last, so it shows whichever value
        /// won.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            foreach (PluginPropertyValue v in propertyList)
            {
                if (v.Id.Equals("{84AAF239-F161-4b17-9B6F-6484835945F3}")) //  Back color property
                {
                    if (!v.Value.Equals("-1")) //  Set the bg color so that it does not get overwritten later
                    {
                        // Convert.ToInt32 throws FormatException for a value that is not a number.
                        _bgColor = Convert.ToInt32(v.Value);
                        _bgcolorSet = true;
                        _applyBGColorCheckBox.Checked = true;
                    }
                    else if (v.Value.Equals("-1")) //  Flag that there is no bg color value
                    {
                        _applyBGColorCheckBox.Checked = false;
                        _bgcolorNoValue = true;
                    }
                }
                else if (v.Id.Equals("{CDD0B36C-364A-48ce-AF09-209469B43365}")) //  Border color property
                {
                    if (!v.Value.Equals("-1")) //  Set the border color so that it does not get overwritten later
                    {
                        _borderColor = Convert.ToInt32(v.Value);
                        _borderColorSet = true;
                        _applyBorderCheckBox.Checked = true;
                    }
                    else if (v.Value.Equals("-1")) //  Flag that there is no border color value
                    {
                        _applyBorderCheckBox.Checked = false;
                        _borderColorNoValue = true;
                    }
                }
            }

            //  Set the default property values if no property value was passed
            IPluginProperty p;

            // Example: if the list holds "-1" for the background, NoValue is true and Set is
            // false. The default colour then goes into _bgColor and onto the swatch, but the box
            // stays unticked. If there is no entry at all, the box is ticked unless the default is
            // "-1".
            if (!_bgcolorSet) //  If bg color is already set then don't overwrite it
            {
                p = GetPluginProperty("{84AAF239-F161-4b17-9B6F-6484835945F3}");
                if (p != null)
                {
                    _bgColor = Convert.ToInt32(p.DefaultValue);
                }

                if (!_bgcolorNoValue && !p.DefaultValue.Equals("-1"))
                {
                    _applyBGColorCheckBox.Checked = true;
                }
            }
            // Runs whether or not the default pass ran, so the swatch always matches _bgColor.
            _backgroundColorButton.BackColor = ColorTranslator.FromWin32(_bgColor);


            if (!_borderColorSet) //  If border color is already set then don't overwrite it
            {
                p = GetPluginProperty("{CDD0B36C-364A-48ce-AF09-209469B43365}");
                if (p != null)
                {
                    _borderColor = Convert.ToInt32(p.DefaultValue);
                }

                if (!_borderColorNoValue && !p.DefaultValue.Equals("-1"))
                {
                    _applyBorderCheckBox.Checked = true;
                }
            }

            _borderColorButton.BackColor = ColorTranslator.FromWin32(_borderColor);
        }

        /// <summary>
        /// Cancelling leaves both the swatch and _borderColor unchanged. The same colorDialog1
        /// serves both buttons, so it opens on the colour last picked with either button.
        /// </summary>
        private void _borderColorButton_Click(object sender, EventArgs e)
        {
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
        /// CheckedChanged also fires when SetPluginProperties changes Checked, so loading values
        /// also updates whether the button is enabled.
        /// </summary>
        private void _applyBGColorChackBox_CheckedChanged(object sender, EventArgs e)
        {
            _backgroundColorButton.Enabled = _applyBGColorCheckBox.Checked;
        }

        private void _applyBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _borderColorButton.Enabled = _applyBorderCheckBox.Checked;
        }

        /// <summary>
        /// Disposes the designer components before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: applies localised resources to the inherited controls and to these
        /// ones, wires the click and CheckedChanged handlers, and sets the stacking order with
        /// SetChildIndex.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordPredictionPluginPropertiesDialog));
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
            // WordPredictionPluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._applyBorderCheckBox);
            this.Controls.Add(this._borderColorButton);
            this.Controls.Add(this._applyBGColorCheckBox);
            this.Controls.Add(this._backgroundColorButton);
            this.Name = "WordPredictionPluginPropertiesDialog";
            this.Controls.SetChildIndex(this._backgroundColorButton, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._applyBGColorCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._borderColorButton, 0);
            this.Controls.SetChildIndex(this._applyBorderCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }
    }
}
