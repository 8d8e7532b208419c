/*
 * Edits twelve optional colour settings, in four groups of background, border and text colour,
 * each shown as a check box paired with a button whose BackColor holds the chosen colour. The
 * constructor builds the controls and then fills them from either the page list or the display
 * list. GetPluginProperties turns the twelve pairs into id/value entries, with a Win32 colour
 * integer as text or PROPERTY_NOT_SET. SetPluginProperties reads the same ids back into the
 * controls. The CheckedChanged handlers keep each button enabled only while its box is checked,
 * and every button opens the same colorDialog1 to pick a colour.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.IRPlugin.PluginProperties
{
    public partial class IRPluginPropertiesDialog : PluginPropertiesDialog
    {
        /// <summary>
        /// Marker stored for a setting whose box is unchecked, and tested on load to leave that box
        /// unchecked. ColorTranslator.ToWin32 packs R, G and B into the low 24 bits, giving 0 to
        /// 16777215, so "-1" can never collide with a real colour. Save and load both compare
        /// against this field, so a value stored under one marker would read as a colour if the
        /// marker changed.
        /// </summary>
        public static string PROPERTY_NOT_SET = "-1";

        /// <summary>
        /// The lists are passed by ref to the base constructor, and the body then reads _page and
        /// _display. Which list fills the controls depends on
        /// HasPagePropertiesFromSelectedPlugin(_page).
        /// </summary>
        public IRPluginPropertiesDialog( VSCommunicatorLib.DisplayDocument document, IPlugin plugin, List<PluginPropertyValue> page, List<PluginPropertyValue> display, List<PluginPropertyValue> propertiesAllPages ) :
            base( document, plugin, ref page, ref display, ref propertiesAllPages )
        {
            // Must run before SetPluginProperties, which writes to the check boxes and buttons
            // created here and relies on the CheckedChanged handlers wired here.
            InitializeComponent();

            // When the page list qualifies, its values are loaded and _defaultModePage is set to
            // true. Otherwise the display list is loaded and _defaultModePage is not touched here.
            if( HasPagePropertiesFromSelectedPlugin( _page ) )
            {
                SetPluginProperties( _page );
                _defaultModePage = true;
            }
            else
            {
                SetPluginProperties( _display );
            }
        }

        /// <summary>
        /// Always returns exactly twelve entries in a fixed order, one per id, whatever the check
        /// boxes show. An unchecked setting is written as PROPERTY_NOT_SET instead of being left
        /// out, so the stored list always names every setting. Each id here must match, character
        /// for character, the id tested in SetPluginProperties, or a saved colour never reloads.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            var currentPropertiesList = new List<PluginPropertyValue>();

            // The button's BackColor is the only place the chosen colour is kept, so it is read
            // only when the box is checked. When the box is clear, the button's colour is ignored.
            if( _unrecordedBackgroundColorCheckBox.Checked )
            {
                // ToWin32 drops alpha and packs the colour as R + G*256 + B*65536. Pure red
                // (255,0,0) becomes "255", pure blue (0,0,255) becomes "16711680", and white
                // becomes "16777215".
                string value = System.Drawing.ColorTranslator.ToWin32(_unrecordedBackgroundColorButton.BackColor).ToString();
                // Same id as the first branch in SetPluginProperties. Both places must change
                // together.
                currentPropertiesList.Add( new PluginPropertyValue( "{B0CD07F6-A72F-4788-93F3-CD9608EE3548}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{B0CD07F6-A72F-4788-93F3-CD9608EE3548}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            // Border colour for the same group follows the same checked/not-set rule, with its own
            // id.
            if( _unrecordedBorderColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_unrecordedBorderColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{806CA70E-69A9-4797-83FC-D85B51593DC6}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{806CA70E-69A9-4797-83FC-D85B51593DC6}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            if( _unrecordedTextColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_unrecordedTextColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{0BDB28AB-4640-477D-BDA3-4651DEE6ADB2}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{0BDB28AB-4640-477D-BDA3-4651DEE6ADB2}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            // Second group of three, same pattern. Each id appears once in this method and once in
            // SetPluginProperties.
            if( _disabledBackgroundColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_disabledBackgroundColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{9E32458C-F3C9-4CD8-B5D0-2E7F1225BFD7}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{9E32458C-F3C9-4CD8-B5D0-2E7F1225BFD7}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            if( _disabledBorderColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_disabledBorderColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{D408CB6F-C0A6-40D9-9DEE-2FD783561A0B}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{D408CB6F-C0A6-40D9-9DEE-2FD783561A0B}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            if( _disabledTextColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_disabledTextColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{9B018C90-7484-434A-90F0-02DCDC4A9ECA}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{9B018C90-7484-434A-90F0-02DCDC4A9ECA}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            // Third group of three, same pattern and same pairing of ids with the load loop.
            if( _multiCmdBackgroundColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_multiCmdBackgroundColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{506EE930-B817-4E10-BADC-B3743366FEF7}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{506EE930-B817-4E10-BADC-B3743366FEF7}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            if( _multiCmdBorderColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_multiCmdBorderColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{DA0C72C4-16C7-47A1-A57F-7552BA60709B}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{DA0C72C4-16C7-47A1-A57F-7552BA60709B}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            if( _multiCmdTextColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_multiCmdTextColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{EAD94182-798B-4657-B49E-38357C97E45B}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{EAD94182-798B-4657-B49E-38357C97E45B}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            // Last group of three. Adding a setting means adding a block here, a reset and a
            // branch in SetPluginProperties, and a check box/button pair with handlers.
            if( _selectedRemoteBackgroundColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_selectedRemoteBackgroundColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{D8A4425C-1FD7-4E10-ABF0-DBB806CBA207}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{D8A4425C-1FD7-4E10-ABF0-DBB806CBA207}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            if( _selectedRemoteBorderColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_selectedRemoteBorderColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{F17E9071-1271-40E2-A7B7-B00F96BFFD43}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{F17E9071-1271-40E2-A7B7-B00F96BFFD43}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            if( _selectedRemoteTextColorCheckBox.Checked )
            {
                string value = System.Drawing.ColorTranslator.ToWin32(_selectedRemoteTextColorButton.BackColor).ToString();
                currentPropertiesList.Add( new PluginPropertyValue( "{B373053A-1728-4208-A1D1-CFA1DB743C03}", value ) );
            }
            else
                currentPropertiesList.Add( new PluginPropertyValue( "{B373053A-1728-4208-A1D1-CFA1DB743C03}", IRPluginPropertiesDialog.PROPERTY_NOT_SET ) );

            // The caller gets a new list each time, so changing it does not affect the controls.
            return currentPropertiesList;
        }

        /// <summary>
        /// Works in two passes. First it resets all twelve pairs to unchecked, with each button
        /// showing the DefaultBackgroundColor of its property class, read as a Win32 colour. Then
        /// it walks the list and overrides only the settings it finds. Any id missing from the
        /// list, or stored as PROPERTY_NOT_SET, keeps that default, unchecked state. Ids that match
        /// none of the twelve are skipped. If an id appears twice, the later entry wins.
        /// </summary>
        protected override void SetPluginProperties( List<PluginPropertyValue> propertyList )
        {
            // Because of this reset, values from an earlier call never carry over. The default
            // colour is shown even while unchecked, so checking the box later starts from the
            // default.
            _unrecordedBackgroundColorCheckBox.Checked = false;
            _unrecordedBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(UnrecordedBackgroundColorPluginProperty.DefaultBackgroundColor);

            _unrecordedBorderColorCheckBox.Checked = false;
            _unrecordedBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(UnrecordedBorderColorPluginProperty.DefaultBackgroundColor);

            _unrecordedTextColorCheckBox.Checked = false;
            _unrecordedTextColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(UnrecordedTextColorPluginProperty.DefaultBackgroundColor);


            // Second group reset, using each property class's DefaultBackgroundColor even for the
            // border and text entries.
            _disabledBackgroundColorCheckBox.Checked = false;
            _disabledBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(DisabledBackgroundColorPluginProperty.DefaultBackgroundColor);

            _disabledBorderColorCheckBox.Checked = false;
            _disabledBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(DisabledBorderColorPluginProperty.DefaultBackgroundColor);

            _disabledTextColorCheckBox.Checked = false;
            _disabledTextColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(DisabledTextColorPluginProperty.DefaultBackgroundColor);


            // Third group reset, same rule.
            _multiCmdBackgroundColorCheckBox.Checked = false;
            _multiCmdBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(MultiCmdBackgroundColorPluginProperty.DefaultBackgroundColor);

            _multiCmdBorderColorCheckBox.Checked = false;
            _multiCmdBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(MultiCmdBorderColorPluginProperty.DefaultBackgroundColor);

            _multiCmdTextColorCheckBox.Checked = false;
            _multiCmdTextColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(MultiCmdTextColorPluginProperty.DefaultBackgroundColor);


            // Fourth group reset, after which every pair is unchecked and shows its default.
            _selectedRemoteBackgroundColorCheckBox.Checked = false;
            _selectedRemoteBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(SelectedRemoteBackgroundColorPluginProperty.DefaultBackgroundColor);

            _selectedRemoteBorderColorCheckBox.Checked = false;
            _selectedRemoteBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(SelectedRemoteBorderColorPluginProperty.DefaultBackgroundColor);

            _selectedRemoteTextColorCheckBox.Checked = false;
            _selectedRemoteTextColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(SelectedRemoteTextColorPluginProperty.DefaultBackgroundColor);


            // An empty list leaves all twelve settings at the reset state above. Each entry is
            // matched against the ids in order through the else-if chain, so at most one branch
            // runs per entry.
            foreach ( PluginPropertyValue property in propertyList )
            {
                // string.Equals here is ordinal and case-sensitive, so an id that differs only in
                // letter case is skipped.
                if ( property.Id.Equals( "{B0CD07F6-A72F-4788-93F3-CD9608EE3548}" ) )
                {
                    // A string != string test compares text, not references. A null Value passes
                    // this test and then fails TryParse, which gives the black case in the comment
                    // below.
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        // If the value does not parse, win32Color stays 0, and FromWin32(0) is black. The
                        // box is still checked, so the colour saves back as "0".
                        int.TryParse( property.Value, out win32Color );

                        // Setting Checked to true raises CheckedChanged, which enables the paired
                        // button. That is why the handlers must already be wired.
                        _unrecordedBackgroundColorCheckBox.Checked = true;
                        // FromWin32 reverses the packing used on save: "255" becomes (255,0,0). So
                        // a colour saved by GetPluginProperties reloads as the same RGB, with
                        // alpha at 255.
                        _unrecordedBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
                else if ( property.Id.Equals( "{806CA70E-69A9-4797-83FC-D85B51593DC6}" ) )
                {
                    // Same parse-and-check steps as the first branch, applied to the border colour
                    // of that group.
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _unrecordedBorderColorCheckBox.Checked = true;
                        _unrecordedBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
                else if ( property.Id.Equals( "{0BDB28AB-4640-477D-BDA3-4651DEE6ADB2}" ) )
                {
                    // Text colour of the first group, handled the same way.
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _unrecordedTextColorCheckBox.Checked = true;
                        _unrecordedTextColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }

                else if ( property.Id.Equals( "{9E32458C-F3C9-4CD8-B5D0-2E7F1225BFD7}" ) )
                {
                    // Second group begins. Each branch sets only its own pair, so the order of
                    // entries in the list does not matter except for duplicates.
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _disabledBackgroundColorCheckBox.Checked = true;
                        _disabledBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
                else if ( property.Id.Equals( "{D408CB6F-C0A6-40D9-9DEE-2FD783561A0B}" ) )
                {
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _disabledBorderColorCheckBox.Checked = true;
                        _disabledBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
                else if ( property.Id.Equals( "{9B018C90-7484-434A-90F0-02DCDC4A9ECA}" ) )
                {
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _disabledTextColorCheckBox.Checked = true;
                        _disabledTextColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }

                else if ( property.Id.Equals( "{506EE930-B817-4E10-BADC-B3743366FEF7}" ) )
                {
                    // Third group, same steps.
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _multiCmdBackgroundColorCheckBox.Checked = true;
                        _multiCmdBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
                else if ( property.Id.Equals( "{DA0C72C4-16C7-47A1-A57F-7552BA60709B}" ) )
                {
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _multiCmdBorderColorCheckBox.Checked = true;
                        _multiCmdBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
                else if ( property.Id.Equals( "{EAD94182-798B-4657-B49E-38357C97E45B}" ) )
                {
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _multiCmdTextColorCheckBox.Checked = true;
                        _multiCmdTextColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }

                else if ( property.Id.Equals( "{D8A4425C-1FD7-4E10-ABF0-DBB806CBA207}" ) )
                {
                    // Fourth group, same steps.
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _selectedRemoteBackgroundColorCheckBox.Checked = true;
                        _selectedRemoteBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
                else if ( property.Id.Equals( "{F17E9071-1271-40E2-A7B7-B00F96BFFD43}" ) )
                {
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _selectedRemoteBorderColorCheckBox.Checked = true;
                        _selectedRemoteBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
                else if ( property.Id.Equals( "{B373053A-1728-4208-A1D1-CFA1DB743C03}" ) )
                {
                    if ( property.Value != IRPluginPropertiesDialog.PROPERTY_NOT_SET )
                    {
                        int win32Color = 0;
                        int.TryParse( property.Value, out win32Color );

                        _selectedRemoteTextColorCheckBox.Checked = true;
                        _selectedRemoteTextColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(win32Color);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the button usable only while the box is checked, so a colour can be picked only
        /// for a setting that will be saved. The handler runs only when Checked actually changes,
        /// so setting false on a clear box does not call it.
        /// </summary>
        private void _unrecordedBackgroundColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _unrecordedBackgroundColorButton.Enabled = _unrecordedBackgroundColorCheckBox.Checked;
        }

        /// <summary>
        /// colorDialog1 is shared by all twelve buttons, and its Color is not set from this button
        /// before it opens. The dialog therefore starts on the last colour chosen in it, not on
        /// this button's colour.
        /// </summary>
        private void _unrecordedBackgroundColorButton_Click( object sender, EventArgs e )
        {
            // Any result other than OK, such as Cancel, leaves the button's colour as it was.
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                // Only BackColor is changed, so the box stays checked and GetPluginProperties
                // picks up the new colour.
                _unrecordedBackgroundColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Same enable rule for the border pair of the first group.
        /// </summary>
        private void _unrecordedBorderColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _unrecordedBorderColorButton.Enabled = _unrecordedBorderColorCheckBox.Checked;
        }

        /// <summary>
        /// Same shared-dialog pick for the border button. Cancelling keeps the current colour.
        /// </summary>
        private void _unrecordedBorderColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _unrecordedBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the text pair of the first group.
        /// </summary>
        private void _unrecordedTextColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _unrecordedTextColorButton.Enabled = _unrecordedTextColorCheckBox.Checked;
        }

        /// <summary>
        /// Text colour pick. The result is read back in GetPluginProperties as a Win32 integer.
        /// </summary>
        private void _unrecordedTextColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _unrecordedTextColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the second group's background pair.
        /// </summary>
        private void _disabledBackgroundColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _disabledBackgroundColorButton.Enabled = _disabledBackgroundColorCheckBox.Checked;
        }

        /// <summary>
        /// Background colour pick for the second group, through the shared dialog.
        /// </summary>
        private void _disabledBackgroundColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _disabledBackgroundColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the second group's border pair.
        /// </summary>
        private void _disabledBorderColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _disabledBorderColorButton.Enabled = _disabledBorderColorCheckBox.Checked;
        }

        /// <summary>
        /// Border colour pick for the second group.
        /// </summary>
        private void _disabledBorderColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _disabledBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the second group's text pair.
        /// </summary>
        private void _disabledTextColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _disabledTextColorButton.Enabled = _disabledTextColorCheckBox.Checked;
        }

        /// <summary>
        /// Text colour pick for the second group.
        /// </summary>
        private void _disabledTextColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _disabledTextColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the third group's background pair.
        /// </summary>
        private void _multiCmdBackgroundColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _multiCmdBackgroundColorButton.Enabled = _multiCmdBackgroundColorCheckBox.Checked;
        }

        /// <summary>
        /// Background colour pick for the third group.
        /// </summary>
        private void _multiCmdBackgroundColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _multiCmdBackgroundColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the third group's border pair.
        /// </summary>
        private void _multiCmdBorderColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _multiCmdBorderColorButton.Enabled = _multiCmdBorderColorCheckBox.Checked;
        }

        /// <summary>
        /// Border colour pick for the third group.
        /// </summary>
        private void _multiCmdBorderColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _multiCmdBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the third group's text pair.
        /// </summary>
        private void _multiCmdTextColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _multiCmdTextColorButton.Enabled = _multiCmdTextColorCheckBox.Checked;
        }

        /// <summary>
        /// Text colour pick for the third group.
        /// </summary>
        private void _multiCmdTextColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _multiCmdTextColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the fourth group's background pair.
        /// </summary>
        private void _selectedRemoteBackgroundColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _selectedRemoteBackgroundColorButton.Enabled = _selectedRemoteBackgroundColorCheckBox.Checked;
        }

        /// <summary>
        /// Background colour pick for the fourth group, through the same shared dialog.
        /// </summary>
        private void _selectedRemoteBackgroundColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _selectedRemoteBackgroundColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the fourth group's border pair.
        /// </summary>
        private void _selectedRemoteBorderColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _selectedRemoteBorderColorButton.Enabled = _selectedRemoteBorderColorCheckBox.Checked;
        }

        /// <summary>
        /// Border colour pick for the fourth group.
        /// </summary>
        private void _selectedRemoteBorderColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _selectedRemoteBorderColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Enable rule for the last pair. Each handler here is wired in InitializeComponent to
        /// exactly one check box.
        /// </summary>
        private void _selectedRemoteTextColorCheckBox_CheckedChanged( object sender, EventArgs e )
        {
            _selectedRemoteTextColorButton.Enabled = _selectedRemoteTextColorCheckBox.Checked;
        }

        /// <summary>
        /// Last colour pick. Like the others, it changes only the button's BackColor, and nothing
        /// is stored until GetPluginProperties is called.
        /// </summary>
        private void _selectedRemoteTextColorButton_Click( object sender, EventArgs e )
        {
            if ( colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                _selectedRemoteTextColorButton.BackColor = colorDialog1.Color;
            }
        }
    }
}
