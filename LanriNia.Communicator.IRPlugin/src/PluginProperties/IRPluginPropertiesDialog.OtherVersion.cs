/*
 * A Windows Forms properties dialog for the IR plugin that lets the user override twelve colours:
 * background, border and text for each of the unrecorded, disabled, multi-command and
 * selected-remote groups. Each colour has a checkbox paired with a button, and the button's
 * BackColor holds the chosen colour. SetPluginProperties resets every pair to unchecked with its
 * default colour and then applies matching property IDs from a list. GetPluginProperties reads the
 * pairs back as twelve ID/value entries, storing each colour as a decimal Win32 integer string, or
 * the PROPERTY_NOT_SET sentinel when its box is unchecked. The constructor picks the page-level or
 * display-level list to load from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.IRPlugin.IRComms.Communication;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.IRPlugin.UserInterface;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin.PluginProperties
{
    public partial class IRPluginPropertiesDialog : PluginPropertiesDialog
    {
        /// <summary>
        /// Sets the "not set" sentinel that GetPluginProperties writes for unchecked colours and
        /// that SetPluginProperties compares against. ColorTranslator.ToWin32 packs a colour as R +
        /// G*256 + B*65536, so a real colour always falls in 0..16777215 and can never be "-1". The
        /// sentinel therefore cannot collide with a stored colour. Because it is set in the static
        /// constructor, it is in place before any instance is built.
        /// </summary>
        static IRPluginPropertiesDialog()
        {
            PROPERTY_NOT_SET = "-1";
        }
        /// <summary>
        /// InitializeComponent must run before SetPluginProperties, because it creates the
        /// checkboxes and buttons that SetPluginProperties writes to. The ref lists are handed to
        /// the base class, which stores them as _page and _display.
        /// </summary>
        public IRPluginPropertiesDialog(DisplayDocument document, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(document, plugin, ref page, ref display, ref propertiesAllPages)
        {
            InitializeComponent();
            // If the page-level list passes HasPagePropertiesFromSelectedPlugin, its values are
            // loaded and _defaultModePage is set. Otherwise the display-level list fills the
            // controls and _defaultModePage is left untouched.
            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                this.SetPluginProperties(_page);
                _defaultModePage = true;
            }
            else
            {
                this.SetPluginProperties(_display);
            }
        }

        /// <summary>
        /// Builds the list the base class receives when properties are collected. It always holds
        /// exactly twelve entries, one per colour, in a fixed order: unrecorded, disabled,
        /// multi-command, then selected remote, each as background, border, text. Every colour ID
        /// is written whether or not its box is checked, so an unchecked colour is stored
        /// explicitly as the sentinel rather than left out.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> propList = new List<PluginPropertyValue>();
            // Local alias for the sentinel, used in each else branch below.
            String nullString = PROPERTY_NOT_SET;

            String newColor;
            // Worked example: with the box checked and the button's BackColor at pure red
            // (255,0,0), ToWin32 gives 255 and the entry's value is "255". Pure blue (0,0,255)
            // gives 16711680. With the box unchecked the value is "-1" whatever colour the button
            // shows.
            if (_unrecordedBackgroundColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_unrecordedBackgroundColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{B0CD07F6-A72F-4788-93F3-CD9608EE3548}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{B0CD07F6-A72F-4788-93F3-CD9608EE3548}", nullString));
            }

            if (_unrecordedBorderColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_unrecordedBorderColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{806CA70E-69A9-4797-83FC-D85B51593DC6}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{806CA70E-69A9-4797-83FC-D85B51593DC6}", nullString));
            }

            if (_unrecordedTextColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_unrecordedTextColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{0BDB28AB-4640-477D-BDA3-4651DEE6ADB2}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{0BDB28AB-4640-477D-BDA3-4651DEE6ADB2}", nullString));
            }

            if (_disabledBackgroundColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_disabledBackgroundColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{9E32458C-F3C9-4CD8-B5D0-2E7F1225BFD7}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{9E32458C-F3C9-4CD8-B5D0-2E7F1225BFD7}", nullString));
            }

            if (_disabledBorderColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_disabledBorderColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{D408CB6F-C0A6-40D9-9DEE-2FD783561A0B}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{D408CB6F-C0A6-40D9-9DEE-2FD783561A0B}", nullString));
            }

            if (_disabledTextColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_disabledTextColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{9B018C90-7484-434A-90F0-02DCDC4A9ECA}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{9B018C90-7484-434A-90F0-02DCDC4A9ECA}", nullString));
            }

            // The multi-command and selected-remote groups follow the same checked/unchecked
            // pattern. Their IDs must match the ones tested in SetPluginProperties, or saved
            // colours will not reload.
            if (_multiCmdBackgroundColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_multiCmdBackgroundColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{506EE930-B817-4E10-BADC-B3743366FEF7}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{506EE930-B817-4E10-BADC-B3743366FEF7}", nullString));
            }

            if (_multiCmdBorderColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_multiCmdBorderColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{DA0C72C4-16C7-47A1-A57F-7552BA60709B}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{DA0C72C4-16C7-47A1-A57F-7552BA60709B}", nullString));
            }

            if (_multiCmdTextColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_multiCmdTextColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{EAD94182-798B-4657-B49E-38357C97E45B}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{EAD94182-798B-4657-B49E-38357C97E45B}", nullString));
            }

            if (_selectedRemoteBackgroundColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_selectedRemoteBackgroundColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{D8A4425C-1FD7-4E10-ABF0-DBB806CBA207}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{D8A4425C-1FD7-4E10-ABF0-DBB806CBA207}", nullString));
            }

            if (_selectedRemoteBorderColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_selectedRemoteBorderColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{F17E9071-1271-40E2-A7B7-B00F96BFFD43}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{F17E9071-1271-40E2-A7B7-B00F96BFFD43}", nullString));
            }

            if (_selectedRemoteTextColorCheckBox.Checked)
            {
                newColor = ColorTranslator.ToWin32(_selectedRemoteTextColorButton.BackColor).ToString();
                propList.Add(new PluginPropertyValue("{B373053A-1728-4208-A1D1-CFA1DB743C03}", newColor));
            }
            else
            {
                propList.Add(new PluginPropertyValue("{B373053A-1728-4208-A1D1-CFA1DB743C03}", nullString));
            }

            // The list is new on every call, so changing it does not touch the dialog's controls.
            return propList;
        }


       
        /// <summary>
        /// Loads a property list into the controls in two passes. First every pair is reset to
        /// unchecked with its default colour. This reset matters because a colour missing from the
        /// list, or set to the sentinel, would otherwise keep whatever an earlier call left in the
        /// controls. The second pass then checks and colours only the pairs whose IDs appear with a
        /// real value.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            _unrecordedBackgroundColorCheckBox.Checked = false;
            // Each default is stored as a Win32 integer and converted back with FromWin32, the
            // inverse of the ToWin32 packing used when saving.
            _unrecordedBackgroundColorButton.BackColor = ColorTranslator.FromWin32(UnrecordedBackgroundColorPluginProperty.DefaultBackgroundColor);
            
            _unrecordedBorderColorCheckBox.Checked = false;
            _unrecordedBorderColorButton.BackColor = ColorTranslator.FromWin32(UnrecordedBorderColorPluginProperty.DefaultBackgroundColor);
            
            _unrecordedTextColorCheckBox.Checked = false;
            _unrecordedTextColorButton.BackColor = ColorTranslator.FromWin32(UnrecordedTextColorPluginProperty.DefaultBackgroundColor);
            
            _disabledBackgroundColorCheckBox.Checked = false;
            _disabledBackgroundColorButton.BackColor = ColorTranslator.FromWin32(DisabledBackgroundColorPluginProperty.DefaultBackgroundColor);
            
            _disabledBorderColorCheckBox.Checked = false;
            _disabledBorderColorButton.BackColor = ColorTranslator.FromWin32(DisabledBorderColorPluginProperty.DefaultBackgroundColor);
            
            _disabledTextColorCheckBox.Checked = false;
            _disabledTextColorButton.BackColor = ColorTranslator.FromWin32(DisabledTextColorPluginProperty.DefaultBackgroundColor);
            
            _multiCmdBackgroundColorCheckBox.Checked = false;
            _multiCmdBackgroundColorButton.BackColor = ColorTranslator.FromWin32(MultiCmdBackgroundColorPluginProperty.DefaultBackgroundColor);
            
            _multiCmdBorderColorCheckBox.Checked = false;
            _multiCmdBorderColorButton.BackColor = ColorTranslator.FromWin32(MultiCmdBorderColorPluginProperty.DefaultBackgroundColor);
            
            _multiCmdTextColorCheckBox.Checked = false;
            _multiCmdTextColorButton.BackColor = ColorTranslator.FromWin32(MultiCmdTextColorPluginProperty.DefaultBackgroundColor);
            
            _selectedRemoteBackgroundColorCheckBox.Checked = false;
            _selectedRemoteBackgroundColorButton.BackColor = ColorTranslator.FromWin32(SelectedRemoteBackgroundColorPluginProperty.DefaultBackgroundColor);
            
            _selectedRemoteBorderColorCheckBox.Checked = false;
            _selectedRemoteBorderColorButton.BackColor = ColorTranslator.FromWin32(SelectedRemoteBorderColorPluginProperty.DefaultBackgroundColor);
            
            _selectedRemoteTextColorCheckBox.Checked = false;
            _selectedRemoteTextColorButton.BackColor = ColorTranslator.FromWin32(SelectedRemoteTextColorPluginProperty.DefaultBackgroundColor);


            // Shared by every branch. Int32.TryParse sets it to 0 when parsing fails.
            int myNum;

            // Entries are applied in list order, so if an ID occurs twice, the later entry wins.
            // IDs not tested here are ignored, so the list may carry other plugin properties.
            foreach (PluginPropertyValue p in propertyList)
            {
                if (p.Id.Equals("{B0CD07F6-A72F-4788-93F3-CD9608EE3548}"))
                {
                    // String != compares values in C#, so any value other than "-1" counts as set,
                    // including an empty or unparsable string.
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        // TryParse's result is not checked. For a value like "abc", myNum becomes
                        // 0, the box is still checked, and FromWin32(0) yields black.
                        Int32.TryParse(p.Value, out myNum);
                        // Setting Checked to true raises CheckedChanged when the box was
                        // unchecked, which enables the matching button through its handler.
                        _unrecordedBackgroundColorCheckBox.Checked = true;
                        _unrecordedBackgroundColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{806CA70E-69A9-4797-83FC-D85B51593DC6}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _unrecordedBorderColorCheckBox.Checked = true;
                        _unrecordedBorderColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{0BDB28AB-4640-477D-BDA3-4651DEE6ADB2}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _unrecordedTextColorCheckBox.Checked = true;
                        _unrecordedTextColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{9E32458C-F3C9-4CD8-B5D0-2E7F1225BFD7}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _disabledBackgroundColorCheckBox.Checked = true;
                        _disabledBackgroundColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{D408CB6F-C0A6-40D9-9DEE-2FD783561A0B}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _disabledBorderColorCheckBox.Checked = true;
                        _disabledBorderColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{9B018C90-7484-434A-90F0-02DCDC4A9ECA}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _disabledTextColorCheckBox.Checked = true;
                        _disabledTextColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{506EE930-B817-4E10-BADC-B3743366FEF7}"))
                {
                    // The multi-command and selected-remote branches repeat the same
                    // parse-check-colour steps for their own IDs.
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _multiCmdBackgroundColorCheckBox.Checked = true;
                        _multiCmdBackgroundColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{DA0C72C4-16C7-47A1-A57F-7552BA60709B}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _multiCmdBorderColorCheckBox.Checked = true;
                        _multiCmdBorderColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{EAD94182-798B-4657-B49E-38357C97E45B}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _multiCmdTextColorCheckBox.Checked = true;
                        _multiCmdTextColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{D8A4425C-1FD7-4E10-ABF0-DBB806CBA207}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _selectedRemoteBackgroundColorCheckBox.Checked = true;
                        _selectedRemoteBackgroundColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{F17E9071-1271-40E2-A7B7-B00F96BFFD43}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _selectedRemoteBorderColorCheckBox.Checked = true;
                        _selectedRemoteBorderColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
                else if (p.Id.Equals("{B373053A-1728-4208-A1D1-CFA1DB743C03}"))
                {
                    if (p.Value != PROPERTY_NOT_SET)
                    {
                        Int32.TryParse(p.Value, out myNum);
                        _selectedRemoteTextColorCheckBox.Checked = true;
                        _selectedRemoteTextColorButton.BackColor = ColorTranslator.FromWin32(myNum);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the colour button usable only while its checkbox is ticked. The button's colour is
        /// kept when the box is unticked, so re-ticking restores the earlier choice.
        /// GetPluginProperties still writes the sentinel while the box is unticked.
        /// </summary>
        private void _unrecordedBackgroundColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _unrecordedBackgroundColorButton.Enabled = _unrecordedBackgroundColorCheckBox.Checked;
        }

        /// <summary>
        /// Opens the colour picker and copies the picked colour into the button's BackColor, which
        /// is where GetPluginProperties reads it. Cancelling leaves the colour unchanged. The
        /// picker is not seeded with the button's current colour, so it opens on whatever it held
        /// last.
        /// </summary>
        private void _unrecordedBackgroundColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _unrecordedBackgroundColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Same enable-follows-checkbox rule for the unrecorded border colour.
        /// </summary>
        private void _unrecordedBorderColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _unrecordedBorderColorButton.Enabled = _unrecordedBorderColorCheckBox.Checked;
        }

        /// <summary>
        /// All twelve buttons share the one colorDialog1 instance, so a colour picked for one
        /// button becomes the starting colour the picker shows for the next.
        /// </summary>
        private void _unrecordedBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _unrecordedBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Same enable rule for the unrecorded text colour.
        /// </summary>
        private void _unrecordedTextColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _unrecordedTextColorButton.Enabled = _unrecordedTextColorCheckBox.Checked;
        }

        private void _unrecordedTextColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _unrecordedTextColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// The disabled-group handlers below repeat the same checkbox and picker pattern for their
        /// own pairs.
        /// </summary>
        private void _disabledBackgroundColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _disabledBackgroundColorButton.Enabled = _disabledBackgroundColorCheckBox.Checked;
        }

        private void _disabledBackgroundColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _disabledBackgroundColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void _disabledBorderColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _disabledBorderColorButton.Enabled = _disabledBorderColorCheckBox.Checked;
        }

        private void _disabledBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _disabledBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void _disabledTextColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _disabledTextColorButton.Enabled = _disabledTextColorCheckBox.Checked;
        }

        private void _disabledTextColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _disabledTextColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// The multi-command handlers keep the same pattern. Each handler touches only its own
        /// pair, so the groups do not affect each other.
        /// </summary>
        private void _multiCmdBackgroundColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _multiCmdBackgroundColorButton.Enabled = _multiCmdBackgroundColorCheckBox.Checked;
        }

        private void _multiCmdBackgroundColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _multiCmdBackgroundColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void _multiCmdBorderColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _multiCmdBorderColorButton.Enabled = _multiCmdBorderColorCheckBox.Checked;
        }

        private void _multiCmdBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _multiCmdBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void _multiCmdTextColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _multiCmdTextColorButton.Enabled = _multiCmdTextColorCheckBox.Checked;
        }

        private void _multiCmdTextColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _multiCmdTextColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// The selected-remote handlers complete the twelve pairs. Each is wired to its control in
        /// InitializeComponent.
        /// </summary>
        private void _selectedRemoteBackgroundColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _selectedRemoteBackgroundColorButton.Enabled = _selectedRemoteBackgroundColorCheckBox.Checked;
        }

        private void _selectedRemoteBackgroundColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _selectedRemoteBackgroundColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void _selectedRemoteBorderColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _selectedRemoteBorderColorButton.Enabled = _selectedRemoteBorderColorCheckBox.Checked;
        }

        private void _selectedRemoteBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _selectedRemoteBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        private void _selectedRemoteTextColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _selectedRemoteTextColorButton.Enabled = _selectedRemoteTextColorCheckBox.Checked;
        }

        /// <summary>
        /// The last picker handler. Like the others, it only changes the button colour, and nothing
        /// is saved until the base class calls GetPluginProperties.
        /// </summary>
        private void _selectedRemoteTextColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                _selectedRemoteTextColorButton.BackColor = colorDialog1.Color;
            }
        }

        #region Designer
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class is always disposed, even when components is null.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the twelve checkbox/button pairs and three divider labels, then applies their
        /// text and layout from the form's resources. It also applies resources to the base-class
        /// controls: labelWithDivider1, the apply radio buttons, and the OK and Cancel buttons.
        /// Each CheckedChanged and Click event is wired to its handler here, so a renamed handler
        /// must be renamed in this method too. The SetChildIndex calls at the end fix the z-order
        /// of the added controls relative to the base-class controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IRPluginPropertiesDialog));
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._unrecordedBackgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._unrecordedBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._unrecordedTextColorCheckBox = new System.Windows.Forms.CheckBox();
            this._unrecordedBackgroundColorButton = new System.Windows.Forms.Button();
            this._unrecordedBorderColorButton = new System.Windows.Forms.Button();
            this._unrecordedTextColorButton = new System.Windows.Forms.Button();
            this._disabledTextColorButton = new System.Windows.Forms.Button();
            this._disabledBorderColorButton = new System.Windows.Forms.Button();
            this._disabledBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._disabledBackgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._disabledTextColorCheckBox = new System.Windows.Forms.CheckBox();
            this._disabledBackgroundColorButton = new System.Windows.Forms.Button();
            this.labelWithDivider4 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._multiCmdBackgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._multiCmdBackgroundColorButton = new System.Windows.Forms.Button();
            this._multiCmdBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._multiCmdBorderColorButton = new System.Windows.Forms.Button();
            this._multiCmdTextColorCheckBox = new System.Windows.Forms.CheckBox();
            this._multiCmdTextColorButton = new System.Windows.Forms.Button();
            this.labelWithDivider5 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._selectedRemoteBackgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedRemoteBackgroundColorButton = new System.Windows.Forms.Button();
            this._selectedRemoteBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedRemoteBorderColorButton = new System.Windows.Forms.Button();
            this._selectedRemoteTextColorCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedRemoteTextColorButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            resources.ApplyResources(this._applyToAllRB, "_applyToAllRB");
            resources.ApplyResources(this._applyIndividualRB, "_applyIndividualRB");
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            resources.ApplyResources(this._okButton, "_okButton");
            this.labelWithDivider2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            this.labelWithDivider3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            resources.ApplyResources(this._unrecordedBackgroundColorCheckBox, "_unrecordedBackgroundColorCheckBox");
            this._unrecordedBackgroundColorCheckBox.Name = "_unrecordedBackgroundColorCheckBox";
            this._unrecordedBackgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._unrecordedBackgroundColorCheckBox.CheckedChanged += new System.EventHandler(this._unrecordedBackgroundColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._unrecordedBorderColorCheckBox, "_unrecordedBorderColorCheckBox");
            this._unrecordedBorderColorCheckBox.Name = "_unrecordedBorderColorCheckBox";
            this._unrecordedBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._unrecordedBorderColorCheckBox.CheckedChanged += new System.EventHandler(this._unrecordedBorderColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._unrecordedTextColorCheckBox, "_unrecordedTextColorCheckBox");
            this._unrecordedTextColorCheckBox.Name = "_unrecordedTextColorCheckBox";
            this._unrecordedTextColorCheckBox.UseVisualStyleBackColor = true;
            this._unrecordedTextColorCheckBox.CheckedChanged += new System.EventHandler(this._unrecordedTextColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._unrecordedBackgroundColorButton, "_unrecordedBackgroundColorButton");
            this._unrecordedBackgroundColorButton.Name = "_unrecordedBackgroundColorButton";
            this._unrecordedBackgroundColorButton.UseVisualStyleBackColor = true;
            this._unrecordedBackgroundColorButton.Click += new System.EventHandler(this._unrecordedBackgroundColorButton_Click);
            resources.ApplyResources(this._unrecordedBorderColorButton, "_unrecordedBorderColorButton");
            this._unrecordedBorderColorButton.Name = "_unrecordedBorderColorButton";
            this._unrecordedBorderColorButton.UseVisualStyleBackColor = true;
            this._unrecordedBorderColorButton.Click += new System.EventHandler(this._unrecordedBorderColorButton_Click);
            resources.ApplyResources(this._unrecordedTextColorButton, "_unrecordedTextColorButton");
            this._unrecordedTextColorButton.Name = "_unrecordedTextColorButton";
            this._unrecordedTextColorButton.UseVisualStyleBackColor = true;
            this._unrecordedTextColorButton.Click += new System.EventHandler(this._unrecordedTextColorButton_Click);
            resources.ApplyResources(this._disabledTextColorButton, "_disabledTextColorButton");
            this._disabledTextColorButton.Name = "_disabledTextColorButton";
            this._disabledTextColorButton.UseVisualStyleBackColor = true;
            this._disabledTextColorButton.Click += new System.EventHandler(this._disabledTextColorButton_Click);
            resources.ApplyResources(this._disabledBorderColorButton, "_disabledBorderColorButton");
            this._disabledBorderColorButton.Name = "_disabledBorderColorButton";
            this._disabledBorderColorButton.UseVisualStyleBackColor = true;
            this._disabledBorderColorButton.Click += new System.EventHandler(this._disabledBorderColorButton_Click);
            resources.ApplyResources(this._disabledBorderColorCheckBox, "_disabledBorderColorCheckBox");
            this._disabledBorderColorCheckBox.Name = "_disabledBorderColorCheckBox";
            this._disabledBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._disabledBorderColorCheckBox.CheckedChanged += new System.EventHandler(this._disabledBorderColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._disabledBackgroundColorCheckBox, "_disabledBackgroundColorCheckBox");
            this._disabledBackgroundColorCheckBox.Name = "_disabledBackgroundColorCheckBox";
            this._disabledBackgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._disabledBackgroundColorCheckBox.CheckedChanged += new System.EventHandler(this._disabledBackgroundColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._disabledTextColorCheckBox, "_disabledTextColorCheckBox");
            this._disabledTextColorCheckBox.Name = "_disabledTextColorCheckBox";
            this._disabledTextColorCheckBox.UseVisualStyleBackColor = true;
            this._disabledTextColorCheckBox.CheckedChanged += new System.EventHandler(this._disabledTextColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._disabledBackgroundColorButton, "_disabledBackgroundColorButton");
            this._disabledBackgroundColorButton.Name = "_disabledBackgroundColorButton";
            this._disabledBackgroundColorButton.UseVisualStyleBackColor = true;
            this._disabledBackgroundColorButton.Click += new System.EventHandler(this._disabledBackgroundColorButton_Click);
            this.labelWithDivider4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWithDivider4.Gap = 10;
            resources.ApplyResources(this.labelWithDivider4, "labelWithDivider4");
            this.labelWithDivider4.Name = "labelWithDivider4";
            resources.ApplyResources(this._multiCmdBackgroundColorCheckBox, "_multiCmdBackgroundColorCheckBox");
            this._multiCmdBackgroundColorCheckBox.Name = "_multiCmdBackgroundColorCheckBox";
            this._multiCmdBackgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._multiCmdBackgroundColorCheckBox.CheckedChanged += new System.EventHandler(this._multiCmdBackgroundColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._multiCmdBackgroundColorButton, "_multiCmdBackgroundColorButton");
            this._multiCmdBackgroundColorButton.Name = "_multiCmdBackgroundColorButton";
            this._multiCmdBackgroundColorButton.UseVisualStyleBackColor = true;
            this._multiCmdBackgroundColorButton.Click += new System.EventHandler(this._multiCmdBackgroundColorButton_Click);
            resources.ApplyResources(this._multiCmdBorderColorCheckBox, "_multiCmdBorderColorCheckBox");
            this._multiCmdBorderColorCheckBox.Name = "_multiCmdBorderColorCheckBox";
            this._multiCmdBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._multiCmdBorderColorCheckBox.CheckedChanged += new System.EventHandler(this._multiCmdBorderColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._multiCmdBorderColorButton, "_multiCmdBorderColorButton");
            this._multiCmdBorderColorButton.Name = "_multiCmdBorderColorButton";
            this._multiCmdBorderColorButton.UseVisualStyleBackColor = true;
            this._multiCmdBorderColorButton.Click += new System.EventHandler(this._multiCmdBorderColorButton_Click);
            resources.ApplyResources(this._multiCmdTextColorCheckBox, "_multiCmdTextColorCheckBox");
            this._multiCmdTextColorCheckBox.Name = "_multiCmdTextColorCheckBox";
            this._multiCmdTextColorCheckBox.UseVisualStyleBackColor = true;
            this._multiCmdTextColorCheckBox.CheckedChanged += new System.EventHandler(this._multiCmdTextColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._multiCmdTextColorButton, "_multiCmdTextColorButton");
            this._multiCmdTextColorButton.Name = "_multiCmdTextColorButton";
            this._multiCmdTextColorButton.UseVisualStyleBackColor = true;
            this._multiCmdTextColorButton.Click += new System.EventHandler(this._multiCmdTextColorButton_Click);
            this.labelWithDivider5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWithDivider5.Gap = 10;
            resources.ApplyResources(this.labelWithDivider5, "labelWithDivider5");
            this.labelWithDivider5.Name = "labelWithDivider5";
            resources.ApplyResources(this._selectedRemoteBackgroundColorCheckBox, "_selectedRemoteBackgroundColorCheckBox");
            this._selectedRemoteBackgroundColorCheckBox.Name = "_selectedRemoteBackgroundColorCheckBox";
            this._selectedRemoteBackgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._selectedRemoteBackgroundColorCheckBox.CheckedChanged += new System.EventHandler(this._selectedRemoteBackgroundColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._selectedRemoteBackgroundColorButton, "_selectedRemoteBackgroundColorButton");
            this._selectedRemoteBackgroundColorButton.Name = "_selectedRemoteBackgroundColorButton";
            this._selectedRemoteBackgroundColorButton.UseVisualStyleBackColor = true;
            this._selectedRemoteBackgroundColorButton.Click += new System.EventHandler(this._selectedRemoteBackgroundColorButton_Click);
            resources.ApplyResources(this._selectedRemoteBorderColorCheckBox, "_selectedRemoteBorderColorCheckBox");
            this._selectedRemoteBorderColorCheckBox.Name = "_selectedRemoteBorderColorCheckBox";
            this._selectedRemoteBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._selectedRemoteBorderColorCheckBox.CheckedChanged += new System.EventHandler(this._selectedRemoteBorderColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._selectedRemoteBorderColorButton, "_selectedRemoteBorderColorButton");
            this._selectedRemoteBorderColorButton.Name = "_selectedRemoteBorderColorButton";
            this._selectedRemoteBorderColorButton.UseVisualStyleBackColor = true;
            this._selectedRemoteBorderColorButton.Click += new System.EventHandler(this._selectedRemoteBorderColorButton_Click);
            resources.ApplyResources(this._selectedRemoteTextColorCheckBox, "_selectedRemoteTextColorCheckBox");
            this._selectedRemoteTextColorCheckBox.Name = "_selectedRemoteTextColorCheckBox";
            this._selectedRemoteTextColorCheckBox.UseVisualStyleBackColor = true;
            this._selectedRemoteTextColorCheckBox.CheckedChanged += new System.EventHandler(this._selectedRemoteTextColorCheckBox_CheckedChanged);
            resources.ApplyResources(this._selectedRemoteTextColorButton, "_selectedRemoteTextColorButton");
            this._selectedRemoteTextColorButton.Name = "_selectedRemoteTextColorButton";
            this._selectedRemoteTextColorButton.UseVisualStyleBackColor = true;
            this._selectedRemoteTextColorButton.Click += new System.EventHandler(this._selectedRemoteTextColorButton_Click);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelWithDivider5);
            this.Controls.Add(this._selectedRemoteBackgroundColorCheckBox);
            this.Controls.Add(this._selectedRemoteBackgroundColorButton);
            this.Controls.Add(this._selectedRemoteBorderColorCheckBox);
            this.Controls.Add(this._selectedRemoteBorderColorButton);
            this.Controls.Add(this._selectedRemoteTextColorCheckBox);
            this.Controls.Add(this._selectedRemoteTextColorButton);
            this.Controls.Add(this.labelWithDivider4);
            this.Controls.Add(this._multiCmdBackgroundColorCheckBox);
            this.Controls.Add(this._multiCmdBackgroundColorButton);
            this.Controls.Add(this._multiCmdBorderColorCheckBox);
            this.Controls.Add(this._multiCmdBorderColorButton);
            this.Controls.Add(this._multiCmdTextColorCheckBox);
            this.Controls.Add(this._multiCmdTextColorButton);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._unrecordedBackgroundColorCheckBox);
            this.Controls.Add(this._unrecordedBackgroundColorButton);
            this.Controls.Add(this._unrecordedBorderColorCheckBox);
            this.Controls.Add(this._unrecordedBorderColorButton);
            this.Controls.Add(this._unrecordedTextColorCheckBox);
            this.Controls.Add(this._unrecordedTextColorButton);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this._disabledBackgroundColorCheckBox);
            this.Controls.Add(this._disabledBackgroundColorButton);
            this.Controls.Add(this._disabledBorderColorCheckBox);
            this.Controls.Add(this._disabledBorderColorButton);
            this.Controls.Add(this._disabledTextColorCheckBox);
            this.Controls.Add(this._disabledTextColorButton);
            this.Name = "IRPluginPropertiesDialog";
            this.Controls.SetChildIndex(this._disabledTextColorButton, 0);
            this.Controls.SetChildIndex(this._disabledTextColorCheckBox, 0);
            this.Controls.SetChildIndex(this._disabledBorderColorButton, 0);
            this.Controls.SetChildIndex(this._disabledBorderColorCheckBox, 0);
            this.Controls.SetChildIndex(this._disabledBackgroundColorButton, 0);
            this.Controls.SetChildIndex(this._disabledBackgroundColorCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider3, 0);
            this.Controls.SetChildIndex(this._unrecordedTextColorButton, 0);
            this.Controls.SetChildIndex(this._unrecordedTextColorCheckBox, 0);
            this.Controls.SetChildIndex(this._unrecordedBorderColorButton, 0);
            this.Controls.SetChildIndex(this._unrecordedBorderColorCheckBox, 0);
            this.Controls.SetChildIndex(this._unrecordedBackgroundColorButton, 0);
            this.Controls.SetChildIndex(this._unrecordedBackgroundColorCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this._multiCmdTextColorButton, 0);
            this.Controls.SetChildIndex(this._multiCmdTextColorCheckBox, 0);
            this.Controls.SetChildIndex(this._multiCmdBorderColorButton, 0);
            this.Controls.SetChildIndex(this._multiCmdBorderColorCheckBox, 0);
            this.Controls.SetChildIndex(this._multiCmdBackgroundColorButton, 0);
            this.Controls.SetChildIndex(this._multiCmdBackgroundColorCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider4, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._selectedRemoteTextColorButton, 0);
            this.Controls.SetChildIndex(this._selectedRemoteTextColorCheckBox, 0);
            this.Controls.SetChildIndex(this._selectedRemoteBorderColorButton, 0);
            this.Controls.SetChildIndex(this._selectedRemoteBorderColorCheckBox, 0);
            this.Controls.SetChildIndex(this._selectedRemoteBackgroundColorButton, 0);
            this.Controls.SetChildIndex(this._selectedRemoteBackgroundColorCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider5, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
