/*
 * Edits two parallel groups of plugin settings, one for the space button and one for the backspace
 * button. Each group either names a button on the active page, picked from a combo box, or sets
 * its own font, text, picture and background colour. The constructor fills both combo boxes with
 * the page's button names and then loads either the page list or the display list through
 * SetPluginProperties. GetPluginProperties reads the controls back into a list of id/value pairs.
 * Placeholder resource strings fill empty text boxes and are saved as "", and an unchecked colour
 * box is saved as "-1". The radio-button handlers switch which controls are enabled and lock the
 * apply-scope radios while a named button is used.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.KeyboardPlugin.Properties;

#endregion

namespace LanriNia.Communicator.KeyboardPlugin
{
	//===========================================================
	/// <summary>
	/// Plugin properties dialog (aka plugin settings)
	/// </summary>
    public partial class KeyBoradPluginPropertiesDialog : PluginPropertiesDialog
	{
        /// <summary>
        /// Win32 (COLORREF) value of the space background colour, as produced by
        /// ColorTranslator.ToWin32 and read back by FromWin32.
        /// </summary>
        private int _spaceSelectedBGColor;
        /// <summary>
        /// True once a loaded property list supplied a real space colour, so the plugin default
        /// must not overwrite it.
        /// </summary>
        private bool _spaceSelectedBGColorSet;
        /// <summary>
        /// True once a loaded list explicitly carried "-1" for the space colour; it stops the
        /// default from re-checking the colour box.
        /// </summary>
        private bool _spaceSelectedBGColorNoValue;
        /// <summary>
        /// Win32 value of the backspace background colour; it is kept the same way as the space
        /// colour.
        /// </summary>
        private int _backSpaceSelectedBGColor;
        /// <summary>
        /// True once a loaded list supplied a real backspace colour, which skips the default
        /// lookup.
        /// </summary>
        private bool _backSpaceSelectedBGColorSet;
        /// <summary>
        /// True once a loaded list carried "-1" for the backspace colour, so the default cannot
        /// switch the colour box on.
        /// </summary>
        private bool _backSpaceSelectedBGColorNoValue;

		//-------------------------------------------------------
		/// <summary>
		/// constructor.
		/// </summary>
		/// <param name="DispDoc">DispDoc</param>
        /// <param name="plugin">the Plugin</param>
        /// <param name="page">page properties</param>
        /// <param name="display">defalt display properties</param>
        /// <param name="propertiesAllPages">properties All Pages</param>
		public KeyBoradPluginPropertiesDialog(DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
        :base(DispDoc,plugin,ref page, ref display, ref propertiesAllPages)
        {  
            // Must run first, because every control touched below is created here.
            InitializeComponent();
            // These fields are not declared in this file; they are set again here so that the
            // handlers below, such as the picture browsers that use _dispDoc, can reach them.
            _plugin = plugin;
            _page = page;
            _display = display;
            _dispDoc = DispDoc;

            // Cleared before filling, so each dialog starts with only the current page's buttons.
            _spaceObjectComboBox.Items.Clear();
            _backSpaceComboBox.Items.Clear();
            // Filling combobbox with possible Special Action Buttons
            if (_dispDoc != null)
            {                
                
                // Only the active page's objects are listed, so a saved button name from another
                // page will not be found by SelectedItem later.
                DisplayObjectCollection displayObjectColl = _dispDoc.Display.ActivePage.DisplayObjects;

                // Both lists get the same names, so layout is suspended on both during the loop.
                _spaceObjectComboBox.SuspendLayout();
                _backSpaceComboBox.SuspendLayout();

                // Count() and GetAt(i) walk the collection by index; a page with no objects leaves
                // both lists empty.
                for (int i = 0; i < displayObjectColl.Count(); i++)
                {
                    // Only objects that cast to IDisplayButton are offered, and the same name goes
                    // into both lists. Two buttons with one name appear twice.
                    if ((displayObjectColl.GetAt(i) as IDisplayButton) != null)
                    {
                        _spaceObjectComboBox.Items.Add(displayObjectColl.GetAt(i).Name);
                        _backSpaceComboBox.Items.Add(displayObjectColl.GetAt(i).Name);
                    }
                }

                _spaceObjectComboBox.ResumeLayout();
                _backSpaceComboBox.ResumeLayout();

            }
            // Sorting happens after filling, so the order no longer follows the page; code that
            // reads SelectedItem by value is unaffected.
            _spaceObjectComboBox.Sorted = true;
            _backSpaceComboBox.Sorted = true;

            // if there are page properties defined by the plugin use this
            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                // The page list wins when the base check finds page properties for this plugin.
                // _defaultModePage records that the page list was the one loaded.
                SetPluginProperties(_page);
                _defaultModePage = true;
            }
            else
                SetPluginProperties(_display);
            
		}

		//--------------------------------------------------------
		/// <summary>
		/// Get the plugin properties.
		/// </summary>
		/// <returns>List of plugin properties</returns>
		protected override List<PluginPropertyValue> GetPluginProperties()
		{
            
            // The list is rebuilt on every call and holds at most five entries per group. A group
            // that names a button writes a single entry.
            List<PluginPropertyValue> plist = new List<PluginPropertyValue>();
            

            // If defined user own Content
            if (_backSpaceComboBox.Enabled && _backSpaceComboBox.SelectedIndex!=-1)
            {
                // Combo Enabled follows the backspace radio button, so this branch means a named
                // button is in use. Only the name is written, and the four manual backspace
                // properties are left out of the list rather than written as "".
                plist.Add(new PluginPropertyValue("{1626C5F1-AE27-41e4-BDA8-DC08189D3580}", _backSpaceComboBox.SelectedItem.ToString()));
            }
            else
            {
                // If NOT set property null ("")

                // Font
                if (_backspaceFontTextBox.Text.Length > 0 && !_backspaceFontTextBox.Text.Equals(Resources.UseButtonFont))
                {
                    // The placeholder text from SetPluginProperties or the clear buttons counts as
                    // empty, so it is saved as "" and never as the literal resource string.
                    plist.Add(new PluginPropertyValue("{3EFF7D68-DE24-4750-8223-B97298367DD1}", _backspaceFontTextBox.Text));
                }
                else
                    plist.Add(new PluginPropertyValue("{3EFF7D68-DE24-4750-8223-B97298367DD1}", ""));

                // Button Text
                if (_backSpaceTextBox.Text.Length > 0 && !_backSpaceTextBox.Text.Equals(Resources.UseButtonText))
                {
                    // Same rule as the font: either typed text or "", never the placeholder.
                    plist.Add(new PluginPropertyValue("{18080AA4-619D-4e31-B56D-B6DF1558A5C3}", _backSpaceTextBox.Text));
                }
                else
                    plist.Add(new PluginPropertyValue("{18080AA4-619D-4e31-B56D-B6DF1558A5C3}", ""));

                // Picture
                if (_backspacePictureTextBox.Text.Length > 0 && !_backspacePictureTextBox.Text.Equals(Resources.UseButtonPicture))
                {
                    // The path comes from BrowseForPicture because the box is read-only; the
                    // placeholder again becomes "".
                    plist.Add(new PluginPropertyValue("{4CF53982-C0B7-40df-8362-618DC8E93421}", _backspacePictureTextBox.Text));
                }
                else
                    plist.Add(new PluginPropertyValue("{4CF53982-C0B7-40df-8362-618DC8E93421}", ""));

                // BG Color
                if (_backgroundCheckBox.Checked)
                {
                    // Saved as the decimal Win32 value. For example, pure red gives ToWin32 =
                    // 0x0000FF, so "255" is stored, and pure blue gives "16711680".
                    plist.Add(new PluginPropertyValue("{8E270EF5-F282-4716-ADA0-DC1FEB23C970}", _backSpaceSelectedBGColor.ToString()));
                }
                else
                    plist.Add(new PluginPropertyValue("{8E270EF5-F282-4716-ADA0-DC1FEB23C970}", "-1"));


            }


            // If defined user own Content
            if (_spaceObjectComboBox.Enabled && _spaceObjectComboBox.SelectedIndex != -1)
            {
                // Mirrors the backspace branch: a selected space button name replaces all four
                // manual space properties.
                plist.Add(new PluginPropertyValue("{6241B6C0-F0EB-4f1f-9B8E-5A61006B37C5}", _spaceObjectComboBox.SelectedItem.ToString()));
            }
            else
            {
                // If NOT set property null ("")

                // Button Text
                if (_spaceTextTextBox.Text.Length > 0 && !_spaceTextTextBox.Text.Equals(Resources.UseButtonText))
                {
                    // The space group writes text, font, picture and colour; the list order
                    // differs from the backspace group, so readers must match by id.
                    plist.Add(new PluginPropertyValue("{012FCBED-D1DB-4ddc-884E-A7157E080C82}", _spaceTextTextBox.Text));
                }
                else
                    plist.Add(new PluginPropertyValue("{012FCBED-D1DB-4ddc-884E-A7157E080C82}", ""));



                // Font
                if (_spaceFontTextBox.Text.Length > 0 && !_spaceFontTextBox.Text.Equals(Resources.UseButtonFont))
                {
                    // Font names are stored as shown by FontSelectDialog; the placeholder maps to
                    // "".
                    plist.Add(new PluginPropertyValue("{4E375289-DD71-4f7c-9132-6C83E55E6EEC}", _spaceFontTextBox.Text));
                }
                else
                    plist.Add(new PluginPropertyValue("{4E375289-DD71-4f7c-9132-6C83E55E6EEC}", ""));

                // Picture
                if (_spacePictureTextBox.Text.Length > 0 && !_spacePictureTextBox.Text.Equals(Resources.UseButtonPicture))
                {
                    // A browsed picture path or "".
                    plist.Add(new PluginPropertyValue("{97085E0E-FC2D-4174-AE23-9FAD04E37533}", _spacePictureTextBox.Text));
                }
                else
                    plist.Add(new PluginPropertyValue("{97085E0E-FC2D-4174-AE23-9FAD04E37533}", ""));


                // BG Color
                if (_spaceBGColorChexkBox.Checked)
                {
                    // The decimal Win32 colour, or "-1" below when the box is unchecked.
                    plist.Add(new PluginPropertyValue("{3225D80B-09C8-46a3-B545-AEB330AE6AA7}", _spaceSelectedBGColor.ToString()));
                }
                else
                    plist.Add(new PluginPropertyValue("{3225D80B-09C8-46a3-B545-AEB330AE6AA7}", "-1"));


            }
			
			// Returned to the base dialog, which owns what happens to the list next.
			return plist;
		}



		//--------------------------------------------------------
		/// <summary>
		/// Set the plugin properties of the dialog to support actual project properties at form load.
		/// </summary>
		/// <param name="propertyList">List of plugin properties</param>
		protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
		{
            // Ids are matched one by one, and ids not listed here are ignored. A repeated id is
            // applied again, so the later value wins.
            foreach (PluginPropertyValue propertyValue in propertyList)
            {
                if (propertyValue.Id.Equals("{4E375289-DD71-4f7c-9132-6C83E55E6EEC}"))
                {
                    // An empty value leaves the box untouched, and it is filled with the
                    // placeholder further down.
                    if (!propertyValue.Value.Equals(""))
                    {
                        this._spaceFontTextBox.Text = propertyValue.Value;
                    }
                }
                else if (propertyValue.Id.Equals("{3EFF7D68-DE24-4750-8223-B97298367DD1}"))
                {
                    if (!propertyValue.Value.Equals(""))
                    {
                        // Each id is read into the same control that GetPluginProperties writes it
                        // from, so saving and loading round-trip.
                        this._backspaceFontTextBox.Text = propertyValue.Value;
                    }
                }


                else if (propertyValue.Id.Equals("{18080AA4-619D-4e31-B56D-B6DF1558A5C3}"))
                {
                    if (!propertyValue.Value.Equals(""))
                    {
                        this._backSpaceTextBox.Text = propertyValue.Value;
                    }
                }

               
               


                else if (propertyValue.Id.Equals("{012FCBED-D1DB-4ddc-884E-A7157E080C82}"))
                {
                    if (!propertyValue.Value.Equals(""))
                    {
                        this._spaceTextTextBox.Text = propertyValue.Value;
                    }
                }
                else if (propertyValue.Id.Equals("{97085E0E-FC2D-4174-AE23-9FAD04E37533}"))
                {
                    if (!propertyValue.Value.Equals(""))
                    {
                        this._spacePictureTextBox.Text = propertyValue.Value;
                    }
                }
                else if (propertyValue.Id.Equals("{4CF53982-C0B7-40df-8362-618DC8E93421}"))
                {
                    if (!propertyValue.Value.Equals(""))
                    {
                        this._backspacePictureTextBox.Text = propertyValue.Value;
                    }
                }
               





                else if (propertyValue.Id.Equals("{6241B6C0-F0EB-4f1f-9B8E-5A61006B37C5}"))
                {
                    if (!propertyValue.Value.Equals(""))
                    {
                        // Combo Sorted is true and the items are names. A name that is not in the
                        // list selects nothing, which later picks the manual radio button.
                        _spaceObjectComboBox.SelectedItem = propertyValue.Value;
                    }
                }


                else if (propertyValue.Id.Equals("{1626C5F1-AE27-41e4-BDA8-DC08189D3580}"))
                {
                    if (!propertyValue.Value.Equals(""))
                    {
                        // Backspace counterpart of the line above: an unknown name leaves
                        // SelectedIndex at -1.
                        _backSpaceComboBox.SelectedItem = propertyValue.Value;
                    }
                }
                


                else if (propertyValue.Id.Equals("{3225D80B-09C8-46a3-B545-AEB330AE6AA7}"))
                {
                    // Any value other than "-1" is parsed as a Win32 colour, and checking the box
                    // raises its CheckedChanged handler.
                    if (!propertyValue.Value.Equals("-1"))
                    {
                        _spaceSelectedBGColor = Convert.ToInt32(propertyValue.Value);
                        this._spaceSelectedBGColorSet = true;
                        this._spaceBGColorChexkBox.Checked = true;
                    }
                    else if(propertyValue.Value.Equals("-1"))
                    {
                        this._spaceBGColorChexkBox.Checked = false;
                        // Records an explicit "no colour" so the default lookup below cannot check
                        // the box again.
                        this._spaceSelectedBGColorNoValue = true;
                    }
                }

                else if (propertyValue.Id.Equals("{8E270EF5-F282-4716-ADA0-DC1FEB23C970}"))
                {
                    if (!propertyValue.Value.Equals("-1"))
                    {
                        // The backspace colour is handled the same way: the parsed value, the Set
                        // flag and a checked box.
                        _backSpaceSelectedBGColor = Convert.ToInt32(propertyValue.Value);
                        this._backSpaceSelectedBGColorSet = true;
                        this._backgroundCheckBox.Checked = true;
                    }
                    else if (propertyValue.Value.Equals("-1"))
                    {
                        this._backgroundCheckBox.Checked = false;
                        // An explicit "-1" for backspace leaves the box unchecked for good during
                        // this load.
                        this._backSpaceSelectedBGColorNoValue = true;

                    }
                }
            }

            // If no background color was loaded, use the default:
            if (!_backSpaceSelectedBGColorSet)
            {
                // Reached only when no real colour came from the list; the plugin's declared
                // default for the same id is used instead.
                IPluginProperty Property = GetPluginProperty("{8E270EF5-F282-4716-ADA0-DC1FEB23C970}");
                if (Property != null)
                {
                    // A "-1" default is stored as -1 here, which FromWin32 below paints as white,
                    // because only the low three bytes are read.
                    _backSpaceSelectedBGColor = Convert.ToInt32(Property.DefaultValue);
                }

                // Without a default property, or with the "-1" default, the checkbox stays
                // unchecked unless the loaded list set a colour.
                if (!_backSpaceSelectedBGColorNoValue && Property != null && !Property.DefaultValue.Equals("-1") )
                    this._backgroundCheckBox.Checked = true;
            }


                
            // The button's face shows the colour whether or not the checkbox is on; when nothing
            // was loaded and there is no default the value stays 0, which is black.
            this._backspaceBGColorBtn.BackColor = System.Drawing.ColorTranslator.FromWin32(_backSpaceSelectedBGColor);


            // If no background color was loaded, use the default:
            if (!_spaceSelectedBGColorSet)
            {
                // Same default lookup for the space colour.
                IPluginProperty Property = GetPluginProperty("{3225D80B-09C8-46a3-B545-AEB330AE6AA7}");
                if (Property != null)
                {
                   
                    // The default is parsed the same way as a loaded value.
                    _spaceSelectedBGColor = Convert.ToInt32(Property.DefaultValue);
                }

                // The box is checked only if the list did not say "-1" and the default is a real
                // colour.
                if (!_spaceSelectedBGColorNoValue && Property != null && !Property.DefaultValue.Equals("-1") )
                    this._spaceBGColorChexkBox.Checked = true;
            }

            // Shows the space colour on its button, with the same black and white cases as the
            // backspace button.
            this._spaceBGColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(_spaceSelectedBGColor);


			// radiobutton settings

				
					// SPACE
			if (_spaceObjectComboBox.SelectedIndex != -1)
			{
				// A matched button name selects named-button mode. If this radio button is already
				// checked, no CheckedChanged fires.
				this._spesiFicRBSpace.Checked = true;
			}
			else
			{
				// Checking this unchecks its sibling in panel1, whose CheckedChanged then enables
				// the manual space controls and disables the combo box.
				this._notUseSpesificRB.Checked = true;
			}

					// BACKSPACE
			if (_backSpaceComboBox.SelectedIndex != -1)
			{
				// Backspace uses the same rule: a selected name means named-button mode.
				this._useBtnAttrBackSpceRB.Checked = true;
			}
			else
			{
				// Unchecking the sibling in panel2 raises the backspace handler and enables the
				// manual backspace controls.
				this._notUseBtnBackSpaceRB.Checked = true;
			}
            
            //      TEXT BOXES
            //
            //      If not set, give Resources UseButtonattribute as default value

			// space button
					// font
			if (this._spaceFontTextBox.Text.Length == 0)
			{
				// The placeholders are set after the radio buttons, so boxes left empty by the
				// loop show the placeholder text in either mode.
				this._spaceFontTextBox.Text = Resources.UseButtonFont;
			}
					// Picture
			if (this._spacePictureTextBox.Text.Length == 0)
			{
				// The picture box is read-only, so only this line, the clear button or a browsed
				// path can change its text.
				this._spacePictureTextBox.Text = Resources.UseButtonPicture;
			}
					// Text
			if (this._spaceTextTextBox.Text.Length == 0)
			{
				// The editable text box gets the placeholder too; the Leave handler puts it back
				// if the user empties the box.
				this._spaceTextTextBox.Text = Resources.UseButtonText;
			}

			// backspace button
					// Picture
			if (this._backspacePictureTextBox.Text.Length == 0)
			{
				// The backspace placeholders follow the same rule as the space ones.
				this._backspacePictureTextBox.Text = Resources.UseButtonPicture;
			}
					// Font
            if (this._backspaceFontTextBox.Text.Length == 0)
            {
                // The font placeholder is what FontSelectDialog is seeded with until a font is
                // chosen.
                this._backspaceFontTextBox.Text = Resources.UseButtonFont;
            }
					// Text
            if (this._backSpaceTextBox.Text.Length == 0)
			{
				// Backspace text placeholder; it is saved as "" by GetPluginProperties.
				this._backSpaceTextBox.Text = Resources.UseButtonText;
			}

			

			
		}

		//--------------------------------------------------------
        private void _selectSpaceFontBtn_Click(object sender, EventArgs e)
        {
            // A new dialog is created for each click and seeded with the current text, which may
            // be the placeholder.
            FontSelectDialog dlg = new FontSelectDialog();
            dlg.SelectedFont = _spaceFontTextBox.Text;
            
            // Only OK changes the box; cancelling keeps the previous font or placeholder.
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                _spaceFontTextBox.Text = dlg.SelectedFont;
            }
        }
        //--------------------------------------------------------
        private void _selectBackspaceFontBtn_Click(object sender, EventArgs e)
        {
            // Backspace counterpart of the space font picker.
            FontSelectDialog dlg = new FontSelectDialog();
            dlg.SelectedFont = _backspaceFontTextBox.Text;

            // The text box is read-only, so this dialog is the only way to set a backspace font.
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                _backspaceFontTextBox.Text = dlg.SelectedFont;
            }
        }
        //--------------------------------------------------------
        private void ClearSpaceBtnClick(object sender, EventArgs e)
        {
            // Resets to the placeholder rather than "", so saving writes "" and the button's own
            // font is used.
            _spaceFontTextBox.Text = Resources.UseButtonFont;
        }
        //--------------------------------------------------------
        private void button1_Click(object sender, EventArgs e)
        {
            // The backspace font clear button is wired to this handler in the designer file.
            _backspaceFontTextBox.Text = Resources.UseButtonFont;
        }
        //--------------------------------------------------------
        private void _selectBackSpacePicture_Click(object sender, EventArgs e)
        {
            // An empty path keeps the current text, so cancelling the browse does not wipe an
            // earlier picture.
            string resultPath = _dispDoc.Application.Dialogs.BrowseForPicture();
            if (!resultPath.Equals(""))
            {
                _backspacePictureTextBox.Text = resultPath;
            }
            
        }
        //--------------------------------------------------------
        private void _selectSpacePictureBtn_Click(object sender, EventArgs e)
        {
            // Space counterpart: a non-empty path replaces the read-only text.
            string resultPath = _dispDoc.Application.Dialogs.BrowseForPicture();
            if (!resultPath.Equals(""))
            {
                _spacePictureTextBox.Text = resultPath;
            }  
        }
        //--------------------------------------------------------
        private void _spaceBGColorButton_Click(object sender, EventArgs e)
        {
            // colorDialog1 is shared by both colour buttons and keeps its Color between calls, so
            // it opens on the last colour picked in either group.
            DialogResult resultColorDialog = colorDialog1.ShowDialog(); 

            if (resultColorDialog == DialogResult.OK)
            {
                // The swatch and the stored Win32 value are updated together, so what is shown is
                // what GetPluginProperties saves.
                this._spaceBGColorButton.BackColor = colorDialog1.Color;
                this._spaceSelectedBGColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }
        //--------------------------------------------------------
        private void _backspaceBGColorBtn_Click(object sender, EventArgs e)
        {
            // The backspace colour uses the same dialog; cancel leaves both the swatch and the
            // value as they were.
            DialogResult resultColorDialog = colorDialog1.ShowDialog();

            if (resultColorDialog == DialogResult.OK)
            {
                this._backspaceBGColorBtn.BackColor = colorDialog1.Color;
                // Stored as a Win32 value, so that FromWin32 in SetPluginProperties shows the same
                // colour.
                this._backSpaceSelectedBGColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }
        //--------------------------------------------------------
        private void _spaceBGColorChexkBox_CheckedChanged(object sender, EventArgs e)
        {
            // If no specific button is used, enable / disable color button
            if (!_spesiFicRBSpace.Checked)
            {
                // In named-button mode the radio handler has already disabled the button, so the
                // checkbox only controls it in manual mode.
                this._spaceBGColorButton.Enabled = _spaceBGColorChexkBox.Checked;
            }
            
        }
        //--------------------------------------------------------
        private void _backgroundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // If no specific button is used, enable / disable color button
            if (!_useBtnAttrBackSpceRB.Checked)
            {
                // Same guard for backspace: the colour button follows the checkbox only while the
                // manual controls are active.
                this._backspaceBGColorBtn.Enabled = _backgroundCheckBox.Checked;
            }
        }
        
        //--------------------------------------------------------
        private void _spesiFicRBSpace_CheckedChanged(object sender, EventArgs e)
        {
            // If use SPACE button attributes
            _spaceFontTextBox.Enabled = !_spesiFicRBSpace.Checked;
            // Every manual space control is the inverse of named-button mode, so exactly one way
            // of choosing is editable.
            _spacePictureTextBox.Enabled = !_spesiFicRBSpace.Checked;
            _spaceTextTextBox.Enabled = !_spesiFicRBSpace.Checked;
            _clearSpaceFontBtn.Enabled = !_spesiFicRBSpace.Checked;
            _selectSpaceFontBtn.Enabled = !_spesiFicRBSpace.Checked;
          

            
          
            // This value is overridden at the end of the handler when manual mode is active.
            this._spaceBGColorButton.Enabled = !_spesiFicRBSpace.Checked;
            this._spaceBGColorChexkBox.Enabled = !_spesiFicRBSpace.Checked;
            this._selectSpacePictureBtn.Enabled = !_spesiFicRBSpace.Checked;
            
                            // Only when spseific SPACE button is selected choose:
            this._spaceObjectComboBox.Enabled = _spesiFicRBSpace.Checked;

            // The clear buttons follow the same inverse rule as the boxes they reset.
            this._clearTextBtn.Enabled = !_spesiFicRBSpace.Checked;
            this._clearPictureTextBox.Enabled = !_spesiFicRBSpace.Checked;
            
            
            // Choosing a named button forces the per-page scope and locks both scope radio buttons
            // so it cannot be changed.
            if (_spesiFicRBSpace.Checked)
            {
                this._applyIndividualRB.Checked = true;
                this._applyToAllRB.Enabled = false;
                this._applyIndividualRB.Enabled = false;
            }
            else
            {
                // Leaving named-button mode unlocks the scope radios but keeps whichever one is
                // checked.
                this._applyToAllRB.Enabled = true;
                this._applyIndividualRB.Enabled = true;
                

            }
            // If no specific button is used, enable / disable color button
            if (!_spesiFicRBSpace.Checked)
            {
                // Runs last, so in manual mode the colour button ends up enabled only when the
                // colour checkbox is checked.
                this._spaceBGColorButton.Enabled = _spaceBGColorChexkBox.Checked;
            }
        }
        //--------------------------------------------------------
        private void _spaceFontTextBox_Leave(object sender, EventArgs e)
        {
            // Turns an emptied box back into the placeholder, which keeps "empty" written one way
            // for GetPluginProperties.
            if (this._spaceFontTextBox.Text.Length == 0)
            {
                this._spaceFontTextBox.Text = Resources.UseButtonFont;
            }
        }
        //--------------------------------------------------------
        private void _spaceTextTextBox_Leave(object sender, EventArgs e)
        {
            // Only the text boxes are editable, so this is the common case: a user who deletes the
            // text gets the placeholder back.
            if (this._spaceTextTextBox.Text.Length == 0)
            {
                this._spaceTextTextBox.Text = Resources.UseButtonText;
            }
        }
        //--------------------------------------------------------
        private void _spacePictureTextBox_Leave(object sender, EventArgs e)
        {
            // Same placeholder restore for the picture box.
            if (this._spacePictureTextBox.Text.Length == 0)
            {
                this._spacePictureTextBox.Text = Resources.UseButtonPicture;
            }
        }
        //--------------------------------------------------------
        private void _clearTextBtn_Click(object sender, EventArgs e)
        {
            // Resetting to the placeholder rather than "" means the saved value is "".
            this._spaceTextTextBox.Text = Resources.UseButtonText;
        }
        //--------------------------------------------------------
        private void _clearPictureTextBox_Click(object sender, EventArgs e)
        {
            // Despite its name, this field is the picture clear button; it restores the picture
            // placeholder.
            this._spacePictureTextBox.Text = Resources.UseButtonPicture;
        }
        //--------------------------------------------------------
        private void _useBtnAttrBackSpceRB_CheckedChanged(object sender, EventArgs e)
        {
            // If use BACKSPACE button attributes
            _backspaceFontTextBox.Enabled = !_useBtnAttrBackSpceRB.Checked ;
            // The backspace handler mirrors the space one: the manual controls are the inverse of
            // named-button mode.
            _backspacePictureTextBox.Enabled = !_useBtnAttrBackSpceRB.Checked ;
            _backSpaceTextBox.Enabled = !_useBtnAttrBackSpceRB.Checked ;
            _clearBackSpaceFontBtn.Enabled = !_useBtnAttrBackSpceRB.Checked ;
            _selectBackspaceFontBtn.Enabled = !_useBtnAttrBackSpceRB.Checked ;
            

            
            // This value is replaced at the end of the handler when manual mode is active.
            this._backspaceBGColorBtn.Enabled = !_useBtnAttrBackSpceRB.Checked;
		    this._backgroundCheckBox.Enabled = !_useBtnAttrBackSpceRB.Checked;
            this._selectBackSpacePicture.Enabled = !_useBtnAttrBackSpceRB.Checked;

							// Only when spseific BACKSPACE button is selected choose:
			this._backSpaceComboBox.Enabled = _useBtnAttrBackSpceRB.Checked;

            // The clear buttons are switched together with the boxes they reset.
            this._backspaceClearTextBtn.Enabled = !_useBtnAttrBackSpceRB.Checked;
            this._backSpaceClearPictureBtn.Enabled = !_useBtnAttrBackSpceRB.Checked;
                     
            // Each group locks the scope radios independently, so the state left by whichever
            // handler ran last wins.
            if (_useBtnAttrBackSpceRB.Checked)
            {
                this._applyIndividualRB.Checked = true;
                this._applyToAllRB.Enabled = false;
                this._applyIndividualRB.Enabled = false;
            }
            else
            {
                // Unlocks both scope radio buttons without changing which one is checked.
                this._applyToAllRB.Enabled = true;
                this._applyIndividualRB.Enabled = true;

            }

            // If no specific button is used, enable / disable color button
            if (!_useBtnAttrBackSpceRB.Checked)
            {
                // In manual mode the backspace colour button is enabled only when its checkbox is
                // checked.
                this._backspaceBGColorBtn.Enabled = _backgroundCheckBox.Checked;
            }
        }
        //--------------------------------------------------------
        private void _backspaceClearTextBtn_Click(object sender, EventArgs e)
        {
            // Writes the placeholder, which GetPluginProperties saves as "".
            this._backSpaceTextBox.Text = Resources.UseButtonText;
        }
        //--------------------------------------------------------
        private void _backSpaceClearPictureBtn_Click(object sender, EventArgs e)
        {
            // Restores the picture placeholder, so a previously browsed path is dropped on save.
            this._backspacePictureTextBox.Text = Resources.UseButtonPicture;
        }
        
        //--------------------------------------------------------

        private void _backspaceFontTextBox_Leave(object sender, EventArgs e)
        {
            // Same placeholder restore as the space font box.
            if (this._backspaceFontTextBox.Text.Length == 0)
            {
                this._backspaceFontTextBox.Text = Resources.UseButtonFont;
            }
        }

        //--------------------------------------------------------
        private void _backSpaceTextBox_Leave(object sender, EventArgs e)
        {
            // Restores the text placeholder when the user leaves the backspace text box empty.
            if (this._backSpaceTextBox.Text.Length == 0)
            {
                this._backSpaceTextBox.Text = Resources.UseButtonText;
            }
        }
        //--------------------------------------------------------
        private void _backspacePictureTextBox_Leave(object sender, EventArgs e)
        {
            // Picture placeholder restore, the last of the Leave handlers.
            if (this._backspacePictureTextBox.Text.Length == 0)
            {
                this._backspacePictureTextBox.Text = Resources.UseButtonPicture;
            }
        }
	}
}
