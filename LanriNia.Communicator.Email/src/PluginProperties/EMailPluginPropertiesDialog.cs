/*
 * Partial Windows Forms dialog for email plugin settings: four colours, each turned on by its own
 * checkbox, plus a hide-read-status checkbox and a text-or-icon status radio pair.
 * SetPluginProperties loads a list of id/value pairs into the fields and controls, and
 * GetPluginProperties reads the controls back into a new list. A colour travels as the decimal
 * string of a Win32 colour integer, and "-1" marks it as switched off. Each colour is held both in
 * a button's BackColor and in an int field. The click handlers keep the two in step, and saving
 * reads the button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.PluginProperties
{
    public partial class EMailPluginPropertiesDialog : PluginPropertiesDialog
    {
        /// <summary>
        /// This is the method that will pass to the caller the list of individual property values that are handled by this dialog.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            // Built fresh on each call. Each of the four colour ids always gets an entry, but the
            // two boolean ids get one only when they differ from their defaults.
            List<PluginPropertyValue> tmpPropertyValueList = new List<PluginPropertyValue>();

            // this does not seem very elegant, but without adding a new property type, there is no
            // other way to flag this property as null so that it can be cleared out for this chat.
            string colorVal;
            if (_applyBGcolorCheckBox.Checked)
            {
                // ToWin32 puts red in the low byte, then green, then blue, so pure red (255,0,0)
                // gives "255" and pure blue gives "16711680". Alpha is dropped and the result is
                // never negative, so it cannot clash with "-1". The value comes from the button's
                // BackColor, not from _bgColor.
                colorVal = ColorTranslator.ToWin32(this._backgroundColorButton.BackColor).ToString();
                tmpPropertyValueList.Add(new PluginPropertyValue("{AFDEC17B-6A86-45ff-A8F0-1B6C4D219BBD}", colorVal));
            }
            else
            {
                tmpPropertyValueList.Add(new PluginPropertyValue("{AFDEC17B-6A86-45ff-A8F0-1B6C4D219BBD}", "-1"));
            }

            if (_applyForeGroundCheckBox.Checked)
            {
                colorVal = ColorTranslator.ToWin32(this._foregroundColorBtn.BackColor).ToString();
                tmpPropertyValueList.Add(new PluginPropertyValue("{C35B5667-0E74-4490-98F2-E76FBDD7B767}", colorVal));
            }
            else
            {
                tmpPropertyValueList.Add(new PluginPropertyValue("{C35B5667-0E74-4490-98F2-E76FBDD7B767}", "-1"));
            }

            // The attachment colours follow the same pattern. Each id here must match the id
            // tested in SetPluginProperties or the value will not load back.
            if (_attachmentUseFGCheckBox.Checked)
            {
                colorVal = ColorTranslator.ToWin32(this._attachmentForegroundButton.BackColor).ToString();
                tmpPropertyValueList.Add(new PluginPropertyValue("{B3C65BD6-EE06-4fb5-A710-2FD1CE12256E}", colorVal));
            }
            else
            {
                tmpPropertyValueList.Add(new PluginPropertyValue("{B3C65BD6-EE06-4fb5-A710-2FD1CE12256E}", "-1"));
            }

            if (_attachmentUseBGCheckBox.Checked)
            {
                colorVal = ColorTranslator.ToWin32(this._attachmentBackgroundButton.BackColor).ToString();
                tmpPropertyValueList.Add(new PluginPropertyValue("{48422E49-8F91-4c04-8957-8AC6565A7A38}", colorVal));
            }
            else
            {
                tmpPropertyValueList.Add(new PluginPropertyValue("{48422E49-8F91-4c04-8957-8AC6565A7A38}", "-1"));
            }

            // When the base dialog returns null for this id, the setting is left out of the list
            // altogether.
            IPluginProperty hideReadStatusProperty = this.GetPluginProperty("{1978632D-5A9E-43c7-B9A5-B5D527CA8E66}");
            if (hideReadStatusProperty != null)
            {
                // bool.ToString gives "True" or "False", and this is compared case-sensitively
                // with the default text. With a default of "False", an unticked box adds nothing
                // and a ticked box adds "True".
                if (string.Compare(this._hideReadStatusCheckBox.Checked.ToString(), hideReadStatusProperty.DefaultValue) != 0)
                    tmpPropertyValueList.Add(new PluginPropertyValue("{1978632D-5A9E-43c7-B9A5-B5D527CA8E66}", this._hideReadStatusCheckBox.Checked.ToString()));
            }

            hideReadStatusProperty = null;
            // The same variable is reused here for the status display property.
            hideReadStatusProperty = this.GetPluginProperty("{2866E2EE-BC42-4bb1-B8A9-AFE9612628E0}");
            if (hideReadStatusProperty != null)
            {
                // Only the text radio button is saved. The icon button shares panel1 with it, so
                // its state follows from this one.
                if (string.Compare(this._displayAsTextRB.Checked.ToString(), hideReadStatusProperty.DefaultValue) != 0)
                    tmpPropertyValueList.Add(new PluginPropertyValue("{2866E2EE-BC42-4bb1-B8A9-AFE9612628E0}", this._displayAsTextRB.Checked.ToString()));
            }

            return tmpPropertyValueList;
        }

        /// <summary>
        /// This method will pass to the PluginPropertiesDialog class the list of individual property values that are handled by this dialog.
        /// Add handling for new values inside its foreach loop.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            // Ids not tested below are ignored. If an id appears more than once, the last entry
            // wins for the controls.
            foreach (PluginPropertyValue tmpPropertyValue in propertyList)
            {
                if (tmpPropertyValue.Id.Equals("{AFDEC17B-6A86-45ff-A8F0-1B6C4D219BBD}"))
                {
                    // A number fills the field, sets the "Set" flag and ticks the box. "-1" sets
                    // the "NoValue" flag and unticks it. Both flags are checked by the default
                    // step after the loop. Any other non-numeric text makes Convert.ToInt32 throw.
                    if (!tmpPropertyValue.Value.Equals("-1"))
                    {
                        this._bgColor = Convert.ToInt32(tmpPropertyValue.Value);
                        _bgcolorSet = true;
                        // Changing Checked raises the matching CheckedChanged handler, which
                        // enables or disables the colour button.
                        _applyBGcolorCheckBox.Checked = true;
                    }
                    else
                    {
                        _bgcolorNoValue = true;
                        _applyBGcolorCheckBox.Checked = false;
                    }
                }
                else if (tmpPropertyValue.Id.Equals("{C35B5667-0E74-4490-98F2-E76FBDD7B767}"))
                {
                    if (!tmpPropertyValue.Value.Equals("-1"))
                    {
                        this._foreColor = Convert.ToInt32(tmpPropertyValue.Value);
                        _foreColorSet = true;
                        _applyForeGroundCheckBox.Checked = true;
                    }
                    else
                    {
                        _foregroundColorNoValue = true;
                        _applyForeGroundCheckBox.Checked = false;
                    }
                }
                else if (tmpPropertyValue.Id.Equals("{48422E49-8F91-4c04-8957-8AC6565A7A38}"))
                {
                    if (!tmpPropertyValue.Value.Equals("-1"))
                    {
                        _attBackCOlor = Convert.ToInt32(tmpPropertyValue.Value);
                        _attBgColorSet = true;
                        _attachmentUseBGCheckBox.Checked = true;
                    } else
                    {
                        _attBgColorNoValue = true;
                        _attachmentUseBGCheckBox.Checked = false;
                    }
                }
                else if (tmpPropertyValue.Id.Equals("{B3C65BD6-EE06-4fb5-A710-2FD1CE12256E}"))
                {
                    if (!tmpPropertyValue.Value.Equals("-1"))
                    {
                        _attForeColor = Convert.ToInt32(tmpPropertyValue.Value);
                        _attFgColorSet = true;
                        _attachmentUseFGCheckBox.Checked = true;
                    }
                    else
                    {
                        _attFgColorNoValue = true;
                        _attachmentUseFGCheckBox.Checked = false;
                    }
                }
                else if (tmpPropertyValue.Id.Equals("{1978632D-5A9E-43c7-B9A5-B5D527CA8E66}"))
                {
                    // An empty value leaves the checkbox as it is. Otherwise Convert.ToBoolean
                    // accepts "True" or "False" in any letter case and throws on other text.
                    if (!tmpPropertyValue.Value.Equals(""))
                        this._hideReadStatusCheckBox.Checked = Convert.ToBoolean(tmpPropertyValue.Value);
                }
                else if (tmpPropertyValue.Id.Equals("{2866E2EE-BC42-4bb1-B8A9-AFE9612628E0}"))
                {
                    // Setting this radio button to true clears the icon button in panel1. Setting
                    // it to false leaves the icon button unchanged.
                    if (!tmpPropertyValue.Value.Equals(""))
                        this._displayAsTextRB.Checked = Convert.ToBoolean(tmpPropertyValue.Value);
                }
            }

            IPluginProperty prop;
            // get the default values
            if (!_bgcolorSet)
            {
                // Reached whenever no saved number was read, including after a "-1". The field
                // then takes the default, so a later tick of the box shows the default colour on
                // the button.
                prop = this.GetPluginProperty("{AFDEC17B-6A86-45ff-A8F0-1B6C4D219BBD}");
                if (prop != null)
                {
                    this._bgColor = Convert.ToInt32(prop.DefaultValue);
                }

                // Only reached when no saved colour was read.
                if (prop != null && !_bgcolorNoValue && !prop.DefaultValue.Equals("-1"))
                {
                    // Only when the list had no entry at all and the default is a real colour: the
                    // box is unticked, so the default is shown on the button but not applied.
                    _applyBGcolorCheckBox.Checked = false;
                }
            }

            // Runs whatever the source. If the list had no number and the base returned no
            // property, the field keeps its previous value.
            this._backgroundColorButton.BackColor = ColorTranslator.FromWin32(_bgColor);

            // The attachment and foreground colours repeat the same default steps with their own
            // flags.
            if (!_attBgColorSet)
            {
                prop = this.GetPluginProperty("{48422E49-8F91-4c04-8957-8AC6565A7A38}");
                if (prop != null)
                {
                    this._attBackCOlor = Convert.ToInt32(prop.DefaultValue);
                }

                if (prop != null && !_attBgColorNoValue && !prop.DefaultValue.Equals("-1"))
                {
                    _attachmentUseBGCheckBox.Checked = false;
                }
            }

            _attachmentBackgroundButton.BackColor = ColorTranslator.FromWin32(_attBackCOlor);

            if (!_attFgColorSet)
            {
                prop = this.GetPluginProperty("{B3C65BD6-EE06-4fb5-A710-2FD1CE12256E}");
                if (prop != null)
                {
                    this._attForeColor = Convert.ToInt32(prop.DefaultValue);
                }

                if (prop != null && !_attFgColorNoValue && !prop.DefaultValue.Equals("-1"))
                {
                    _attachmentUseFGCheckBox.Checked = false;
                }
            }

            _attachmentForegroundButton.BackColor = ColorTranslator.FromWin32(_attForeColor);

            if (!_foreColorSet)
            {
                prop = this.GetPluginProperty("{C35B5667-0E74-4490-98F2-E76FBDD7B767}");
                if (prop != null)
                {
                    this._foreColor = Convert.ToInt32(prop.DefaultValue);
                }

                if (prop != null && !_foregroundColorNoValue && !prop.DefaultValue.Equals("-1"))
                {
                    _applyForeGroundCheckBox.Checked = false;
                }
            }

            this._foregroundColorBtn.BackColor = ColorTranslator.FromWin32(_foreColor);
        }


        private void _backgroundColorButton_Click(object sender, EventArgs e)
        {
            // All four colour buttons share colorDialog1, and it keeps its Color, so each opens on
            // the last colour chosen in any of them.
            DialogResult responseResult = this.colorDialog1.ShowDialog();

            // Cancel leaves both the button and the field unchanged. On OK both are updated, so
            // the button GetPluginProperties reads agrees with _bgColor.
            if (responseResult == DialogResult.OK)
            {
                this._backgroundColorButton.BackColor = this.colorDialog1.Color;
                this._bgColor = ColorTranslator.ToWin32(this.colorDialog1.Color);
            }
        }

        private void _foregroundColorBtn_Click(object sender, EventArgs e)
        {
            // Same shared-dialog steps as the background button, for the foreground colour.
            DialogResult responseResult = this.colorDialog1.ShowDialog();

            if (responseResult == DialogResult.OK)
            {
                this._foregroundColorBtn.BackColor = this.colorDialog1.Color;
                this._foreColor = ColorTranslator.ToWin32(this.colorDialog1.Color);
            }
        }

        private void _applyBGcolorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only a ticked box lets its colour be picked. SetPluginProperties triggers this
            // handler whenever it changes the Checked state.
            this._backgroundColorButton.Enabled = this._applyBGcolorCheckBox.Checked;
        }

        private void _appluForeGroundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for the foreground colour button.
            this._foregroundColorBtn.Enabled = this._applyForeGroundCheckBox.Checked;
        }

        private void _attachmentUseBGCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for the attachment background button.
            this._attachmentBackgroundButton.Enabled = this._attachmentUseBGCheckBox.Checked;
        }

        private void _attachmentUseFGCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for the attachment foreground button.
            this._attachmentForegroundButton.Enabled = this._attachmentUseFGCheckBox.Checked;
        }

        private void _attachmentBackgroundButton_Click(object sender, EventArgs e)
        {
            // The shared dialog again. A cancelled pick leaves _attBackCOlor and the button as
            // they were.
            DialogResult responseResult = this.colorDialog1.ShowDialog();

            if (responseResult == DialogResult.OK)
            {
                this._attachmentBackgroundButton.BackColor = this.colorDialog1.Color;
                this._attBackCOlor = ColorTranslator.ToWin32(this.colorDialog1.Color);
            }
        }

        private void _attachmentForegroundButton_Click(object sender, EventArgs e)
        {
            // The shared dialog again, for the attachment foreground colour, keeping _attForeColor
            // in step with the button.
            DialogResult responseResult = this.colorDialog1.ShowDialog();

            if (responseResult == DialogResult.OK)
            {
                this._attachmentForegroundButton.BackColor = this.colorDialog1.Color;
                this._attForeColor = ColorTranslator.ToWin32(this.colorDialog1.Color);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, when disposing is
            // true, and before the base dialog releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EMailPluginPropertiesDialog));
            this._hideReadStatusCheckBox = new System.Windows.Forms.CheckBox();
            this._displayAsTextRB = new System.Windows.Forms.RadioButton();
            this._displayStatusAsIconRB = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this._foregroundColorBtn = new System.Windows.Forms.Button();
            this._applyBGcolorCheckBox = new System.Windows.Forms.CheckBox();
            this._backgroundColorButton = new System.Windows.Forms.Button();
            this._applyForeGroundCheckBox = new System.Windows.Forms.CheckBox();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider4 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._attachmentUseFGCheckBox = new System.Windows.Forms.CheckBox();
            this._attachmentForegroundButton = new System.Windows.Forms.Button();
            this._attachmentBackgroundButton = new System.Windows.Forms.Button();
            this._attachmentUseBGCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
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
            this._applyIndividualRB.TabStop = false;
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _hideReadStatusCheckBox
            // 
            resources.ApplyResources(this._hideReadStatusCheckBox, "_hideReadStatusCheckBox");
            this._hideReadStatusCheckBox.Name = "_hideReadStatusCheckBox";
            this._hideReadStatusCheckBox.UseVisualStyleBackColor = true;
            // 
            // _displayAsTextRB
            // 
            resources.ApplyResources(this._displayAsTextRB, "_displayAsTextRB");
            this._displayAsTextRB.Name = "_displayAsTextRB";
            this._displayAsTextRB.UseVisualStyleBackColor = true;
            // 
            // _displayStatusAsIconRB
            // 
            this._displayStatusAsIconRB.Checked = true;
            resources.ApplyResources(this._displayStatusAsIconRB, "_displayStatusAsIconRB");
            this._displayStatusAsIconRB.Name = "_displayStatusAsIconRB";
            this._displayStatusAsIconRB.TabStop = true;
            this._displayStatusAsIconRB.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this._displayStatusAsIconRB);
            this.panel1.Controls.Add(this._displayAsTextRB);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._applyIndividualRB);
            this.panel2.Controls.Add(this._applyToAllRB);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // _foregroundColorBtn
            // 
            resources.ApplyResources(this._foregroundColorBtn, "_foregroundColorBtn");
            this._foregroundColorBtn.Name = "_foregroundColorBtn";
            this._foregroundColorBtn.UseVisualStyleBackColor = true;
            this._foregroundColorBtn.Click += new System.EventHandler(this._foregroundColorBtn_Click);
            // 
            // _applyBGcolorCheckBox
            // 
            resources.ApplyResources(this._applyBGcolorCheckBox, "_applyBGcolorCheckBox");
            this._applyBGcolorCheckBox.Name = "_applyBGcolorCheckBox";
            this._applyBGcolorCheckBox.UseVisualStyleBackColor = true;
            this._applyBGcolorCheckBox.CheckedChanged += new System.EventHandler(this._applyBGcolorCheckBox_CheckedChanged);
            // 
            // _backgroundColorButton
            // 
            resources.ApplyResources(this._backgroundColorButton, "_backgroundColorButton");
            this._backgroundColorButton.Name = "_backgroundColorButton";
            this._backgroundColorButton.UseVisualStyleBackColor = true;
            this._backgroundColorButton.Click += new System.EventHandler(this._backgroundColorButton_Click);
            // 
            // _applyForeGroundCheckBox
            // 
            resources.ApplyResources(this._applyForeGroundCheckBox, "_applyForeGroundCheckBox");
            this._applyForeGroundCheckBox.Name = "_applyForeGroundCheckBox";
            this._applyForeGroundCheckBox.UseVisualStyleBackColor = true;
            this._applyForeGroundCheckBox.CheckedChanged += new System.EventHandler(this._appluForeGroundCheckBox_CheckedChanged);
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // labelWithDivider4
            // 
            this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider4.Gap = 10;
            resources.ApplyResources(this.labelWithDivider4, "labelWithDivider4");
            this.labelWithDivider4.Name = "labelWithDivider4";
            // 
            // _attachmentUseFGCheckBox
            // 
            resources.ApplyResources(this._attachmentUseFGCheckBox, "_attachmentUseFGCheckBox");
            this._attachmentUseFGCheckBox.Name = "_attachmentUseFGCheckBox";
            this._attachmentUseFGCheckBox.UseVisualStyleBackColor = true;
            this._attachmentUseFGCheckBox.CheckedChanged += new System.EventHandler(this._attachmentUseFGCheckBox_CheckedChanged);
            // 
            // _attachmentForegroundButton
            // 
            resources.ApplyResources(this._attachmentForegroundButton, "_attachmentForegroundButton");
            this._attachmentForegroundButton.Name = "_attachmentForegroundButton";
            this._attachmentForegroundButton.UseVisualStyleBackColor = true;
            this._attachmentForegroundButton.Click += new System.EventHandler(this._attachmentForegroundButton_Click);
            // 
            // _attachmentBackgroundButton
            // 
            resources.ApplyResources(this._attachmentBackgroundButton, "_attachmentBackgroundButton");
            this._attachmentBackgroundButton.Name = "_attachmentBackgroundButton";
            this._attachmentBackgroundButton.UseVisualStyleBackColor = true;
            this._attachmentBackgroundButton.Click += new System.EventHandler(this._attachmentBackgroundButton_Click);
            // 
            // _attachmentUseBGCheckBox
            // 
            resources.ApplyResources(this._attachmentUseBGCheckBox, "_attachmentUseBGCheckBox");
            this._attachmentUseBGCheckBox.Name = "_attachmentUseBGCheckBox";
            this._attachmentUseBGCheckBox.UseVisualStyleBackColor = true;
            this._attachmentUseBGCheckBox.CheckedChanged += new System.EventHandler(this._attachmentUseBGCheckBox_CheckedChanged);
            // 
            // EMailPluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelWithDivider4);
            this.Controls.Add(this._attachmentUseFGCheckBox);
            this.Controls.Add(this._attachmentForegroundButton);
            this.Controls.Add(this._attachmentBackgroundButton);
            this.Controls.Add(this._attachmentUseBGCheckBox);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._hideReadStatusCheckBox);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this._applyForeGroundCheckBox);
            this.Controls.Add(this._foregroundColorBtn);
            this.Controls.Add(this._backgroundColorButton);
            this.Controls.Add(this._applyBGcolorCheckBox);
            this.Name = "EMailPluginPropertiesDialog";
            this.Controls.SetChildIndex(this._applyBGcolorCheckBox, 0);
            this.Controls.SetChildIndex(this._backgroundColorButton, 0);
            this.Controls.SetChildIndex(this._foregroundColorBtn, 0);
            this.Controls.SetChildIndex(this._applyForeGroundCheckBox, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this._hideReadStatusCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider3, 0);
            this.Controls.SetChildIndex(this._attachmentUseBGCheckBox, 0);
            this.Controls.SetChildIndex(this._attachmentBackgroundButton, 0);
            this.Controls.SetChildIndex(this._attachmentForegroundButton, 0);
            this.Controls.SetChildIndex(this._attachmentUseFGCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider4, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


       
    }
}
