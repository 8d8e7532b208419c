/*
 * Shows stored plugin property values in a tabbed dialog and turns the dialog's state back into
 * id/value pairs. The constructor fills the game-type list and calls SetPluginProperties with the
 * page list when the base reports page properties from the selected plugin, otherwise with the
 * display list. SetPluginProperties applies stored values and records which optional settings were
 * stored or stored as off. It then falls back to each property's DefaultValue and puts placeholder
 * texts into empty boxes. GetPluginProperties reverses this, writing "-1" for unchecked optional
 * settings and "" for placeholders.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;
using System.Windows.Forms;
using VSCommunicatorLib;
using System.Drawing;
using System.Drawing.Text;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Match.Properties;

namespace LanriNia.Communicator.Match
{
    public partial class MatchPluginPropertiesDialog : LanriNia.Communicator.PluginUtilities.Forms.PluginPropertiesDialog
    {
        /// <summary>
        /// Stays null here, so Dispose skips it and only the base disposes its own resources.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Win32 colours read from the stored values or the defaults, and whether each option was
        // stored (Set) or stored as off (NoValue).
        private int _selectedBorderColor;
        private int _selectedBGColor;
        private bool _cardBackBackgroundColor;
        private bool _cardBackFrontColorSet;
        private bool _selectedBorderThicnessSet;
        private bool _selectedBorderThicnessNoValue;
        private bool _selectedBorderColorSet;
        private bool _selectedBorderColorNoValue;
        private bool _selectedBGColorSet;
        private bool _selectedBGColorNoValue;

        /// <summary>
        /// The ref lists go straight to the base, which keeps them as _page and _display. Control
        /// setup must follow InitializeComponent because the combo boxes do not exist before it.
        /// </summary>
        public MatchPluginPropertiesDialog(VSCommunicatorLib.DisplayDocument DispDoc, IPlugin plugin,
            ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            InitializeComponent();
            // Index 0 is the Match entry and index 1 the Memory entry; GetPluginProperties and the
            // SelectedIndexChanged handler both test for index 1.
            _gameTypeComboBox.Items.Add(LanriNia.Communicator.Match.Properties.MatchResources.Match);
            _gameTypeComboBox.Items.Add(LanriNia.Communicator.Match.Properties.MatchResources.Memory);
            // Moving from -1 to 0 raises SelectedIndexChanged, which disables MemoryBackPanel
            // until the Memory type is chosen.
            _gameTypeComboBox.SelectedIndex = 0;
            // A starting selection that a stored or default thickness may later replace.
            _borderThicknessComboBox.SelectedIndex = 2;
            // Values from _page take precedence, and _defaultModePage records that they were used.
            if (base.HasPagePropertiesFromSelectedPlugin(_page))
            {
                SetPluginProperties(_page);
                _defaultModePage = true;
            }
            else
            {
                SetPluginProperties(_display);
            }
        }
        /// <summary>
        /// Builds exactly twelve entries, one per id, in a fixed order. Each optional setting is
        /// always written, using "-1" or "" for off or placeholder, so a saved list never lacks an
        /// id that SetPluginProperties reads.
        /// </summary>
        protected override  List<PluginPropertyValue> GetPluginProperties()
        {

            List<PluginPropertyValue> returnList = new List<PluginPropertyValue>();
            returnList.Add(new PluginPropertyValue("{E49F341F-D5C2-4ae5-ABCD-67B0F447983C}", this._victoryPageTextBox.Text));
            // Stored as bool.ToString(), which gives "True" or "False". SetPluginProperties
            // matches "True" exactly to reselect index 1.
            if (this._gameTypeComboBox.SelectedIndex == 1)
            {
                returnList.Add(new PluginPropertyValue("{058B7331-BCD9-4954-BB6D-CBC1B0C39078}", true.ToString()));
            }
            else
            {
                returnList.Add(new PluginPropertyValue("{058B7331-BCD9-4954-BB6D-CBC1B0C39078}", false.ToString()));
            }

            // The control's range is 1 to 30, so a value of 5 is saved as "5", which
            // SetPluginProperties parses back with Convert.ToInt32.
            returnList.Add(new PluginPropertyValue("{195E1C15-4D6F-4f28-85AC-67FE9B7E232E}", this._displayPictureTimeNumControl.Value.ToString()));
            // The placeholder text put in by SetPluginProperties, the clear button or the Leave
            // handler counts as no value and is saved as "".
            if (this._cardbackTextTextBox.Text.Length > 0 && !this._cardbackTextTextBox.Text.Equals(MatchResources.UseButtonText))
            {
                returnList.Add(new PluginPropertyValue("{032D36B0-E24F-459f-8135-EC410E6EB47E}", this._cardbackTextTextBox.Text));
            }
            else
            {
                returnList.Add(new PluginPropertyValue("{032D36B0-E24F-459f-8135-EC410E6EB47E}", ""));
            }
            if (this._pictureNameTextBox.Text.Length > 0 && !this._pictureNameTextBox.Text.Equals(MatchResources.UseButtonPicture))
            {
                returnList.Add(new PluginPropertyValue("{20BD08D1-3541-41d4-9A05-DBA281CABEDD}", this._pictureNameTextBox.Text));
            }
            else
            {
                returnList.Add(new PluginPropertyValue("{20BD08D1-3541-41d4-9A05-DBA281CABEDD}", ""));
            }

            if (this._selectedFontTextBox.Text.Length > 0 && !this._selectedFontTextBox.Text.Equals(MatchResources.UseButtonFont))
            {
                returnList.Add(new PluginPropertyValue("{3B42DEDC-276F-4261-A15E-9285BFEBEBC6}", this._selectedFontTextBox.Text));
            }
            else
            {
                returnList.Add(new PluginPropertyValue("{3B42DEDC-276F-4261-A15E-9285BFEBEBC6}", ""));
            }

            // The items come from resource strings, so the cast to string holds for any selected
            // item.
            returnList.Add(new PluginPropertyValue("{25118CF8-87A4-4a43-A514-64DC48531ACB}", (string)this._backFontSizeComboBox.SelectedItem));
            // ToWin32 packs the colour as blue, green, red from high byte to low, so pure red
            // (255,0,0) is saved as "255" and pure blue as "16711680".
            returnList.Add(new PluginPropertyValue("{3469B41D-0680-4496-AC8B-E66D0F0DD137}", ColorTranslator.ToWin32(_cardBackColorButton.BackColor).ToString()));
            returnList.Add(new PluginPropertyValue("{FBAEF28B-9440-4cba-B8D2-B6BE3521B2BB}", ColorTranslator.ToWin32(_cardBackFrontColorBtn.BackColor).ToString()));

            string thicknessItemSelected;

            // An unchecked box saves "-1", which SetPluginProperties reads as stored-off and
            // records in _selectedBorderThicnessNoValue.
            if (this._borderThicnessCheckBox.Checked == true)
            {
                thicknessItemSelected = (string)this._borderThicknessComboBox.SelectedItem;
                returnList.Add(new PluginPropertyValue("{586F794B-44BF-438e-AABC-68A74BFFFAE8}", thicknessItemSelected));
            }
            else
            {
                returnList.Add(new PluginPropertyValue("{586F794B-44BF-438e-AABC-68A74BFFFAE8}", "-1"));
            }

            string  bordercolor; 

            if (this._applyBorderCheckBox.Checked == true)
            {
                // The button's BackColor is the source of truth here, kept in step by the click
                // handler and by SetPluginProperties.
                int colorSelected = ColorTranslator.ToWin32(_selectedBorderColorButton.BackColor);
                bordercolor = colorSelected.ToString();
                returnList.Add(new PluginPropertyValue("{45E23EAA-3539-41b5-8265-4189291ABB0E}", bordercolor));
            }
            else
            {
                returnList.Add(new PluginPropertyValue("{45E23EAA-3539-41b5-8265-4189291ABB0E}", "-1"));
            }

            string bgColor;

            if (this._applyBGCheckBox.Checked == true)
            {
                bgColor = ColorTranslator.ToWin32(_selectedBGColorButton.BackColor).ToString();
                returnList.Add(new PluginPropertyValue("{E2968983-E6E1-4748-9A74-3BEE91E6F784}", bgColor));
            }
            else
            {
                returnList.Add(new PluginPropertyValue("{E2968983-E6E1-4748-9A74-3BEE91E6F784}", "-1"));
            }

            return returnList;
        }
        /// <summary>
        /// Runs in three stages whose order matters. The loop applies stored values and sets flags.
        /// The default stage consults those flags so stored values are not overwritten. The
        /// placeholder stage fills whatever is still empty. Ids not matched below are ignored, and
        /// a repeated id is applied again, so the later entry wins.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            foreach (PluginPropertyValue pv in propertyList)
            {
                if (pv.Id.Equals("{E49F341F-D5C2-4ae5-ABCD-67B0F447983C}") == true)
                {
                    this._victoryPageTextBox.Text = pv.Value;
                }

                else if (pv.Id.Equals("{CB5C266B-707C-40ed-9E38-EF0F28194CC0}") == true)
                {
                    // Fills the victory page only when it is still empty, so the result depends on
                    // list order. If this entry comes first, a later non-empty victory page entry
                    // replaces it. If it comes after, it only fills an empty box.
                    if (this._victoryPageTextBox.Text.Equals(""))
                    {
                        this._victoryPageTextBox.Text = pv.Value;
                    }

                }
                else if (pv.Id.Equals("{058B7331-BCD9-4954-BB6D-CBC1B0C39078}") == true)
                {
                    // Any other value leaves the index the constructor chose, index 0.
                    if (pv.Value.Equals("True"))
                    {
                        this._gameTypeComboBox.SelectedIndex = 1;
                    }
                    
                }
                else if (pv.Id.Equals("{195E1C15-4D6F-4f28-85AC-67FE9B7E232E}") == true)
                {
                    // "1" is skipped because the control already starts at 1. A non-numeric string
                    // makes Convert.ToInt32 throw, and a number outside 1 to 30 makes the
                    // NumericUpDown setter throw.
                    if (!pv.Value.Equals("1"))
                    {
                        this._displayPictureTimeNumControl.Value = Convert.ToInt32(pv.Value);
                    }
                }
                else if (pv.Id.Equals("{032D36B0-E24F-459f-8135-EC410E6EB47E}") == true)
                {
                    if (!pv.Value.Equals(""))
                    {
                        this._cardbackTextTextBox.Text = pv.Value;
                    }
                }
                else if (pv.Id.Equals("{20BD08D1-3541-41d4-9A05-DBA281CABEDD}") == true)
                {
                    if (!pv.Value.Equals(""))
                    {
                        this._pictureNameTextBox.Text = pv.Value;
                    }
                }
                else if (pv.Id.Equals("{3B42DEDC-276F-4261-A15E-9285BFEBEBC6}") == true)
                {
                    if (!pv.Value.Equals(""))
                    {
                        this._selectedFontTextBox.Text = pv.Value;
                    }
                }
                else if (pv.Id.Equals("{25118CF8-87A4-4a43-A514-64DC48531ACB}") == true)
                {
                    // "16" is skipped here because the final stage selects "16" whenever nothing
                    // is selected.
                    if (!pv.Value.Equals("16"))
                    {
                        this._backFontSizeComboBox.SelectedItem = pv.Value;
                    }
                }
                else if (pv.Id.Equals("{3469B41D-0680-4496-AC8B-E66D0F0DD137}") == true)
                {
                    if (!pv.Value.Equals(""))
                    {
                        this._cardBackColorButton.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(pv.Value));
                        // Records that a colour was stored so the default stage leaves this button
                        // alone.
                        this._cardBackBackgroundColor = true;
                    }
                    
                }
                else if (pv.Id.Equals("{FBAEF28B-9440-4cba-B8D2-B6BE3521B2BB}") == true)
                {
                    if (!pv.Value.Equals(""))
                    {
                        this._cardBackFrontColorBtn.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(pv.Value));
                        this._cardBackFrontColorSet = true;
                    }
                }
                else if (pv.Id.Equals("{586F794B-44BF-438e-AABC-68A74BFFFAE8}") == true)
                {
                    if (!pv.Value.Equals("-1"))
                    {

                        // Setting Checked raises CheckedChanged, which enables or disables the
                        // thickness combo box to match.
                        this._borderThicknessComboBox.SelectedItem = pv.Value;
                        _selectedBorderThicnessSet = true;
                        this._borderThicnessCheckBox.Checked = true;
                    }
                    else if (pv.Value.Equals("-1"))
                    {
                        this._borderThicnessCheckBox.Checked = false;
                        this._selectedBorderThicnessNoValue = true;
                    }


                }
                else if (pv.Id.Equals("{45E23EAA-3539-41b5-8265-4189291ABB0E}") == true)
                {
                    if (!pv.Value.Equals("-1"))
                    {

                        // Only the field is set here; the button colour is applied once after the
                        // default stage, so stored and default values reach it the same way.
                        _selectedBorderColor = Convert.ToInt32(pv.Value);

                        _selectedBorderColorSet = true;
                        this._applyBorderCheckBox.Checked = true;
                    }
                    else if (pv.Value.Equals("-1"))
                    {
                        _selectedBorderColorNoValue = true;
                        this._applyBorderCheckBox.Checked = false;
                    }

                }
                else if (pv.Id.Equals("{E2968983-E6E1-4748-9A74-3BEE91E6F784}") == true)
                {
                    if (!pv.Value.Equals("-1"))
                    {
                        _selectedBGColor = Convert.ToInt32(pv.Value);
                        _selectedBGColorSet = true;
                        this._applyBGCheckBox.Checked = true;
                    }
                    else if (pv.Value.Equals("-1"))
                    {
                        this._selectedBGColorNoValue = true;
                        this._applyBGCheckBox.Checked = false;
                    }
                }
            }
            // GetPluginProperty may return null, and then the button keeps its designer colour.
            if (!_cardBackBackgroundColor)
            {
                IPluginProperty bgColor = base.GetPluginProperty("{3469B41D-0680-4496-AC8B-E66D0F0DD137}");
                if (bgColor != null)
                {
                    this._cardBackColorButton.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(bgColor.DefaultValue));
                }
            }
            if (!_cardBackFrontColorSet)
            {
                IPluginProperty fontColor = base.GetPluginProperty("{FBAEF28B-9440-4cba-B8D2-B6BE3521B2BB}");

                if (fontColor != null)
                {
                    this._cardBackFrontColorBtn.BackColor = ColorTranslator.FromWin32(Convert.ToInt32(fontColor.DefaultValue));
                }
            }
            // Runs only when no thickness value other than "-1" was stored. A default other than
            // "-1" is selected in the combo box and checks the box.
            if (!_selectedBorderThicnessSet)
            {
                IPluginProperty thickness = base.GetPluginProperty("{586F794B-44BF-438e-AABC-68A74BFFFAE8}");
                if (thickness != null)
                {
                    string selectedThickness = thickness.DefaultValue;
                    if (!selectedThickness.Equals("-1"))
                    {
                        this._borderThicknessComboBox.SelectedItem = selectedThickness;
                        this._borderThicnessCheckBox.Checked = true;
                    }

                }
                if (!_selectedBorderThicnessNoValue && !thickness.DefaultValue.Equals("-1"))
                {
                    this._borderThicnessCheckBox.Checked = true;                    
                }
            }
            // Without a stored border colour, the field takes the default's integer so the button
            // still shows a colour even while the box stays unchecked.
            if (!_selectedBorderColorSet)
            {
                IPluginProperty borderColor = base.GetPluginProperty("{45E23EAA-3539-41b5-8265-4189291ABB0E}");
                if (borderColor != null)
                {

                    _selectedBorderColor = Convert.ToInt32(borderColor.DefaultValue);

                }

                // As with thickness and background, a non-"-1" default here sets the border box to
                // checked.
                if (!_selectedBorderColorNoValue && !borderColor.DefaultValue.Equals("-1"))
                {
                    this._applyBorderCheckBox.Checked = true;
                }
            }
            // One place applies the border colour, whether it came from the stored value or from
            // the default.
            this._selectedBorderColorButton.BackColor = ColorTranslator.FromWin32(_selectedBorderColor);

            // Same pattern as the border colour: the default fills the field, and the box is
            // checked only when nothing was stored and the default is not "-1".
            if (!_selectedBGColorSet)
            {
                IPluginProperty BGColor = base.GetPluginProperty("{E2968983-E6E1-4748-9A74-3BEE91E6F784}");
                if (BGColor != null)
                {
                    _selectedBGColor = Convert.ToInt32(BGColor.DefaultValue);
                }
                if (!_selectedBGColorNoValue && !BGColor.DefaultValue.Equals("-1"))
                {
                    this._applyBGCheckBox.Checked = true;
                }
            }
            this._selectedBGColorButton.BackColor = ColorTranslator.FromWin32(_selectedBGColor);
            // -1 means no size was selected by the stored value, so "16" is used.
            if (_backFontSizeComboBox.SelectedIndex == -1)
            {
                _backFontSizeComboBox.SelectedItem = "16";
            }
            // The three placeholders mark "no value", and GetPluginProperties converts them back
            // to "".
            if (this._selectedFontTextBox.Text.Length == 0)
            {
                this._selectedFontTextBox.Text = MatchResources.UseButtonFont;
            }
            if (this._pictureNameTextBox.Text.Length == 0)
            {
                this._pictureNameTextBox.Text = MatchResources.UseButtonPicture;
            }
            if (this._cardbackTextTextBox.Text.Length == 0)
            {
                this._cardbackTextTextBox.Text = MatchResources.UseButtonText;
            }

        }

        /// <summary>
        /// Shares colorDialog1 with the other colour buttons. Cancelling leaves both the button and
        /// the field unchanged. Saving reads the button's BackColor.
        /// </summary>
        private void _musicLibBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                this._selectedBorderColorButton.BackColor = colorDialog1.Color;
                _selectedBorderColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _musicLibBGColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                this._selectedBGColorButton.BackColor = colorDialog1.Color;
                _selectedBGColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Keeps the colour button usable only while the border colour is applied.
        /// SetPluginProperties relies on this event when it sets Checked.
        /// </summary>
        private void _applyBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this._selectedBorderColorButton.Enabled = this._applyBorderCheckBox.Checked;
        }

        private void _applyBGCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this._selectedBGColorButton.Enabled = this._applyBGCheckBox.Checked;
        }

        /// <summary>
        /// Only the Memory type, index 1, enables the card-back settings panel.
        /// </summary>
        private void _gameTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._gameTypeComboBox.SelectedIndex == 1)
            {
                MemoryBackPanel.Enabled = true;
            }
            else
            {
                MemoryBackPanel.Enabled = false;
            }
        }

        private void _borderThicnessCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this._borderThicknessComboBox.Enabled = this._borderThicnessCheckBox.Checked;
        }

        /// <summary>
        /// An empty result leaves the current picture or placeholder in place.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            string pictureFilename = _dispDoc.Application.Dialogs.BrowseForPicture();
            if (!pictureFilename.Equals(""))
            {
                _pictureNameTextBox.Text = pictureFilename;
            }
        }

        /// <summary>
        /// Seeded with the box text, which may be the placeholder rather than a font name.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FontSelectDialog fsd = new FontSelectDialog();
            fsd.SelectedFont = _selectedFontTextBox.Text;
            DialogResult result = fsd.ShowDialog();
            if (result == DialogResult.OK)
            {
                this._selectedFontTextBox.Text = fsd.SelectedFont;
            }
        }

        /// <summary>
        /// No field backs this colour; the button's BackColor itself is what GetPluginProperties
        /// saves.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                this._cardBackColorButton.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Like the card-back colour, the button's BackColor is the only store for this colour.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                this._cardBackFrontColorBtn.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// The placeholder is saved as "", so this clears the stored card-back text.
        /// </summary>
        private void _clearTextBtn_Click(object sender, EventArgs e)
        {
            this._cardbackTextTextBox.Text = MatchResources.UseButtonText;
        }

        private void _clearPictureBtn_Click(object sender, EventArgs e)
        {
            this._pictureNameTextBox.Text = MatchResources.UseButtonPicture;
        }

        private void _clearFontBtn_Click(object sender, EventArgs e)
        {
            this._selectedFontTextBox.Text = MatchResources.UseButtonFont;
        }

        /// <summary>
        /// Restores the placeholder when the user leaves the box empty; either way the value saves
        /// as "".
        /// </summary>
        private void textBox2_Leave(object sender, EventArgs e)
        {
            if(this._cardbackTextTextBox.Text.Length == 0)
            {
                this._cardbackTextTextBox.Text = MatchResources.UseButtonText;
            }
        }

        /// <summary>
        /// Needs _dispDoc for its dialogs, so the button does nothing without it. An empty page
        /// name leaves the current value.
        /// </summary>
        private void _seletcVictoryPageBtn_Click(object sender, EventArgs e)
        {
            if (_dispDoc != null)
            {
                string selectedPage = this._dispDoc.Application.Dialogs.SelectPage(false);
                if (!selectedPage.Equals(""))
                {
                    this._victoryPageTextBox.Text = selectedPage;
                }
            }

        }

        /// <summary>
        /// An empty victory page saves as "". On reload that keeps the box empty, which lets the
        /// fallback id fill it if it comes later in the list.
        /// </summary>
        private void _clearVictoryPageBtn_Click(object sender, EventArgs e)
        {
            this._victoryPageTextBox.Text = "";
        }


    }
}
