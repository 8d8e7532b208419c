/*
 * Maps a calendar plugin's six optional colour settings and twelve monthly picture paths between
 * form controls and lists of id/value property pairs. The constructor loads either the page list
 * or the display list into the controls through SetPluginProperties. GetPluginProperties reads the
 * controls back into a new list of the same shape. Each colour is saved as the decimal string of a
 * Win32 colour integer, with "-1" meaning the colour is not applied. Each colour also keeps an int
 * field plus Set and NoValue flags, which loading fills and the click handlers update. Check boxes
 * gate their colour buttons, all colour buttons share one ColorDialog, and the read-only picture
 * text boxes change only through the browse and clear buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin.PluginProperties
{
    public partial class CalendarPluginPropertiesDialog : PluginPropertiesDialog
    {
        /// <summary>
        /// The three lists are passed by ref straight to the base constructor, and this class reads
        /// them back through the _page and _display fields.
        /// </summary>
        public CalendarPluginPropertiesDialog(DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages) 
        {
            // Must run before SetPluginProperties, which writes to the check boxes, colour buttons
            // and text boxes that InitializeComponent creates; in the other order those fields
            // would still be null.
            InitializeComponent();

            // Page-level values win over display-level ones. When the base reports that the page
            // list holds properties for the selected plugin, only that list is loaded and
            // _defaultModePage is raised; otherwise the display list is used. The two lists are
            // never merged.
            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                _defaultModePage = true;
                SetPluginProperties(_page);
            }
            else
            {
                // Ids in this list that match none of the eighteen known ids are ignored, and any
                // colour it does not mention falls back to its declared default in the second pass
                // of SetPluginProperties.
                SetPluginProperties(_display);
            }
        }

        /// <summary>
        /// Rebuilds the property list from the current controls and always yields eighteen entries
        /// in fixed order: six colours, then twelve monthly picture paths. A checked colour is
        /// written as the decimal Win32 value of its button's BackColor and an unchecked one as
        /// "-1". Pictures are written as their text box text, so an empty string means no picture.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> propertyList = new List<PluginPropertyValue>();

            string bgcolor;
            string borderColor;
            string hbgcolor;
            string hborderColor;
            string abgcolor;
            string aborderColor;
            if (_applySelectedBGColorCheckBox.Checked)
            {
                // ToWin32 puts red in the low byte, then green, then blue, and drops alpha. A
                // button colour of R=0, G=128, B=255 gives 0 + 128*256 + 255*65536 = 16744448,
                // stored as "16744448". Real colours are never negative, so they cannot clash with
                // the "-1" marker.
                int BGColorAsRGB = System.Drawing.ColorTranslator.ToWin32(_selectedBackgroundColorButton.BackColor);
                bgcolor = BGColorAsRGB.ToString();
                // The button's BackColor is read here, not _selectedBgColor; the click handler and
                // SetPluginProperties each set the button and the field from the same colour.
                propertyList.Add(new PluginPropertyValue("{79308C81-6905-4e4a-9D09-67840B1D854B}", bgcolor));
            }
            else
            {
                // "-1" is the marker SetPluginProperties reads as 'colour not applied', so the
                // colour the button still shows is not saved.
                propertyList.Add(new PluginPropertyValue("{79308C81-6905-4e4a-9D09-67840B1D854B}", "-1"));
            }

            if (_applySelectedBorderColorCheckBox.Checked)
            {
                int borderColorAsRGB = System.Drawing.ColorTranslator.ToWin32(_selectedBorderColorButton.BackColor);
                borderColor = borderColorAsRGB.ToString();
                propertyList.Add(new PluginPropertyValue("{CF991B05-DA30-41b8-A8D8-AFE3C3989427}", borderColor));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{CF991B05-DA30-41b8-A8D8-AFE3C3989427}", "-1"));
            }

            if (_holidayBGColorCB.Checked)
            {
                int HBGColorAsRGB = System.Drawing.ColorTranslator.ToWin32(_holidayBGcolorBtn.BackColor);
                hbgcolor = HBGColorAsRGB.ToString();
                propertyList.Add(new PluginPropertyValue("{50E1FC62-6163-4721-A1B8-8DA12EAE4527}", hbgcolor));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{50E1FC62-6163-4721-A1B8-8DA12EAE4527}", "-1"));
            }

            if (_holidayBorderColorCB.Checked)
            {
                int hborderColorAsRGB = System.Drawing.ColorTranslator.ToWin32(_holidayBorderColorButton.BackColor);
                hborderColor = hborderColorAsRGB.ToString();
                propertyList.Add(new PluginPropertyValue("{3F0303D1-6A3E-4f60-9427-0E2B25DBEDD4}", hborderColor));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{3F0303D1-6A3E-4f60-9427-0E2B25DBEDD4}", "-1"));
            }

            if (_appointmentBGColorCB.Checked)
            {
                int ABGColorAsRGB = System.Drawing.ColorTranslator.ToWin32(_appointmentBGcolorBtn.BackColor);
                abgcolor = ABGColorAsRGB.ToString();
                propertyList.Add(new PluginPropertyValue("{04FFD5EB-D394-415d-87D0-E21E29557421}", abgcolor));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{04FFD5EB-D394-415d-87D0-E21E29557421}", "-1"));
            }

            if (_appointmentBorderColorCB.Checked)
            {
                int aborderColorAsRGB = System.Drawing.ColorTranslator.ToWin32(_appointmentBorderColorButton.BackColor);
                aborderColor = aborderColorAsRGB.ToString();
                propertyList.Add(new PluginPropertyValue("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}", aborderColor));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}", "-1"));
            }

            // Picture paths are copied verbatim, and a cleared month is saved as an empty string,
            // which SetPluginProperties treats as 'leave the text box as it is'.
            propertyList.Add(new PluginPropertyValue("{CF4F94C4-D086-4dbe-9017-F2F417EBA224}", _pictureJanuaryNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{CBB44C3C-6263-4352-B804-408A11C42D30}", _pictureFebruaryNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{E2EF1919-C3DA-4a86-AC37-70E432CF11F7}", _pictureMarchNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{394E5116-2431-4b91-BDA3-3193362E261A}", _pictureAprilNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{318CFAC3-DDCB-4401-94DB-BB00AB52307C}", _pictureMayNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{1997C69F-7906-478f-A843-4FD7D9134FF2}", _pictureJuneNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{447DB387-8CE7-40b8-A93D-ECAF88420181}", _pictureJulyNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{03733356-0DAA-4541-BDFE-89472C7F710C}", _pictureAugustNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{F5CC9F38-01E2-4d71-A086-61CD86E398B2}", _pictureSeptemberNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{3531EF48-66BA-4885-AE63-68CF898DC068}", _pictureOctoberNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{123313D0-3859-45cd-BE22-5F0080C6C008}", _pictureNovemberNameTextBox.Text));
            propertyList.Add(new PluginPropertyValue("{AAFFD2F5-75A3-42db-A212-5A24445F6BDF}", _pictureDecemberNameTextBox.Text));

            // The list is new on every call, so changes the caller makes to it do not reach the
            // controls.
            return propertyList;
        }

        /// <summary>
        /// Loads a property list into the controls in two passes. The first pass matches each entry
        /// by id, sets the colour field, its Set or NoValue flag and its check box, and fills the
        /// picture text boxes. Later entries with the same id overwrite the check box or text, but
        /// flags are only ever raised here, never lowered. The second pass gives each colour that
        /// was not set from the list the plugin's declared default, then paints every colour button
        /// from its int field.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            foreach (PluginPropertyValue prop in propertyList)
            {
                if (prop.Id.Equals("{79308C81-6905-4e4a-9D09-67840B1D854B}"))
                {
                    // Any value other than "-1" must be a decimal integer string, because
                    // Convert.ToInt32 throws FormatException otherwise. Value must also be
                    // non-null, since Equals is called on it. Raising the Set flag makes the
                    // second pass skip the default for this colour.
                    if (!prop.Value.Equals("-1"))
                    {
                        _selectedBgColor = Convert.ToInt32(prop.Value);
                        _selectedBgcolorSet = true;
                        _applySelectedBGColorCheckBox.Checked = true;
                    }
                    else if (prop.Value.Equals("-1"))
                    {
                        _applySelectedBGColorCheckBox.Checked = false;
                        _selectedBgcolorNoValue = true;
                    }
                }
                else if (prop.Id.Equals("{CF991B05-DA30-41b8-A8D8-AFE3C3989427}"))
                {
                    if (!prop.Value.Equals("-1"))
                    {
                        _selectedBorderColor = Convert.ToInt32(prop.Value);
                        _selectedBorderColorSet = true;
                        _applySelectedBorderColorCheckBox.Checked = true;
                    }
                    else if (prop.Value.Equals("-1"))
                    {
                        _applySelectedBorderColorCheckBox.Checked = false;
                        _selectedBorderColorNoValue = true;
                    }
                }
                else if (prop.Id.Equals("{50E1FC62-6163-4721-A1B8-8DA12EAE4527}"))
                {
                    if (!prop.Value.Equals("-1"))
                    {
                        _holidayBgColor = Convert.ToInt32(prop.Value);
                        _holidayBgColorSet = true;
                        _holidayBGColorCB.Checked = true;
                    }
                    else if (prop.Value.Equals("-1"))
                    {
                        _holidayBGColorCB.Checked = false;
                        _holidayBgColorNoValue = true;
                    }
                }
                else if (prop.Id.Equals("{3F0303D1-6A3E-4f60-9427-0E2B25DBEDD4}"))
                {
                    if (!prop.Value.Equals("-1"))
                    {
                        _holidayBorderColor = Convert.ToInt32(prop.Value);
                        _holidayBorderColorSet = true;
                        _holidayBorderColorCB.Checked = true;
                    }
                    else if (prop.Value.Equals("-1"))
                    {
                        _holidayBorderColorCB.Checked = false;
                        _holidayBorderColorNoValue = true;
                    }
                }
                else if (prop.Id.Equals("{04FFD5EB-D394-415d-87D0-E21E29557421}"))
                {
                    if (!prop.Value.Equals("-1"))
                    {
                        _appointmentBGColor = Convert.ToInt32(prop.Value);
                        _appointmentBGColorSet = true;
                        _appointmentBGColorCB.Checked = true;
                    }
                    else if (prop.Value.Equals("-1"))
                    {
                        _appointmentBGColorCB.Checked = false;
                        _appointmentBGColorNoValue = true;
                    }
                }
                else if (prop.Id.Equals("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}"))
                {
                    if (!prop.Value.Equals("-1"))
                    {
                        _appointmentBorderColor = Convert.ToInt32(prop.Value);
                        _appointmentBorderColorSet = true;
                        _appointmentBorderColorCB.Checked = true;
                    }
                    else if (prop.Value.Equals("-1"))
                    {
                        _appointmentBorderColorCB.Checked = false;
                        _appointmentBorderColorNoValue = true;
                    }
                }
                else if (prop.Id.Equals("{CF4F94C4-D086-4dbe-9017-F2F417EBA224}"))
                {
                    // An empty value leaves the text box untouched, so it keeps the text it
                    // already had rather than being cleared. The same rule holds for all twelve
                    // months.
                    if (!prop.Value.Equals(""))
                    {
                        _pictureJanuaryNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{CBB44C3C-6263-4352-B804-408A11C42D30}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureFebruaryNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{E2EF1919-C3DA-4a86-AC37-70E432CF11F7}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureMarchNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{394E5116-2431-4b91-BDA3-3193362E261A}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureAprilNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{318CFAC3-DDCB-4401-94DB-BB00AB52307C}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureMayNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{1997C69F-7906-478f-A843-4FD7D9134FF2}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureJuneNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{447DB387-8CE7-40b8-A93D-ECAF88420181}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureJulyNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{03733356-0DAA-4541-BDFE-89472C7F710C}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureAugustNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{F5CC9F38-01E2-4d71-A086-61CD86E398B2}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureSeptemberNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{3531EF48-66BA-4885-AE63-68CF898DC068}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureOctoberNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{123313D0-3859-45cd-BE22-5F0080C6C008}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureNovemberNameTextBox.Text = prop.Value;
                    }
                }
                else if (prop.Id.Equals("{AAFFD2F5-75A3-42db-A212-5A24445F6BDF}"))
                {
                    if (!prop.Value.Equals(""))
                    {
                        _pictureDecemberNameTextBox.Text = prop.Value;
                    }
                }
            }

            // Runs after the loop so that the flags reflect the whole list. GetPluginProperty may
            // return null, and every use of its result checks for that first.
            IPluginProperty pluginProperty;
            // Worked case: with no entry for this colour and a declared default of "255",
            // _selectedBgColor becomes 255 and the box is checked, so the button turns pure red.
            // With an entry of "-1", the field still takes 255 but the box stays unchecked because
            // _selectedBgcolorNoValue is true. With no entry and no declared property, the field
            // keeps its previous value and the box is not touched.
            if (!_selectedBgcolorSet)
            {
                pluginProperty = GetPluginProperty("{79308C81-6905-4e4a-9D09-67840B1D854B}");
                if (pluginProperty != null)
                {
                    // DefaultValue goes through the same Convert.ToInt32 conversion as stored
                    // values, so a declared default must also be a numeric string.
                    _selectedBgColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }
                if ((!_selectedBgcolorNoValue) && (pluginProperty != null) && (!pluginProperty.DefaultValue.Equals("-1")))
                {
                    _applySelectedBGColorCheckBox.Checked = true;
                }
            }
            // Runs for every colour, whether or not it was set or applied, so the button always
            // shows the field's colour and is ready if the box is checked later.
            _selectedBackgroundColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(_selectedBgColor);

            if (!_selectedBorderColorSet)
            {
                pluginProperty = GetPluginProperty("{CF991B05-DA30-41b8-A8D8-AFE3C3989427}");
                if (pluginProperty != null)
                {
                    _selectedBorderColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }
                if ((!_selectedBorderColorNoValue) && (pluginProperty != null) && (!pluginProperty.DefaultValue.Equals("-1")))
                {
                    _applySelectedBorderColorCheckBox.Checked = true;
                }
            }
            _selectedBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(_selectedBorderColor);

            // The holiday and appointment blocks below repeat the same rule, each with its own
            // field, flags, check box and button. No block touches another's state, so their order
            // does not matter.
            if (!_holidayBgColorSet)
            {
                pluginProperty = GetPluginProperty("{50E1FC62-6163-4721-A1B8-8DA12EAE4527}");
                if (pluginProperty != null)
                {
                    _holidayBgColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }
                if ((!_holidayBgColorNoValue) && (pluginProperty != null) && (!pluginProperty.DefaultValue.Equals("-1")))
                {
                    _holidayBGColorCB.Checked = true;
                }
            }
            _holidayBGcolorBtn.BackColor = System.Drawing.ColorTranslator.FromWin32(_holidayBgColor);

            if (!_holidayBorderColorSet)
            {
                pluginProperty = GetPluginProperty("{3F0303D1-6A3E-4f60-9427-0E2B25DBEDD4}");
                if (pluginProperty != null)
                {
                    _holidayBorderColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }
                if ((!_holidayBorderColorNoValue) && (pluginProperty != null) && (!pluginProperty.DefaultValue.Equals("-1")))
                {
                    _holidayBorderColorCB.Checked = true;
                }
            }
            _holidayBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(_holidayBorderColor);

            if (!_appointmentBGColorSet)
            {
                pluginProperty = GetPluginProperty("{04FFD5EB-D394-415d-87D0-E21E29557421}");
                if (pluginProperty != null)
                {
                    _appointmentBGColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }
                if ((!_appointmentBGColorNoValue) && (pluginProperty != null) && (!pluginProperty.DefaultValue.Equals("-1")))
                {
                    _appointmentBGColorCB.Checked = true;
                }
            }
            _appointmentBGcolorBtn.BackColor = System.Drawing.ColorTranslator.FromWin32(_appointmentBGColor);

            if (!_appointmentBorderColorSet)
            {
                pluginProperty = GetPluginProperty("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}");
                if (pluginProperty != null)
                {
                    _appointmentBorderColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }
                if ((!_appointmentBorderColorNoValue) && (pluginProperty != null) && (!pluginProperty.DefaultValue.Equals("-1")))
                {
                    _appointmentBorderColorCB.Checked = true;
                }
            }
            _appointmentBorderColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(_appointmentBorderColor);
        }

        /// <summary>
        /// colorDialog1 is shared by all six colour buttons, and its Color is never loaded from the
        /// clicked button first, so the dialog opens on whatever colour was last picked on any of
        /// them. Cancelling leaves both the button and the field unchanged.
        /// </summary>
        private void _borderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult r = colorDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                _selectedBorderColorButton.BackColor = colorDialog1.Color;
                // GetPluginProperties reads only the button's BackColor; the int field matters
                // when SetPluginProperties repaints the button from it.
                _selectedBorderColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Each check box gates its own colour button. WinForms raises CheckedChanged when Checked
        /// changes from code as well, so the loads in SetPluginProperties also update Enabled
        /// whenever they flip a box.
        /// </summary>
        private void _applyBorderColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _selectedBorderColorButton.Enabled = _applySelectedBorderColorCheckBox.Checked;
        }

        private void _applyBGColorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _selectedBackgroundColorButton.Enabled = _applySelectedBGColorCheckBox.Checked;
        }

        private void _backgroundColorButton_Click(object sender, EventArgs e)
        {
            DialogResult r = colorDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                _selectedBackgroundColorButton.BackColor = colorDialog1.Color;
                _selectedBgColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _holidayBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult r = colorDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                _holidayBorderColorButton.BackColor = colorDialog1.Color;
                _holidayBorderColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _holidayBGcolorBtn_Click(object sender, EventArgs e)
        {
            DialogResult r = colorDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                _holidayBGcolorBtn.BackColor = colorDialog1.Color;
                _holidayBgColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _holidayBorderColorCB_CheckedChanged(object sender, EventArgs e)
        {
            _holidayBorderColorButton.Enabled = _holidayBorderColorCB.Checked;
        }

        private void _holidayBGColorCB_CheckedChanged(object sender, EventArgs e)
        {
            _holidayBGcolorBtn.Enabled = _holidayBGColorCB.Checked;
        }

        private void _appointmentBorderColorCB_CheckedChanged(object sender, EventArgs e)
        {
            _appointmentBorderColorButton.Enabled = _appointmentBorderColorCB.Checked;
        }

        private void _appointmentBGColorCB_CheckedChanged(object sender, EventArgs e)
        {
            _appointmentBGcolorBtn.Enabled = _appointmentBGColorCB.Checked;
        }

        private void _appointmentBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult r = colorDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                _appointmentBorderColorButton.BackColor = colorDialog1.Color;
                _appointmentBorderColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _appointmentBGcolorBtn_Click(object sender, EventArgs e)
        {
            DialogResult r = colorDialog1.ShowDialog();
            if (r == DialogResult.OK)
            {
                _appointmentBGcolorBtn.BackColor = colorDialog1.Color;
                _appointmentBGColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Whatever BrowseForPicture returns is written straight into the read-only text box, and
        /// that text is what GetPluginProperties saves for the month.
        /// </summary>
        private void _selectJanuaryPictureButton_Click(object sender, EventArgs e)
        {
            _pictureJanuaryNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectFebruaryPictureButton_Click(object sender, EventArgs e)
        {
            _pictureFebruaryNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectMarchPictureButton_Click(object sender, EventArgs e)
        {
            _pictureMarchNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectAprilPictureButton_Click(object sender, EventArgs e)
        {
            _pictureAprilNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectMayPictureButton_Click(object sender, EventArgs e)
        {
            _pictureMayNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectJunePictureButton_Click(object sender, EventArgs e)
        {
            _pictureJuneNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectJulyPictureButton_Click(object sender, EventArgs e)
        {
            _pictureJulyNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectAugustPictureButton_Click(object sender, EventArgs e)
        {
            _pictureAugustNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectSeptemberPictureButton_Click(object sender, EventArgs e)
        {
            _pictureSeptemberNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectOctoberPictureButton_Click(object sender, EventArgs e)
        {
            _pictureOctoberNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectNovemberPictureButton_Click(object sender, EventArgs e)
        {
            _pictureNovemberNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        private void _selectDecemberPictureButton_Click(object sender, EventArgs e)
        {
            _pictureDecemberNameTextBox.Text = _dispDoc.Application.Dialogs.BrowseForPicture();
        }

        /// <summary>
        /// Clearing stores an empty string, which GetPluginProperties saves as it is. On reload,
        /// SetPluginProperties skips empty values, so the box is left as it already stands.
        /// </summary>
        private void _clearJanuaryPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureJanuaryNameTextBox.Text = "";
        }

        private void _clearFebruaryPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureFebruaryNameTextBox.Text = "";
        }

        private void _clearMarchPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureMarchNameTextBox.Text = "";
        }

        private void _clearAprilPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureAprilNameTextBox.Text = "";
        }

        private void _clearMayPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureMayNameTextBox.Text = "";
        }

        private void _clearJunePictureBtn_Click(object sender, EventArgs e)
        {
            _pictureJuneNameTextBox.Text = "";
        }

        private void _clearJulyPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureJulyNameTextBox.Text = "";
        }

        private void _clearAugustPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureAugustNameTextBox.Text = "";
        }

        private void _clearSeptemberPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureSeptemberNameTextBox.Text = "";
        }

        private void _clearOctoberPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureOctoberNameTextBox.Text = "";
        }

        /// <summary>
        /// This method's name must match the Click wiring for the November clear button in
        /// InitializeComponent, so rename both together.
        /// </summary>
        private void _clearNovenberPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureNovemberNameTextBox.Text = "";
        }

        private void _clearDecemberPictureBtn_Click(object sender, EventArgs e)
        {
            _pictureDecemberNameTextBox.Text = "";
        }

        /// <summary>
        /// Releases the component container only on explicit disposal, when disposing is true; on
        /// the finalizer path, managed objects are left alone. Base disposal runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarPluginPropertiesDialog));
            this._applySelectedBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedBorderColorButton = new System.Windows.Forms.Button();
            this._applySelectedBGColorCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedBackgroundColorButton = new System.Windows.Forms.Button();
            this._holidayBGColorCB = new System.Windows.Forms.CheckBox();
            this._holidayBGcolorBtn = new System.Windows.Forms.Button();
            this._holidayBorderColorCB = new System.Windows.Forms.CheckBox();
            this._holidayBorderColorButton = new System.Windows.Forms.Button();
            this._appointmentBGColorCB = new System.Windows.Forms.CheckBox();
            this._appointmentBGcolorBtn = new System.Windows.Forms.Button();
            this._appointmentBorderColorCB = new System.Windows.Forms.CheckBox();
            this._appointmentBorderColorButton = new System.Windows.Forms.Button();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider4 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.tabcontrol1 = new System.Windows.Forms.TabControl();
            this._pictureTab = new System.Windows.Forms.TabPage();
            this.label18 = new System.Windows.Forms.Label();
            this._clearDecemberPictureBtn = new System.Windows.Forms.Button();
            this._selectDecemberPictureButton = new System.Windows.Forms.Button();
            this._pictureDecemberNameTextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this._clearNovenberPictureBtn = new System.Windows.Forms.Button();
            this._selectNovemberPictureButton = new System.Windows.Forms.Button();
            this._pictureNovemberNameTextBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this._clearOctoberPictureBtn = new System.Windows.Forms.Button();
            this._selectOctoberPictureButton = new System.Windows.Forms.Button();
            this._pictureOctoberNameTextBox = new System.Windows.Forms.TextBox();
            this.September = new System.Windows.Forms.Label();
            this._clearSeptemberPictureBtn = new System.Windows.Forms.Button();
            this._selectSeptemberPictureButton = new System.Windows.Forms.Button();
            this._pictureSeptemberNameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._clearAugustPictureBtn = new System.Windows.Forms.Button();
            this._selectAugustPictureButton = new System.Windows.Forms.Button();
            this._pictureAugustNameTextBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this._clearJulyPictureBtn = new System.Windows.Forms.Button();
            this._selectJulyPictureButton = new System.Windows.Forms.Button();
            this._pictureJulyNameTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this._clearJunePictureBtn = new System.Windows.Forms.Button();
            this._selectJunePictureButton = new System.Windows.Forms.Button();
            this._pictureJuneNameTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this._clearMayPictureBtn = new System.Windows.Forms.Button();
            this._selectMayPictureButton = new System.Windows.Forms.Button();
            this._pictureMayNameTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this._clearAprilPictureBtn = new System.Windows.Forms.Button();
            this._selectAprilPictureButton = new System.Windows.Forms.Button();
            this._pictureAprilNameTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._clearMarchPictureBtn = new System.Windows.Forms.Button();
            this._selectMarchPictureButton = new System.Windows.Forms.Button();
            this._pictureMarchNameTextBox = new System.Windows.Forms.TextBox();
            this.February = new System.Windows.Forms.Label();
            this._clearFebruaryPictureBtn = new System.Windows.Forms.Button();
            this._selectFebruaryPictureButton = new System.Windows.Forms.Button();
            this._pictureFebruaryNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._clearJanuaryPictureBtn = new System.Windows.Forms.Button();
            this._selectJanuaryPictureButton = new System.Windows.Forms.Button();
            this._pictureJanuaryNameTextBox = new System.Windows.Forms.TextBox();
            this._colorTab = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.button13 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.button15 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.button17 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.textBox9 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.button19 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.button21 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.button23 = new System.Windows.Forms.Button();
            this.button24 = new System.Windows.Forms.Button();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.button25 = new System.Windows.Forms.Button();
            this.button26 = new System.Windows.Forms.Button();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.tabcontrol1.SuspendLayout();
            this._pictureTab.SuspendLayout();
            this._colorTab.SuspendLayout();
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
            // _applySelectedBorderColorCheckBox
            // 
            resources.ApplyResources(this._applySelectedBorderColorCheckBox, "_applySelectedBorderColorCheckBox");
            this._applySelectedBorderColorCheckBox.Name = "_applySelectedBorderColorCheckBox";
            this._applySelectedBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._applySelectedBorderColorCheckBox.CheckedChanged += new System.EventHandler(this._applyBorderColorCheckBox_CheckedChanged);
            // 
            // _selectedBorderColorButton
            // 
            resources.ApplyResources(this._selectedBorderColorButton, "_selectedBorderColorButton");
            this._selectedBorderColorButton.Name = "_selectedBorderColorButton";
            this._selectedBorderColorButton.UseVisualStyleBackColor = true;
            this._selectedBorderColorButton.Click += new System.EventHandler(this._borderColorButton_Click);
            // 
            // _applySelectedBGColorCheckBox
            // 
            resources.ApplyResources(this._applySelectedBGColorCheckBox, "_applySelectedBGColorCheckBox");
            this._applySelectedBGColorCheckBox.Name = "_applySelectedBGColorCheckBox";
            this._applySelectedBGColorCheckBox.UseVisualStyleBackColor = true;
            this._applySelectedBGColorCheckBox.CheckedChanged += new System.EventHandler(this._applyBGColorCheckBox_CheckedChanged);
            // 
            // _selectedBackgroundColorButton
            // 
            resources.ApplyResources(this._selectedBackgroundColorButton, "_selectedBackgroundColorButton");
            this._selectedBackgroundColorButton.Name = "_selectedBackgroundColorButton";
            this._selectedBackgroundColorButton.UseVisualStyleBackColor = true;
            this._selectedBackgroundColorButton.Click += new System.EventHandler(this._backgroundColorButton_Click);
            // 
            // _holidayBGColorCB
            // 
            resources.ApplyResources(this._holidayBGColorCB, "_holidayBGColorCB");
            this._holidayBGColorCB.Name = "_holidayBGColorCB";
            this._holidayBGColorCB.UseVisualStyleBackColor = true;
            this._holidayBGColorCB.CheckedChanged += new System.EventHandler(this._holidayBGColorCB_CheckedChanged);
            // 
            // _holidayBGcolorBtn
            // 
            resources.ApplyResources(this._holidayBGcolorBtn, "_holidayBGcolorBtn");
            this._holidayBGcolorBtn.Name = "_holidayBGcolorBtn";
            this._holidayBGcolorBtn.UseVisualStyleBackColor = true;
            this._holidayBGcolorBtn.Click += new System.EventHandler(this._holidayBGcolorBtn_Click);
            // 
            // _holidayBorderColorCB
            // 
            resources.ApplyResources(this._holidayBorderColorCB, "_holidayBorderColorCB");
            this._holidayBorderColorCB.Name = "_holidayBorderColorCB";
            this._holidayBorderColorCB.UseVisualStyleBackColor = true;
            this._holidayBorderColorCB.CheckedChanged += new System.EventHandler(this._holidayBorderColorCB_CheckedChanged);
            // 
            // _holidayBorderColorButton
            // 
            resources.ApplyResources(this._holidayBorderColorButton, "_holidayBorderColorButton");
            this._holidayBorderColorButton.Name = "_holidayBorderColorButton";
            this._holidayBorderColorButton.UseVisualStyleBackColor = true;
            this._holidayBorderColorButton.Click += new System.EventHandler(this._holidayBorderColorButton_Click);
            // 
            // _appointmentBGColorCB
            // 
            resources.ApplyResources(this._appointmentBGColorCB, "_appointmentBGColorCB");
            this._appointmentBGColorCB.Name = "_appointmentBGColorCB";
            this._appointmentBGColorCB.UseVisualStyleBackColor = true;
            this._appointmentBGColorCB.CheckedChanged += new System.EventHandler(this._appointmentBGColorCB_CheckedChanged);
            // 
            // _appointmentBGcolorBtn
            // 
            resources.ApplyResources(this._appointmentBGcolorBtn, "_appointmentBGcolorBtn");
            this._appointmentBGcolorBtn.Name = "_appointmentBGcolorBtn";
            this._appointmentBGcolorBtn.UseVisualStyleBackColor = true;
            this._appointmentBGcolorBtn.Click += new System.EventHandler(this._appointmentBGcolorBtn_Click);
            // 
            // _appointmentBorderColorCB
            // 
            resources.ApplyResources(this._appointmentBorderColorCB, "_appointmentBorderColorCB");
            this._appointmentBorderColorCB.Name = "_appointmentBorderColorCB";
            this._appointmentBorderColorCB.UseVisualStyleBackColor = true;
            this._appointmentBorderColorCB.CheckedChanged += new System.EventHandler(this._appointmentBorderColorCB_CheckedChanged);
            // 
            // _appointmentBorderColorButton
            // 
            resources.ApplyResources(this._appointmentBorderColorButton, "_appointmentBorderColorButton");
            this._appointmentBorderColorButton.Name = "_appointmentBorderColorButton";
            this._appointmentBorderColorButton.UseVisualStyleBackColor = true;
            this._appointmentBorderColorButton.Click += new System.EventHandler(this._appointmentBorderColorButton_Click);
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // labelWithDivider4
            // 
            this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.labelWithDivider4.Gap = 10;
            resources.ApplyResources(this.labelWithDivider4, "labelWithDivider4");
            this.labelWithDivider4.Name = "labelWithDivider4";
            // 
            // tabcontrol1
            // 
            this.tabcontrol1.Controls.Add(this._pictureTab);
            this.tabcontrol1.Controls.Add(this._colorTab);
            resources.ApplyResources(this.tabcontrol1, "tabcontrol1");
            this.tabcontrol1.Name = "tabcontrol1";
            this.tabcontrol1.SelectedIndex = 0;
            // 
            // _pictureTab
            // 
            this._pictureTab.Controls.Add(this.label18);
            this._pictureTab.Controls.Add(this._clearDecemberPictureBtn);
            this._pictureTab.Controls.Add(this._selectDecemberPictureButton);
            this._pictureTab.Controls.Add(this._pictureDecemberNameTextBox);
            this._pictureTab.Controls.Add(this.label17);
            this._pictureTab.Controls.Add(this._clearNovenberPictureBtn);
            this._pictureTab.Controls.Add(this._selectNovemberPictureButton);
            this._pictureTab.Controls.Add(this._pictureNovemberNameTextBox);
            this._pictureTab.Controls.Add(this.label16);
            this._pictureTab.Controls.Add(this._clearOctoberPictureBtn);
            this._pictureTab.Controls.Add(this._selectOctoberPictureButton);
            this._pictureTab.Controls.Add(this._pictureOctoberNameTextBox);
            this._pictureTab.Controls.Add(this.September);
            this._pictureTab.Controls.Add(this._clearSeptemberPictureBtn);
            this._pictureTab.Controls.Add(this._selectSeptemberPictureButton);
            this._pictureTab.Controls.Add(this._pictureSeptemberNameTextBox);
            this._pictureTab.Controls.Add(this.label2);
            this._pictureTab.Controls.Add(this._clearAugustPictureBtn);
            this._pictureTab.Controls.Add(this._selectAugustPictureButton);
            this._pictureTab.Controls.Add(this._pictureAugustNameTextBox);
            this._pictureTab.Controls.Add(this.label7);
            this._pictureTab.Controls.Add(this._clearJulyPictureBtn);
            this._pictureTab.Controls.Add(this._selectJulyPictureButton);
            this._pictureTab.Controls.Add(this._pictureJulyNameTextBox);
            this._pictureTab.Controls.Add(this.label6);
            this._pictureTab.Controls.Add(this._clearJunePictureBtn);
            this._pictureTab.Controls.Add(this._selectJunePictureButton);
            this._pictureTab.Controls.Add(this._pictureJuneNameTextBox);
            this._pictureTab.Controls.Add(this.label5);
            this._pictureTab.Controls.Add(this._clearMayPictureBtn);
            this._pictureTab.Controls.Add(this._selectMayPictureButton);
            this._pictureTab.Controls.Add(this._pictureMayNameTextBox);
            this._pictureTab.Controls.Add(this.label4);
            this._pictureTab.Controls.Add(this._clearAprilPictureBtn);
            this._pictureTab.Controls.Add(this._selectAprilPictureButton);
            this._pictureTab.Controls.Add(this._pictureAprilNameTextBox);
            this._pictureTab.Controls.Add(this.label3);
            this._pictureTab.Controls.Add(this._clearMarchPictureBtn);
            this._pictureTab.Controls.Add(this._selectMarchPictureButton);
            this._pictureTab.Controls.Add(this._pictureMarchNameTextBox);
            this._pictureTab.Controls.Add(this.February);
            this._pictureTab.Controls.Add(this._clearFebruaryPictureBtn);
            this._pictureTab.Controls.Add(this._selectFebruaryPictureButton);
            this._pictureTab.Controls.Add(this._pictureFebruaryNameTextBox);
            this._pictureTab.Controls.Add(this.label1);
            this._pictureTab.Controls.Add(this._clearJanuaryPictureBtn);
            this._pictureTab.Controls.Add(this._selectJanuaryPictureButton);
            this._pictureTab.Controls.Add(this._pictureJanuaryNameTextBox);
            resources.ApplyResources(this._pictureTab, "_pictureTab");
            this._pictureTab.Name = "_pictureTab";
            this._pictureTab.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // _clearDecemberPictureBtn
            // 
            resources.ApplyResources(this._clearDecemberPictureBtn, "_clearDecemberPictureBtn");
            this._clearDecemberPictureBtn.Name = "_clearDecemberPictureBtn";
            this._clearDecemberPictureBtn.UseVisualStyleBackColor = true;
            this._clearDecemberPictureBtn.Click += new System.EventHandler(this._clearDecemberPictureBtn_Click);
            // 
            // _selectDecemberPictureButton
            // 
            resources.ApplyResources(this._selectDecemberPictureButton, "_selectDecemberPictureButton");
            this._selectDecemberPictureButton.Name = "_selectDecemberPictureButton";
            this._selectDecemberPictureButton.UseVisualStyleBackColor = true;
            this._selectDecemberPictureButton.Click += new System.EventHandler(this._selectDecemberPictureButton_Click);
            // 
            // _pictureDecemberNameTextBox
            // 
            resources.ApplyResources(this._pictureDecemberNameTextBox, "_pictureDecemberNameTextBox");
            this._pictureDecemberNameTextBox.Name = "_pictureDecemberNameTextBox";
            this._pictureDecemberNameTextBox.ReadOnly = true;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // _clearNovenberPictureBtn
            // 
            resources.ApplyResources(this._clearNovenberPictureBtn, "_clearNovenberPictureBtn");
            this._clearNovenberPictureBtn.Name = "_clearNovenberPictureBtn";
            this._clearNovenberPictureBtn.UseVisualStyleBackColor = true;
            this._clearNovenberPictureBtn.Click += new System.EventHandler(this._clearNovenberPictureBtn_Click);
            // 
            // _selectNovemberPictureButton
            // 
            resources.ApplyResources(this._selectNovemberPictureButton, "_selectNovemberPictureButton");
            this._selectNovemberPictureButton.Name = "_selectNovemberPictureButton";
            this._selectNovemberPictureButton.UseVisualStyleBackColor = true;
            this._selectNovemberPictureButton.Click += new System.EventHandler(this._selectNovemberPictureButton_Click);
            // 
            // _pictureNovemberNameTextBox
            // 
            resources.ApplyResources(this._pictureNovemberNameTextBox, "_pictureNovemberNameTextBox");
            this._pictureNovemberNameTextBox.Name = "_pictureNovemberNameTextBox";
            this._pictureNovemberNameTextBox.ReadOnly = true;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // _clearOctoberPictureBtn
            // 
            resources.ApplyResources(this._clearOctoberPictureBtn, "_clearOctoberPictureBtn");
            this._clearOctoberPictureBtn.Name = "_clearOctoberPictureBtn";
            this._clearOctoberPictureBtn.UseVisualStyleBackColor = true;
            this._clearOctoberPictureBtn.Click += new System.EventHandler(this._clearOctoberPictureBtn_Click);
            // 
            // _selectOctoberPictureButton
            // 
            resources.ApplyResources(this._selectOctoberPictureButton, "_selectOctoberPictureButton");
            this._selectOctoberPictureButton.Name = "_selectOctoberPictureButton";
            this._selectOctoberPictureButton.UseVisualStyleBackColor = true;
            this._selectOctoberPictureButton.Click += new System.EventHandler(this._selectOctoberPictureButton_Click);
            // 
            // _pictureOctoberNameTextBox
            // 
            resources.ApplyResources(this._pictureOctoberNameTextBox, "_pictureOctoberNameTextBox");
            this._pictureOctoberNameTextBox.Name = "_pictureOctoberNameTextBox";
            this._pictureOctoberNameTextBox.ReadOnly = true;
            // 
            // September
            // 
            resources.ApplyResources(this.September, "September");
            this.September.Name = "September";
            // 
            // _clearSeptemberPictureBtn
            // 
            resources.ApplyResources(this._clearSeptemberPictureBtn, "_clearSeptemberPictureBtn");
            this._clearSeptemberPictureBtn.Name = "_clearSeptemberPictureBtn";
            this._clearSeptemberPictureBtn.UseVisualStyleBackColor = true;
            this._clearSeptemberPictureBtn.Click += new System.EventHandler(this._clearSeptemberPictureBtn_Click);
            // 
            // _selectSeptemberPictureButton
            // 
            resources.ApplyResources(this._selectSeptemberPictureButton, "_selectSeptemberPictureButton");
            this._selectSeptemberPictureButton.Name = "_selectSeptemberPictureButton";
            this._selectSeptemberPictureButton.UseVisualStyleBackColor = true;
            this._selectSeptemberPictureButton.Click += new System.EventHandler(this._selectSeptemberPictureButton_Click);
            // 
            // _pictureSeptemberNameTextBox
            // 
            resources.ApplyResources(this._pictureSeptemberNameTextBox, "_pictureSeptemberNameTextBox");
            this._pictureSeptemberNameTextBox.Name = "_pictureSeptemberNameTextBox";
            this._pictureSeptemberNameTextBox.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _clearAugustPictureBtn
            // 
            resources.ApplyResources(this._clearAugustPictureBtn, "_clearAugustPictureBtn");
            this._clearAugustPictureBtn.Name = "_clearAugustPictureBtn";
            this._clearAugustPictureBtn.UseVisualStyleBackColor = true;
            this._clearAugustPictureBtn.Click += new System.EventHandler(this._clearAugustPictureBtn_Click);
            // 
            // _selectAugustPictureButton
            // 
            resources.ApplyResources(this._selectAugustPictureButton, "_selectAugustPictureButton");
            this._selectAugustPictureButton.Name = "_selectAugustPictureButton";
            this._selectAugustPictureButton.UseVisualStyleBackColor = true;
            this._selectAugustPictureButton.Click += new System.EventHandler(this._selectAugustPictureButton_Click);
            // 
            // _pictureAugustNameTextBox
            // 
            resources.ApplyResources(this._pictureAugustNameTextBox, "_pictureAugustNameTextBox");
            this._pictureAugustNameTextBox.Name = "_pictureAugustNameTextBox";
            this._pictureAugustNameTextBox.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // _clearJulyPictureBtn
            // 
            resources.ApplyResources(this._clearJulyPictureBtn, "_clearJulyPictureBtn");
            this._clearJulyPictureBtn.Name = "_clearJulyPictureBtn";
            this._clearJulyPictureBtn.UseVisualStyleBackColor = true;
            this._clearJulyPictureBtn.Click += new System.EventHandler(this._clearJulyPictureBtn_Click);
            // 
            // _selectJulyPictureButton
            // 
            resources.ApplyResources(this._selectJulyPictureButton, "_selectJulyPictureButton");
            this._selectJulyPictureButton.Name = "_selectJulyPictureButton";
            this._selectJulyPictureButton.UseVisualStyleBackColor = true;
            this._selectJulyPictureButton.Click += new System.EventHandler(this._selectJulyPictureButton_Click);
            // 
            // _pictureJulyNameTextBox
            // 
            resources.ApplyResources(this._pictureJulyNameTextBox, "_pictureJulyNameTextBox");
            this._pictureJulyNameTextBox.Name = "_pictureJulyNameTextBox";
            this._pictureJulyNameTextBox.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // _clearJunePictureBtn
            // 
            resources.ApplyResources(this._clearJunePictureBtn, "_clearJunePictureBtn");
            this._clearJunePictureBtn.Name = "_clearJunePictureBtn";
            this._clearJunePictureBtn.UseVisualStyleBackColor = true;
            this._clearJunePictureBtn.Click += new System.EventHandler(this._clearJunePictureBtn_Click);
            // 
            // _selectJunePictureButton
            // 
            resources.ApplyResources(this._selectJunePictureButton, "_selectJunePictureButton");
            this._selectJunePictureButton.Name = "_selectJunePictureButton";
            this._selectJunePictureButton.UseVisualStyleBackColor = true;
            this._selectJunePictureButton.Click += new System.EventHandler(this._selectJunePictureButton_Click);
            // 
            // _pictureJuneNameTextBox
            // 
            resources.ApplyResources(this._pictureJuneNameTextBox, "_pictureJuneNameTextBox");
            this._pictureJuneNameTextBox.Name = "_pictureJuneNameTextBox";
            this._pictureJuneNameTextBox.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _clearMayPictureBtn
            // 
            resources.ApplyResources(this._clearMayPictureBtn, "_clearMayPictureBtn");
            this._clearMayPictureBtn.Name = "_clearMayPictureBtn";
            this._clearMayPictureBtn.UseVisualStyleBackColor = true;
            this._clearMayPictureBtn.Click += new System.EventHandler(this._clearMayPictureBtn_Click);
            // 
            // _selectMayPictureButton
            // 
            resources.ApplyResources(this._selectMayPictureButton, "_selectMayPictureButton");
            this._selectMayPictureButton.Name = "_selectMayPictureButton";
            this._selectMayPictureButton.UseVisualStyleBackColor = true;
            this._selectMayPictureButton.Click += new System.EventHandler(this._selectMayPictureButton_Click);
            // 
            // _pictureMayNameTextBox
            // 
            resources.ApplyResources(this._pictureMayNameTextBox, "_pictureMayNameTextBox");
            this._pictureMayNameTextBox.Name = "_pictureMayNameTextBox";
            this._pictureMayNameTextBox.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _clearAprilPictureBtn
            // 
            resources.ApplyResources(this._clearAprilPictureBtn, "_clearAprilPictureBtn");
            this._clearAprilPictureBtn.Name = "_clearAprilPictureBtn";
            this._clearAprilPictureBtn.UseVisualStyleBackColor = true;
            this._clearAprilPictureBtn.Click += new System.EventHandler(this._clearAprilPictureBtn_Click);
            // 
            // _selectAprilPictureButton
            // 
            resources.ApplyResources(this._selectAprilPictureButton, "_selectAprilPictureButton");
            this._selectAprilPictureButton.Name = "_selectAprilPictureButton";
            this._selectAprilPictureButton.UseVisualStyleBackColor = true;
            this._selectAprilPictureButton.Click += new System.EventHandler(this._selectAprilPictureButton_Click);
            // 
            // _pictureAprilNameTextBox
            // 
            resources.ApplyResources(this._pictureAprilNameTextBox, "_pictureAprilNameTextBox");
            this._pictureAprilNameTextBox.Name = "_pictureAprilNameTextBox";
            this._pictureAprilNameTextBox.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _clearMarchPictureBtn
            // 
            resources.ApplyResources(this._clearMarchPictureBtn, "_clearMarchPictureBtn");
            this._clearMarchPictureBtn.Name = "_clearMarchPictureBtn";
            this._clearMarchPictureBtn.UseVisualStyleBackColor = true;
            this._clearMarchPictureBtn.Click += new System.EventHandler(this._clearMarchPictureBtn_Click);
            // 
            // _selectMarchPictureButton
            // 
            resources.ApplyResources(this._selectMarchPictureButton, "_selectMarchPictureButton");
            this._selectMarchPictureButton.Name = "_selectMarchPictureButton";
            this._selectMarchPictureButton.UseVisualStyleBackColor = true;
            this._selectMarchPictureButton.Click += new System.EventHandler(this._selectMarchPictureButton_Click);
            // 
            // _pictureMarchNameTextBox
            // 
            resources.ApplyResources(this._pictureMarchNameTextBox, "_pictureMarchNameTextBox");
            this._pictureMarchNameTextBox.Name = "_pictureMarchNameTextBox";
            this._pictureMarchNameTextBox.ReadOnly = true;
            // 
            // February
            // 
            resources.ApplyResources(this.February, "February");
            this.February.Name = "February";
            // 
            // _clearFebruaryPictureBtn
            // 
            resources.ApplyResources(this._clearFebruaryPictureBtn, "_clearFebruaryPictureBtn");
            this._clearFebruaryPictureBtn.Name = "_clearFebruaryPictureBtn";
            this._clearFebruaryPictureBtn.UseVisualStyleBackColor = true;
            this._clearFebruaryPictureBtn.Click += new System.EventHandler(this._clearFebruaryPictureBtn_Click);
            // 
            // _selectFebruaryPictureButton
            // 
            resources.ApplyResources(this._selectFebruaryPictureButton, "_selectFebruaryPictureButton");
            this._selectFebruaryPictureButton.Name = "_selectFebruaryPictureButton";
            this._selectFebruaryPictureButton.UseVisualStyleBackColor = true;
            this._selectFebruaryPictureButton.Click += new System.EventHandler(this._selectFebruaryPictureButton_Click);
            // 
            // _pictureFebruaryNameTextBox
            // 
            resources.ApplyResources(this._pictureFebruaryNameTextBox, "_pictureFebruaryNameTextBox");
            this._pictureFebruaryNameTextBox.Name = "_pictureFebruaryNameTextBox";
            this._pictureFebruaryNameTextBox.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _clearJanuaryPictureBtn
            // 
            resources.ApplyResources(this._clearJanuaryPictureBtn, "_clearJanuaryPictureBtn");
            this._clearJanuaryPictureBtn.Name = "_clearJanuaryPictureBtn";
            this._clearJanuaryPictureBtn.UseVisualStyleBackColor = true;
            this._clearJanuaryPictureBtn.Click += new System.EventHandler(this._clearJanuaryPictureBtn_Click);
            // 
            // _selectJanuaryPictureButton
            // 
            resources.ApplyResources(this._selectJanuaryPictureButton, "_selectJanuaryPictureButton");
            this._selectJanuaryPictureButton.Name = "_selectJanuaryPictureButton";
            this._selectJanuaryPictureButton.UseVisualStyleBackColor = true;
            this._selectJanuaryPictureButton.Click += new System.EventHandler(this._selectJanuaryPictureButton_Click);
            // 
            // _pictureJanuaryNameTextBox
            // 
            resources.ApplyResources(this._pictureJanuaryNameTextBox, "_pictureJanuaryNameTextBox");
            this._pictureJanuaryNameTextBox.Name = "_pictureJanuaryNameTextBox";
            this._pictureJanuaryNameTextBox.ReadOnly = true;
            // 
            // _colorTab
            // 
            this._colorTab.Controls.Add(this._appointmentBGColorCB);
            this._colorTab.Controls.Add(this.labelWithDivider4);
            this._colorTab.Controls.Add(this._appointmentBGcolorBtn);
            this._colorTab.Controls.Add(this.labelWithDivider2);
            this._colorTab.Controls.Add(this._appointmentBorderColorCB);
            this._colorTab.Controls.Add(this._appointmentBorderColorButton);
            this._colorTab.Controls.Add(this._applySelectedBorderColorCheckBox);
            this._colorTab.Controls.Add(this._selectedBorderColorButton);
            this._colorTab.Controls.Add(this.labelWithDivider3);
            this._colorTab.Controls.Add(this._holidayBGColorCB);
            this._colorTab.Controls.Add(this._applySelectedBGColorCheckBox);
            this._colorTab.Controls.Add(this._selectedBackgroundColorButton);
            this._colorTab.Controls.Add(this._holidayBGcolorBtn);
            this._colorTab.Controls.Add(this._holidayBorderColorCB);
            this._colorTab.Controls.Add(this._holidayBorderColorButton);
            resources.ApplyResources(this._colorTab, "_colorTab");
            this._colorTab.Name = "_colorTab";
            this._colorTab.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // button13
            // 
            resources.ApplyResources(this.button13, "button13");
            this.button13.Name = "button13";
            this.button13.UseVisualStyleBackColor = true;
            // 
            // button14
            // 
            resources.ApplyResources(this.button14, "button14");
            this.button14.Name = "button14";
            this.button14.UseVisualStyleBackColor = true;
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.Name = "textBox7";
            this.textBox7.ReadOnly = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // button15
            // 
            resources.ApplyResources(this.button15, "button15");
            this.button15.Name = "button15";
            this.button15.UseVisualStyleBackColor = true;
            // 
            // button16
            // 
            resources.ApplyResources(this.button16, "button16");
            this.button16.Name = "button16";
            this.button16.UseVisualStyleBackColor = true;
            // 
            // textBox8
            // 
            resources.ApplyResources(this.textBox8, "textBox8");
            this.textBox8.Name = "textBox8";
            this.textBox8.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // button17
            // 
            resources.ApplyResources(this.button17, "button17");
            this.button17.Name = "button17";
            this.button17.UseVisualStyleBackColor = true;
            // 
            // button18
            // 
            resources.ApplyResources(this.button18, "button18");
            this.button18.Name = "button18";
            this.button18.UseVisualStyleBackColor = true;
            // 
            // textBox9
            // 
            resources.ApplyResources(this.textBox9, "textBox9");
            this.textBox9.Name = "textBox9";
            this.textBox9.ReadOnly = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // button19
            // 
            resources.ApplyResources(this.button19, "button19");
            this.button19.Name = "button19";
            this.button19.UseVisualStyleBackColor = true;
            // 
            // button20
            // 
            resources.ApplyResources(this.button20, "button20");
            this.button20.Name = "button20";
            this.button20.UseVisualStyleBackColor = true;
            // 
            // textBox10
            // 
            resources.ApplyResources(this.textBox10, "textBox10");
            this.textBox10.Name = "textBox10";
            this.textBox10.ReadOnly = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // button21
            // 
            resources.ApplyResources(this.button21, "button21");
            this.button21.Name = "button21";
            this.button21.UseVisualStyleBackColor = true;
            // 
            // button22
            // 
            resources.ApplyResources(this.button22, "button22");
            this.button22.Name = "button22";
            this.button22.UseVisualStyleBackColor = true;
            // 
            // textBox11
            // 
            resources.ApplyResources(this.textBox11, "textBox11");
            this.textBox11.Name = "textBox11";
            this.textBox11.ReadOnly = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // button23
            // 
            resources.ApplyResources(this.button23, "button23");
            this.button23.Name = "button23";
            this.button23.UseVisualStyleBackColor = true;
            // 
            // button24
            // 
            resources.ApplyResources(this.button24, "button24");
            this.button24.Name = "button24";
            this.button24.UseVisualStyleBackColor = true;
            // 
            // textBox12
            // 
            resources.ApplyResources(this.textBox12, "textBox12");
            this.textBox12.Name = "textBox12";
            this.textBox12.ReadOnly = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // button25
            // 
            resources.ApplyResources(this.button25, "button25");
            this.button25.Name = "button25";
            this.button25.UseVisualStyleBackColor = true;
            // 
            // button26
            // 
            resources.ApplyResources(this.button26, "button26");
            this.button26.Name = "button26";
            this.button26.UseVisualStyleBackColor = true;
            // 
            // textBox13
            // 
            resources.ApplyResources(this.textBox13, "textBox13");
            this.textBox13.Name = "textBox13";
            this.textBox13.ReadOnly = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabcontrol1);
            this.Name = "CalendarPluginPropertiesDialog";
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this.tabcontrol1, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.tabcontrol1.ResumeLayout(false);
            this._pictureTab.ResumeLayout(false);
            this._pictureTab.PerformLayout();
            this._colorTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
