/*
 * A settings dialog for the chat plugin's display. It lists the installed font families in a combo
 * box, then loads one list of ID/value pairs into the checkboxes, font combo and colour pickers.
 * GetPluginProperties turns the controls back into such a list, keyed by the same ID constants.
 * The header checkbox enables or disables the font and colour group. InitializeComponent has to
 * run before anything else, and the font list has to be filled before values are loaded, so a
 * saved font name can be matched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ChatPlugin.Forms
{
    /// <summary>
    /// Relies on the base dialog for the apply and OK/Cancel controls, the selected-plugin check,
    /// the property lookup and the _plugin field. Overrides only the loading and saving of values.
    /// </summary>
    public class ChatProperties : PluginPropertiesDialog
    {
        /// <summary>
        /// These IDs key every value in the lists passed in and returned. They must match the IDs
        /// in _plugin.PluginProperties, or default filling and GetPluginProperty lookups will not
        /// find them.
        /// </summary>
        private const string CHAT_PROPERTY_DATE_ID = "{48CE8473-9F9B-47c7-A7C4-85E1C7636FAB}";
        private const string CHAT_PROPERTY_HEADER_ID = "{119BEDC6-358C-45f9-92B4-3B23217FFB5D}";
        private const string CHAT_PROPERTY_ITALIC_ID = "{E9A03EB2-CEBA-42f6-8E49-FD1DDADCDB30}";
        private const string CHAT_PROPERTY_BOLD_ID = "{CE60169A-3436-4230-8F01-E23B866BE2E8}";
        private const string CHAT_PROPERTY_FONT_ID = "{6A5CC054-40B0-4e90-9A64-79BA80E77661}";
        private const string CHAT_PROPERTY_BACKGROUND_COLOR_ID = "{5761D462-C082-428e-8853-E460A7E7B719}";
        private const string CHAT_PROPERTY_FOREGROUND_COLOR_ID = "{A3C4B5E9-14DB-4938-BF13-1ECFF734442D}";
        private const string CHAT_PROPERTY_SELECTED_CONTACT_BACKGROUND_COLOR_ID = "{EE7B88F4-6E0B-47a4-B45A-79404C16C8B3}";

        /// <summary>
        /// The page, display and all-pages lists are passed to the base by reference. Whichever
        /// list is loaded may gain default entries, because SetPluginProperties appends to it in
        /// place.
        /// </summary>
        public ChatProperties(DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            // Creates every control and wires the CheckedChanged handlers, so no control field can
            // be used before this call.
            InitializeComponent();

            //fill fonts
            _fontsComboBox.Items.Clear();
            // The empty first entry lets the dialog hold "no font"; an unknown saved font also
            // falls back to it.
            _fontsComboBox.Items.Add("");
            System.Drawing.Text.InstalledFontCollection insFontCollection =
                new System.Drawing.Text.InstalledFontCollection();
            foreach (FontFamily ff in insFontCollection.Families)
            {
                // Only installed families are listed, so a font saved on another machine may be
                // missing here and shows as the empty entry.
                _fontsComboBox.Items.Add(ff.Name);
            }

           
            //if we have special properties (different then the display document property)
            //we show it, otherwise we reset the SettingsGUI to default value
            if (HasPagePropertiesFromSelectedPlugin(page))
            {
                // Loads the page list, which can gain appended defaults for IDs it lacks.
                SetPluginProperties(page);
            }
            else
            {
                // Loads the display list, which can gain appended defaults for IDs it lacks.
                SetPluginProperties(display);
            }

            // Runs after the values are loaded, so the enabled state matches the restored header
            // checkbox.
            HeadGroupEnabling(_useHeaderCheckBox.Checked);
        }

        /// <summary>
        /// Builds the full value list for every chat property in a fixed order; colours unchecked
        /// by the user are stored as the property default, not as the picker value.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            // Always returns eight entries, in the order date, header, italic, bold, font,
            // background, foreground, then selected-contact colour. Booleans are written as "True"
            // or "False". The font is written as the combo text, which is "" for the empty entry.
            List<PluginPropertyValue> listValues = new List<PluginPropertyValue>();


            //add date checkbox
            listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_DATE_ID, _useDateCheckBox.Checked.ToString()));
            
            //add header checkbox
            listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_HEADER_ID, _useHeaderCheckBox.Checked.ToString()));
            
            //add italic checkbox
            listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_ITALIC_ID, _useItalicCheckBox.Checked.ToString()));

            //add bold checkbox
            listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_BOLD_ID, _useBoldCheckBox.Checked.ToString()));

            //add font combo
            listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_FONT_ID, _fontsComboBox.Text));

            // A checked colour box stores the picker's integer colour; SetPluginProperties treats
            // a negative value as "no custom colour".
            if (_backgroundColorCheckBox.Checked)
            {
                // Stored as a decimal string, so SetPluginProperties can read it back with
                // int.Parse.
                listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_BACKGROUND_COLOR_ID,
                    _backgroundGetColorButton.ChoosedColorInt.ToString()));
            }
            else
            {
                // Falls back to the declared default; GetPluginProperty must find this ID or the
                // next line throws.
                IPluginProperty propertyBackgroundColor = GetPluginProperty(CHAT_PROPERTY_BACKGROUND_COLOR_ID);

                listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_BACKGROUND_COLOR_ID,
                    propertyBackgroundColor.DefaultValue));
            }

            // Follows the same rule as the background colour: picker value when checked, otherwise
            // the declared default.
            if (_foregroundColorCheckBox.Checked)
            {
                listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_FOREGROUND_COLOR_ID,
                                                           _foregroundGetColorButton.ChoosedColorInt.ToString()));
            }
            else
            {
                IPluginProperty propertyForegroundColor = GetPluginProperty(CHAT_PROPERTY_FOREGROUND_COLOR_ID);

                listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_FOREGROUND_COLOR_ID,
                    propertyForegroundColor.DefaultValue));
            }

            // Always stored from the picker, since this colour has no enabling checkbox.
            listValues.Add(new PluginPropertyValue(CHAT_PROPERTY_SELECTED_CONTACT_BACKGROUND_COLOR_ID,
                                                       _selectedContactBackgroundGetColorButton.ChoosedColorInt.ToString()));

            // The returned list is new on each call, so it shares nothing with the list that was
            // loaded.
            return listValues;
        }

        /// <summary>
        /// Fills missing IDs with plugin defaults first, then pushes every value into the controls;
        /// the caller's list is changed in place.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            // Reset for each declared property before scanning the list for its ID.
            bool found = false;

            #region add new properties

            // Each declared property absent from the list gets its default value, so later parsing
            // sees every ID.
            foreach (IPluginProperty plgin in _plugin.PluginProperties)
            {
                found = false;
                // A linear scan of the whole list for each declared property.
                foreach (PluginPropertyValue prop in propertyList)
                {
                    if (prop.Id.Equals(plgin.ID))
                    {
                        found = true;
                        // Stops at the first match. Duplicate IDs stay in the list, and the second
                        // loop applies each copy in turn, so the last one wins.
                        break;
                    }
                }

                if (!found)
                {
                    // Example: a list holding only the font value gets every other declared ID
                    // appended at its end, each with its default. Appending is allowed here
                    // because the loop iterates _plugin.PluginProperties, not propertyList.
                    propertyList.Add(new PluginPropertyValue(plgin.ID, plgin.DefaultValue));
                }
            }

            #endregion

            // List order decides the order of control updates. Setting the header or colour
            // checkboxes raises CheckedChanged and re-runs HeadGroupEnabling, which is why the
            // constructor applies the final enabled state afterwards. IDs that match no branch are
            // ignored.
            foreach (PluginPropertyValue ppvalue in propertyList)
            {
                if (ppvalue.Id.Equals(CHAT_PROPERTY_BACKGROUND_COLOR_ID))
                {
                    // int.Parse throws on an empty or non-numeric value; a stored value below zero
                    // leaves the box unchecked and the picker unchanged.
                    int c = int.Parse(ppvalue.Value);

                    // Example: "-1" unchecks the box and leaves the picker at its designer value
                    // 0. "255" checks the box and sets the picker to 255.
                    if (c >= 0)
                    {
                        // Raises CheckedChanged only if the state changes, which calls
                        // HeadGroupEnabling(true).
                        _backgroundColorCheckBox.Checked = true;
                        _backgroundGetColorButton.ChoosedColorInt = c;
                    }
                    else
                    {
                        _backgroundColorCheckBox.Checked = false;
                    }
                }
                else if (ppvalue.Id.Equals(CHAT_PROPERTY_FONT_ID))
                {
                    // No exact match, including an empty name, selects the empty first entry.
                    int i = _fontsComboBox.FindStringExact(ppvalue.Value);

                    if (i < 0)
                    {
                        // Index 0 is the empty entry added first in the constructor.
                        i = 0;
                    }

                    // The combo is a DropDownList, so its Text follows this selection and
                    // GetPluginProperties reads back the same name.
                    _fontsComboBox.SelectedIndex = i;
                }
                else if (ppvalue.Id.Equals(CHAT_PROPERTY_FOREGROUND_COLOR_ID))
                {
                    // Uses the same parsing and sign rule as the background colour.
                    int i = int.Parse(ppvalue.Value);

                    if (i >= 0)
                    {
                        _foregroundColorCheckBox.Checked = true;
                        _foregroundGetColorButton.ChoosedColorInt = i;
                    }
                    else
                    {
                        _foregroundColorCheckBox.Checked = false;
                    }
                }
                else if (ppvalue.Id.Equals(CHAT_PROPERTY_BOLD_ID))
                {
                    // Unlike italic, date and header, an empty bold value is not skipped and
                    // bool.Parse throws on it.
                    _useBoldCheckBox.Checked = bool.Parse(ppvalue.Value);
                }
                else if (ppvalue.Id.Equals(CHAT_PROPERTY_ITALIC_ID))
                {
                    // An empty value keeps the checkbox as it is.
                    if (!ppvalue.Value.Equals(""))
                    {
                        // bool.Parse ignores case, so it reads back the "True"/"False" strings
                        // that GetPluginProperties writes.
                        _useItalicCheckBox.Checked = bool.Parse(ppvalue.Value);
                    }                    
                }
                else if (ppvalue.Id.Equals(CHAT_PROPERTY_SELECTED_CONTACT_BACKGROUND_COLOR_ID))
                {
                    // Parsed without a range check; int.Parse throws on empty text.
                    _selectedContactBackgroundGetColorButton.ChoosedColorInt = int.Parse(ppvalue.Value);
                }
                else if (ppvalue.Id.Equals(CHAT_PROPERTY_DATE_ID))
                {
                    if (!ppvalue.Value.Equals(""))
                    {
                        _useDateCheckBox.Checked = bool.Parse(ppvalue.Value);
                    }
                }
                else if (ppvalue.Id.Equals(CHAT_PROPERTY_HEADER_ID))
                {
                    if (!ppvalue.Value.Equals(""))
                    {
                        _useHeaderCheckBox.Checked = bool.Parse(ppvalue.Value);
                    }
                }
            }
        }

        /// <summary>
        /// The font and colour controls only matter with a header, so they follow the header box;
        /// colour pickers also need their own colour box checked.
        /// </summary>
        private void HeadGroupEnabling(bool enabled)
        {
            // The date checkbox and the selected-contact picker are never changed here, so they
            // stay enabled. Example: enabled is true and the foreground box is unchecked, so the
            // foreground picker is disabled.
            _fontLabel.Enabled = enabled;
            _fontsComboBox.Enabled = enabled;
            _backgroundColorCheckBox.Enabled = enabled;
            _backgroundGetColorButton.Enabled = enabled && _backgroundColorCheckBox.Checked;
            _foregroundGetColorButton.Enabled = enabled && _foregroundColorCheckBox.Checked;
            _foregroundColorCheckBox.Enabled = enabled;
            _useBoldCheckBox.Enabled = enabled;
            _useItalicCheckBox.Enabled = enabled;
        }

        private void _useHeaderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Also fires when SetPluginProperties changes the header box while loading.
            HeadGroupEnabling(_useHeaderCheckBox.Checked);
        }

        /// <summary>
        /// Shared by both colour checkboxes; it passes true, so it also re-enables the header group
        /// even while the header box is unchecked.
        /// </summary>
        private void _backgroundColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Because HeadGroupEnabling reads each colour box's Checked state, unchecking a colour
            // box disables its own picker.
            HeadGroupEnabling(true);
        }

        /// <summary>
        /// Eine Zeitanzeige anzeigen
        /// </summary>
        private CheckBox _useDateCheckBox;
        /// <summary>
        /// Headerzeile anzeigen.
        /// </summary>
        private CheckBox _useHeaderCheckBox;
        /// <summary>
        /// Italic Schrift.
        /// </summary>
        private CheckBox _useItalicCheckBox;
        /// <summary>
        /// Fette Schrift 
        /// </summary>
        private CheckBox _useBoldCheckBox;
        /// <summary>
        /// Schriftart
        /// </summary>
        private Label _fontLabel;
        /// <summary>
        /// The divider labels and label1 are used only for layout in InitializeComponent.
        /// </summary>
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        /// <summary>
        /// Hintergrundfarbe einstellen
        /// </summary>
        private CheckBox _backgroundColorCheckBox;
        /// <summary>
        /// Vordergrundfarbe einstellen
        /// </summary>
        private CheckBox _foregroundColorCheckBox;
        /// <summary>
        /// Auswahl der Schriftart
        /// </summary>
        private ComboBox _fontsComboBox;
        private Label label1;
        /// <summary>
        /// Vordergundfarbe einstellen
        /// </summary>
        private LanriNia.Communicator.Utilities.Forms.GetColorButton _foregroundGetColorButton;
        /// <summary>
        /// Hintergrundfarbe einstellen
        /// </summary>
        private LanriNia.Communicator.Utilities.Forms.GetColorButton _backgroundGetColorButton;
        /// <summary>
        /// Farbe für angeklickten Button ändern
        /// </summary>
        private LanriNia.Communicator.Utilities.Forms.GetColorButton _selectedContactBackgroundGetColorButton;

        /// <summary>
        /// InitializeComponent creates no container, so this stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With disposing true, any container is released first. The base class then disposes the
        /// dialog and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Most layout. Modification of this method may corrupt designer support.
		/// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatProperties));
            this._useDateCheckBox = new System.Windows.Forms.CheckBox();
            this._useHeaderCheckBox = new System.Windows.Forms.CheckBox();
            this._useItalicCheckBox = new System.Windows.Forms.CheckBox();
            this._useBoldCheckBox = new System.Windows.Forms.CheckBox();
            this._fontLabel = new System.Windows.Forms.Label();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._backgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._foregroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._fontsComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._foregroundGetColorButton = new LanriNia.Communicator.Utilities.Forms.GetColorButton();
            this._backgroundGetColorButton = new LanriNia.Communicator.Utilities.Forms.GetColorButton();
            this._selectedContactBackgroundGetColorButton = new LanriNia.Communicator.Utilities.Forms.GetColorButton();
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
            // _useDateCheckBox
            // 
            resources.ApplyResources(this._useDateCheckBox, "_useDateCheckBox");
            this._useDateCheckBox.Name = "_useDateCheckBox";
            this._useDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // _useHeaderCheckBox
            // 
            resources.ApplyResources(this._useHeaderCheckBox, "_useHeaderCheckBox");
            this._useHeaderCheckBox.Name = "_useHeaderCheckBox";
            this._useHeaderCheckBox.UseVisualStyleBackColor = true;
            this._useHeaderCheckBox.CheckedChanged += new System.EventHandler(this._useHeaderCheckBox_CheckedChanged);
            // 
            // _useItalicCheckBox
            //   
            resources.ApplyResources(this._useItalicCheckBox, "_useItalicCheckBox");
            this._useItalicCheckBox.Name = "_useItalicCheckBox";
            this._useItalicCheckBox.UseVisualStyleBackColor = true;
            // 
            // _useBoldCheckBox
            // 
            resources.ApplyResources(this._useBoldCheckBox, "_useBoldCheckBox");
            this._useBoldCheckBox.Name = "_useBoldCheckBox";
            this._useBoldCheckBox.UseVisualStyleBackColor = true;
            // 
            // _fontLabel
            // 
            resources.ApplyResources(this._fontLabel, "_fontLabel");
            this._fontLabel.Name = "_fontLabel";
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
            // _backgroundColorCheckBox
            // 
            resources.ApplyResources(this._backgroundColorCheckBox, "_backgroundColorCheckBox");
            this._backgroundColorCheckBox.Name = "_backgroundColorCheckBox";
            this._backgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._backgroundColorCheckBox.CheckedChanged += new System.EventHandler(this._backgroundColorCheckBox_CheckedChanged);
            // 
            // _foregroundColorCheckBox
            // 
            resources.ApplyResources(this._foregroundColorCheckBox, "_foregroundColorCheckBox");
            this._foregroundColorCheckBox.Name = "_foregroundColorCheckBox";
            this._foregroundColorCheckBox.UseVisualStyleBackColor = true;
            this._foregroundColorCheckBox.CheckedChanged += new System.EventHandler(this._backgroundColorCheckBox_CheckedChanged);
            // 
            // _fontsComboBox
            // 
            this._fontsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._fontsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._fontsComboBox, "_fontsComboBox");
            this._fontsComboBox.Name = "_fontsComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _foregroundGetColorButton
            // 
            this._foregroundGetColorButton.ChoosedColor = System.Drawing.Color.Black;
            this._foregroundGetColorButton.ChoosedColorInt = 0;
            resources.ApplyResources(this._foregroundGetColorButton, "_foregroundGetColorButton");
            this._foregroundGetColorButton.Name = "_foregroundGetColorButton";
            // 
            // _backgroundGetColorButton
            // 
            this._backgroundGetColorButton.BackColor = System.Drawing.SystemColors.Control;
            this._backgroundGetColorButton.ChoosedColor = System.Drawing.Color.Black;
            this._backgroundGetColorButton.ChoosedColorInt = 0;
            resources.ApplyResources(this._backgroundGetColorButton, "_backgroundGetColorButton");
            this._backgroundGetColorButton.Name = "_backgroundGetColorButton";
            // 
            // _selectedContactBackgroundGetColorButton
            // 
            this._selectedContactBackgroundGetColorButton.ChoosedColor = System.Drawing.Color.Black;
            this._selectedContactBackgroundGetColorButton.ChoosedColorInt = 0;
            resources.ApplyResources(this._selectedContactBackgroundGetColorButton, "_selectedContactBackgroundGetColorButton");
            this._selectedContactBackgroundGetColorButton.Name = "_selectedContactBackgroundGetColorButton";
            // 
            // ChatProperties
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._selectedContactBackgroundGetColorButton);
            this.Controls.Add(this._backgroundGetColorButton);
            this.Controls.Add(this._foregroundGetColorButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._fontsComboBox);
            this.Controls.Add(this._foregroundColorCheckBox);
            this.Controls.Add(this._backgroundColorCheckBox);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._fontLabel);
            this.Controls.Add(this._useBoldCheckBox);
            this.Controls.Add(this._useItalicCheckBox);
            this.Controls.Add(this._useHeaderCheckBox);
            this.Controls.Add(this._useDateCheckBox);
            this.Name = "ChatProperties";
            this.Controls.SetChildIndex(this._useDateCheckBox, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._useHeaderCheckBox, 0);
            this.Controls.SetChildIndex(this._useItalicCheckBox, 0);
            this.Controls.SetChildIndex(this._useBoldCheckBox, 0);
            this.Controls.SetChildIndex(this._fontLabel, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this.labelWithDivider3, 0);
            this.Controls.SetChildIndex(this._backgroundColorCheckBox, 0);
            this.Controls.SetChildIndex(this._foregroundColorCheckBox, 0);
            this.Controls.SetChildIndex(this._fontsComboBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._foregroundGetColorButton, 0);
            this.Controls.SetChildIndex(this._backgroundGetColorButton, 0);
            this.Controls.SetChildIndex(this._selectedContactBackgroundGetColorButton, 0);
            this.ResumeLayout(false);

        }

    }
}
