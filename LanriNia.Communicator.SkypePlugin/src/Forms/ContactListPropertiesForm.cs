/*
 * Dialog for editing six appearance options of the contact list and of the history-periods list: a
 * background color, a border color and a border thickness for each. The constructor fills the
 * controls from the page-level property list when the base class reports page properties for the
 * selected plugin, and otherwise from the display-level list. SetPluginProperties maps each
 * GUID-keyed value onto a checkbox or radio button plus a color button or combo box.
 * GetPluginProperties reads those same controls back into a list with one entry per GUID. A color
 * button's BackColor is itself the stored color, and the CheckedChanged handlers enable each color
 * button or combo only while its option is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.SkypePlugin.Forms
{
    public partial class ContactListPropertiesForm : PluginPropertiesDialog
    {
        public ContactListPropertiesForm(DisplayDocument DispDoc, IPlugin plugin,
                                              ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display,
                                              ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            InitializeComponent();
            // Page-level values take precedence over display-level values; _defaultModePage
            // records that the page list was the source.
            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                _defaultModePage = true;
                SetPluginProperties(_page);
            }
            else
            {
                SetPluginProperties(_display);
            }

            // SetPluginProperties leaves the thickness combo without a selection when its property
            // is default or absent; index 0 is picked so that a later switch to the custom radio
            // saves the first listed thickness rather than null.
            if (_borderThicknessComboBox.SelectedItem == null)
            {
                _borderThicknessComboBox.SelectedIndex = 0;
            }
            // The same fallback applies to the history-periods thickness combo.
            if (_historyPeriodsBorderThicknessComboBox.SelectedItem == null)
            {
                _historyPeriodsBorderThicknessComboBox.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Builds all six entries on every call, in a fixed order; an option that is not chosen is
        /// written as DefaultPluginPropertyValue rather than left out, so the next
        /// SetPluginProperties call unchecks it.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            var props = new List<PluginPropertyValue>();

            if (_contactListBgCheckBox.Checked)
            {
                // Colors are saved as the decimal string of the Win32 color integer, with red in
                // the low byte: pure red becomes "255" and pure blue "16711680".
                var contactListBgColor = ColorTranslator.ToWin32(_contactListBgColorButton.BackColor).ToString();
                props.Add(new PluginPropertyValue("{55E4BA53-1491-4E9F-99D6-F50BFE1A3F18}", contactListBgColor));
            }
            else
                props.Add(new PluginPropertyValue("{55E4BA53-1491-4E9F-99D6-F50BFE1A3F18}", DefaultPluginPropertyValue));

            if (_contactListBorderCheckBox.Checked)
            {
                var contactListBorderColor = ColorTranslator.ToWin32(_contactListBorderColorButton.BackColor).ToString();
                props.Add(new PluginPropertyValue("{50702DB6-836C-4A4A-95CE-8C3F492D3DD7}", contactListBorderColor));
            }
            else
                props.Add(new PluginPropertyValue("{50702DB6-836C-4A4A-95CE-8C3F492D3DD7}", DefaultPluginPropertyValue));

            if (_customBorderThicknessRB.Checked)
            {
                // The thickness is saved as the combo item text exactly as listed, and
                // SetPluginProperties selects it back by that same string.
                var borderThickness = (string)_borderThicknessComboBox.SelectedItem;
                props.Add(new PluginPropertyValue("{1D3E394D-51BA-4B88-B0AB-AC3D47F4848B}", borderThickness));
            }
            else
                props.Add(new PluginPropertyValue("{1D3E394D-51BA-4B88-B0AB-AC3D47F4848B}", DefaultPluginPropertyValue));

            if (_historyPeriodsListBgCheckBox.Checked)
            {
                var historyPeriodsContactListBgColor = ColorTranslator.ToWin32(_historyPeriodsListBgColorButton.BackColor).ToString();
                props.Add(new PluginPropertyValue("{A682817D-9762-4265-A31A-579AD17C16DC}", historyPeriodsContactListBgColor));
            }
            else
                props.Add(new PluginPropertyValue("{A682817D-9762-4265-A31A-579AD17C16DC}", DefaultPluginPropertyValue));

            if (_historyPeriodsBorderColorCheckbox.Checked)
            {
                var historyPeriodsContactListBorderColor = ColorTranslator.ToWin32(_historyPeriodsListBorderColorButton.BackColor).ToString();
                props.Add(new PluginPropertyValue("{9E70A4D9-8241-4223-8E14-6EF415829E53}", historyPeriodsContactListBorderColor));
            }
            else
                props.Add(new PluginPropertyValue("{9E70A4D9-8241-4223-8E14-6EF415829E53}", DefaultPluginPropertyValue));

            // Here the custom choice is read from _historyPeriodsBorderThicknessRB, the partner of
            // the radio whose handler toggles the combo.
            if (_historyPeriodsBorderThicknessRB.Checked)
            {
                var historyPeriodsBorderThickness = (string)_historyPeriodsBorderThicknessComboBox.SelectedItem;
                props.Add(new PluginPropertyValue("{4678959E-37CF-454C-8CBE-4BA520ADA6ED}", historyPeriodsBorderThickness));
            }
            else
                props.Add(new PluginPropertyValue("{4678959E-37CF-454C-8CBE-4BA520ADA6ED}", DefaultPluginPropertyValue));
           
            return props;
        }

        /// <summary>
        /// Applies each known id and ignores any other; ids missing from the list leave their
        /// controls in whatever state the designer or an earlier call left them.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {         
            foreach (var property in propertyList)
            {
                switch (property.Id)
                {
                    // Each case pairs one GUID with one option, and GetPluginProperties writes the
                    // same GUIDs, so changing one on only one side breaks the round trip.
                    case "{55E4BA53-1491-4E9F-99D6-F50BFE1A3F18}":
                        if (property.Value != DefaultPluginPropertyValue)
                        {
                            // Int32.Parse expects the decimal integer string written by
                            // GetPluginProperties and throws FormatException on anything else;
                            // FromWin32 turns "255" back into red.
                            _contactListBgColorButton.BackColor = ColorTranslator.FromWin32(Int32.Parse(property.Value));
                            // When this changes the checkbox state, its CheckedChanged handler
                            // enables the matching color button.
                            _contactListBgCheckBox.Checked = true;
                        }
                        else
                        {
                            _contactListBgCheckBox.Checked = false;
                        }
                        break;
                    case "{50702DB6-836C-4A4A-95CE-8C3F492D3DD7}":
                        if (property.Value != DefaultPluginPropertyValue)
                        {
                            _contactListBorderColorButton.BackColor = ColorTranslator.FromWin32(Int32.Parse(property.Value));
                            _contactListBorderCheckBox.Checked = true;
                        }
                        else
                        {
                            _contactListBorderCheckBox.Checked = false;
                        }
                        break;
                    case "{1D3E394D-51BA-4B88-B0AB-AC3D47F4848B}":
                        if (property.Value != DefaultPluginPropertyValue)
                        {
                            // SelectedItem changes only when the string matches one of the combo's
                            // items; otherwise the previous selection stays.
                            _borderThicknessComboBox.SelectedItem = property.Value;
                            // Checking this radio unchecks its partner in the same panel, and the
                            // partner's handler then enables the thickness combo.
                            _customBorderThicknessRB.Checked = true;
                        }
                        else
                        {
                            // Unchecking this radio does not check its partner, which keeps its
                            // own state; the designer starts the partner as checked.
                            _customBorderThicknessRB.Checked = false;
                        }
                        break;
                    case "{A682817D-9762-4265-A31A-579AD17C16DC}":
                        if (property.Value != DefaultPluginPropertyValue)
                        {
                            _historyPeriodsListBgColorButton.BackColor = ColorTranslator.FromWin32(Int32.Parse(property.Value));
                            _historyPeriodsListBgCheckBox.Checked = true;
                        }
                        else
                        {
                            _historyPeriodsListBgCheckBox.Checked = false;
                        }
                        break;
                    case "{9E70A4D9-8241-4223-8E14-6EF415829E53}":
                        if (property.Value != DefaultPluginPropertyValue)
                        {
                            _historyPeriodsListBorderColorButton.BackColor = ColorTranslator.FromWin32(Int32.Parse(property.Value));
                            _historyPeriodsBorderColorCheckbox.Checked = true;
                        }
                        else
                        {
                            _historyPeriodsBorderColorCheckbox.Checked = false;
                        }
                        break;
                    case "{4678959E-37CF-454C-8CBE-4BA520ADA6ED}":
                        if (property.Value != DefaultPluginPropertyValue)
                        {
                            _historyPeriodsBorderThicknessComboBox.SelectedItem = property.Value;
                            // As with the contact-list pair, checking this radio unchecks
                            // _historyPeriodsButtonBorderThicnessRB, whose handler enables the
                            // combo.
                            _historyPeriodsBorderThicknessRB.Checked = true;
                        }
                        else
                        {
                            _historyPeriodsBorderThicknessRB.Checked = false;
                        }
                        break;
                }
            }
        }
      
        /// <summary>
        /// All four color buttons share colorDialog1, and only an OK result replaces the button's
        /// BackColor, the value GetPluginProperties saves; Cancel keeps the old color.
        /// </summary>
        private void ContactListBorderColorButtonClick(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                _contactListBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void ContactListBgColorButtonClick(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                _contactListBgColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void ButtonBorderThicnessRbCheckedChanged(object sender, EventArgs e)
        {
            // The combo is usable only while _buttonBorderThicnessRB is unchecked, that is, while
            // its partner _customBorderThicknessRB is the chosen one.
            _borderThicknessComboBox.Enabled = !_buttonBorderThicnessRB.Checked;
        }

        private void ContactListBorderCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            // A color button is clickable only while its checkbox is on, which is also the only
            // case in which GetPluginProperties saves its color.
            _contactListBorderColorButton.Enabled = _contactListBorderCheckBox.Checked;
        }

        private void ContactListBgCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            _contactListBgColorButton.Enabled = _contactListBgCheckBox.Checked;
        }

        private void _historyPeriodsListBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                _historyPeriodsListBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void _historyPeriodsListBgColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                _historyPeriodsListBgColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void _historyPeriodsButtonBorderThicnessRB_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors ButtonBorderThicnessRbCheckedChanged for the history-periods thickness pair.
            _historyPeriodsBorderThicknessComboBox.Enabled = !_historyPeriodsButtonBorderThicnessRB.Checked;
        }

        private void _historyPeriodsBorderColorCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            _historyPeriodsListBorderColorButton.Enabled = _historyPeriodsBorderColorCheckbox.Checked;
        }

        private void _historyPeriodsListBgCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _historyPeriodsListBgColorButton.Enabled = _historyPeriodsListBgCheckBox.Checked;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from a finalizer, so the component container
            // is released only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactListPropertiesForm));
            this._borderThicknessComboBox = new System.Windows.Forms.ComboBox();
            this._buttonBorderThicnessRB = new System.Windows.Forms.RadioButton();
            this._customBorderThicknessRB = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this._contactListBorderColorButton = new System.Windows.Forms.Button();
            this._contactListBgColorButton = new System.Windows.Forms.Button();
            this._contactListBorderCheckBox = new System.Windows.Forms.CheckBox();
            this._contactListBgCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._historyPeriodsBorderColorCheckbox = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._historyPeriodsListBgCheckBox = new System.Windows.Forms.CheckBox();
            this._historyPeriodsListBgColorButton = new System.Windows.Forms.Button();
            this._historyPeriodsListBorderColorButton = new System.Windows.Forms.Button();
            this._historyPeriodsBorderThicknessRB = new System.Windows.Forms.RadioButton();
            this._historyPeriodsButtonBorderThicnessRB = new System.Windows.Forms.RadioButton();
            this._historyPeriodsBorderThicknessComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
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
            // _borderThicknessComboBox
            // 
            this._borderThicknessComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this._borderThicknessComboBox, "_borderThicknessComboBox");
            this._borderThicknessComboBox.FormattingEnabled = true;
            this._borderThicknessComboBox.Items.AddRange(new object[] {
            resources.GetString("_borderThicknessComboBox.Items"),
            resources.GetString("_borderThicknessComboBox.Items1"),
            resources.GetString("_borderThicknessComboBox.Items2"),
            resources.GetString("_borderThicknessComboBox.Items3"),
            resources.GetString("_borderThicknessComboBox.Items4"),
            resources.GetString("_borderThicknessComboBox.Items5"),
            resources.GetString("_borderThicknessComboBox.Items6"),
            resources.GetString("_borderThicknessComboBox.Items7"),
            resources.GetString("_borderThicknessComboBox.Items8"),
            resources.GetString("_borderThicknessComboBox.Items9"),
            resources.GetString("_borderThicknessComboBox.Items10"),
            resources.GetString("_borderThicknessComboBox.Items11"),
            resources.GetString("_borderThicknessComboBox.Items12"),
            resources.GetString("_borderThicknessComboBox.Items13"),
            resources.GetString("_borderThicknessComboBox.Items14")});
            this._borderThicknessComboBox.Name = "_borderThicknessComboBox";
            // 
            // _buttonBorderThicnessRB
            // 
            this._buttonBorderThicnessRB.Checked = true;
            resources.ApplyResources(this._buttonBorderThicnessRB, "_buttonBorderThicnessRB");
            this._buttonBorderThicnessRB.Name = "_buttonBorderThicnessRB";
            this._buttonBorderThicnessRB.TabStop = true;
            this._buttonBorderThicnessRB.UseVisualStyleBackColor = true;
            this._buttonBorderThicnessRB.CheckedChanged += new System.EventHandler(this.ButtonBorderThicnessRbCheckedChanged);
            // 
            // _customBorderThicknessRB
            // 
            resources.ApplyResources(this._customBorderThicknessRB, "_customBorderThicknessRB");
            this._customBorderThicknessRB.Name = "_customBorderThicknessRB";
            this._customBorderThicknessRB.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._customBorderThicknessRB);
            this.panel1.Controls.Add(this._buttonBorderThicnessRB);
            this.panel1.Controls.Add(this._borderThicknessComboBox);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // _contactListBorderColorButton
            // 
            resources.ApplyResources(this._contactListBorderColorButton, "_contactListBorderColorButton");
            this._contactListBorderColorButton.Name = "_contactListBorderColorButton";
            this._contactListBorderColorButton.UseVisualStyleBackColor = true;
            this._contactListBorderColorButton.Click += new System.EventHandler(this.ContactListBorderColorButtonClick);
            // 
            // _contactListBgColorButton
            // 
            resources.ApplyResources(this._contactListBgColorButton, "_contactListBgColorButton");
            this._contactListBgColorButton.Name = "_contactListBgColorButton";
            this._contactListBgColorButton.UseVisualStyleBackColor = true;
            this._contactListBgColorButton.Click += new System.EventHandler(this.ContactListBgColorButtonClick);
            // 
            // _contactListBorderCheckBox
            // 
            resources.ApplyResources(this._contactListBorderCheckBox, "_contactListBorderCheckBox");
            this._contactListBorderCheckBox.Name = "_contactListBorderCheckBox";
            this._contactListBorderCheckBox.UseVisualStyleBackColor = true;
            this._contactListBorderCheckBox.CheckedChanged += new System.EventHandler(this.ContactListBorderCheckBoxCheckedChanged);
            // 
            // _contactListBgCheckBox
            // 
            resources.ApplyResources(this._contactListBgCheckBox, "_contactListBgCheckBox");
            this._contactListBgCheckBox.Name = "_contactListBgCheckBox";
            this._contactListBgCheckBox.UseVisualStyleBackColor = true;
            this._contactListBgCheckBox.CheckedChanged += new System.EventHandler(this.ContactListBgCheckBoxCheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._contactListBgCheckBox);
            this.groupBox1.Controls.Add(this._contactListBorderCheckBox);
            this.groupBox1.Controls.Add(this._contactListBgColorButton);
            this.groupBox1.Controls.Add(this._contactListBorderColorButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // _historyPeriodsBorderColorCheckbox
            // 
            resources.ApplyResources(this._historyPeriodsBorderColorCheckbox, "_historyPeriodsBorderColorCheckbox");
            this._historyPeriodsBorderColorCheckbox.Name = "_historyPeriodsBorderColorCheckbox";
            this._historyPeriodsBorderColorCheckbox.UseVisualStyleBackColor = true;
            this._historyPeriodsBorderColorCheckbox.CheckedChanged += new System.EventHandler(this._historyPeriodsBorderColorCheckbox_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._historyPeriodsListBgCheckBox);
            this.groupBox3.Controls.Add(this._historyPeriodsBorderColorCheckbox);
            this.groupBox3.Controls.Add(this._historyPeriodsListBgColorButton);
            this.groupBox3.Controls.Add(this._historyPeriodsListBorderColorButton);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // _historyPeriodsListBgCheckBox
            // 
            resources.ApplyResources(this._historyPeriodsListBgCheckBox, "_historyPeriodsListBgCheckBox");
            this._historyPeriodsListBgCheckBox.Name = "_historyPeriodsListBgCheckBox";
            this._historyPeriodsListBgCheckBox.UseVisualStyleBackColor = true;
            this._historyPeriodsListBgCheckBox.CheckedChanged += new System.EventHandler(this._historyPeriodsListBgCheckBox_CheckedChanged);
            // 
            // _historyPeriodsListBgColorButton
            // 
            resources.ApplyResources(this._historyPeriodsListBgColorButton, "_historyPeriodsListBgColorButton");
            this._historyPeriodsListBgColorButton.Name = "_historyPeriodsListBgColorButton";
            this._historyPeriodsListBgColorButton.UseVisualStyleBackColor = true;
            this._historyPeriodsListBgColorButton.Click += new System.EventHandler(this._historyPeriodsListBgColorButton_Click);
            // 
            // _historyPeriodsListBorderColorButton
            // 
            resources.ApplyResources(this._historyPeriodsListBorderColorButton, "_historyPeriodsListBorderColorButton");
            this._historyPeriodsListBorderColorButton.Name = "_historyPeriodsListBorderColorButton";
            this._historyPeriodsListBorderColorButton.UseVisualStyleBackColor = true;
            this._historyPeriodsListBorderColorButton.Click += new System.EventHandler(this._historyPeriodsListBorderColorButton_Click);
            // 
            // _historyPeriodsBorderThicknessRB
            // 
            resources.ApplyResources(this._historyPeriodsBorderThicknessRB, "_historyPeriodsBorderThicknessRB");
            this._historyPeriodsBorderThicknessRB.Name = "_historyPeriodsBorderThicknessRB";
            this._historyPeriodsBorderThicknessRB.UseVisualStyleBackColor = true;
            // 
            // _historyPeriodsButtonBorderThicnessRB
            // 
            this._historyPeriodsButtonBorderThicnessRB.Checked = true;
            resources.ApplyResources(this._historyPeriodsButtonBorderThicnessRB, "_historyPeriodsButtonBorderThicnessRB");
            this._historyPeriodsButtonBorderThicnessRB.Name = "_historyPeriodsButtonBorderThicnessRB";
            this._historyPeriodsButtonBorderThicnessRB.TabStop = true;
            this._historyPeriodsButtonBorderThicnessRB.UseVisualStyleBackColor = true;
            this._historyPeriodsButtonBorderThicnessRB.CheckedChanged += new System.EventHandler(this._historyPeriodsButtonBorderThicnessRB_CheckedChanged);
            // 
            // _historyPeriodsBorderThicknessComboBox
            // 
            this._historyPeriodsBorderThicknessComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this._historyPeriodsBorderThicknessComboBox, "_historyPeriodsBorderThicknessComboBox");
            this._historyPeriodsBorderThicknessComboBox.FormattingEnabled = true;
            this._historyPeriodsBorderThicknessComboBox.Items.AddRange(new object[] {
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items1"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items2"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items3"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items4"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items5"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items6"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items7"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items8"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items9"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items10"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items11"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items12"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items13"),
            resources.GetString("_historyPeriodsBorderThicknessComboBox.Items14")});
            this._historyPeriodsBorderThicknessComboBox.Name = "_historyPeriodsBorderThicknessComboBox";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.panel2);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._historyPeriodsBorderThicknessRB);
            this.panel2.Controls.Add(this._historyPeriodsButtonBorderThicnessRB);
            this.panel2.Controls.Add(this._historyPeriodsBorderThicknessComboBox);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.groupBox3);
            this.groupBox5.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox1);
            this.groupBox6.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // ContactListPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Name = "ContactListPropertiesForm";
            this.Controls.SetChildIndex(this.groupBox5, 0);
            this.Controls.SetChildIndex(this.groupBox6, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
