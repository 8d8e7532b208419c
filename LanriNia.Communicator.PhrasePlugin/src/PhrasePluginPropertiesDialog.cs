/*
 * Options dialog that edits four colour settings of the phrase plugin: the background and border
 * for the selected phrase item, and the same two for the selected phrase list. The constructor
 * loads either the page or the display property list through SetPluginProperties. That method
 * parses each colour as a Win32 colour number, ticks the matching check box, and falls back to the
 * property's default where the list gave no real colour. Each check box enables its colour button,
 * and each button stores the colour picked in the shared colour dialog. GetPluginProperties later
 * turns the check boxes and button colours back into four property values, writing "-1" for each
 * unticked one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PhrasePlugin
{
    /// <summary>
    /// Direction to move column for number sequence
    /// </summary>
    public enum MoveDirection
    {
        /// <summary>Up</summary>
        Up,
        /// <summary>Down</summary>
        Down,
    }

    /// <summary>
    /// Options window for Phrase ListBox plugin
    /// </summary>
    public partial class PhrasePluginPropertiesDialog : PluginPropertiesDialog
    {
        /// <summary>
        /// Disposed by Dispose in the designer part only when it is non-null; it is never assigned
        /// here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Each colour (Win32 value), whether the list gave it, and whether the list gave "-1".
        private int _phraseItemSelectedBGColor, _phraseItemSelectedBorderColor, _phraseListSelectedBGColor, _phraseListSelectedBorderColor;
        /// <summary>
        /// A Set flag becomes true when the list supplied a real colour for that property, and
        /// SetPluginProperties then skips loading the property's default.
        /// </summary>
        private bool _phraseItemSelectedBGColorSet, _phraseItemSelectedBorderColorSet, _phraseListSelectedBGColorSet, _phraseListSelectedBorderColorSet;
        /// <summary>
        /// A NoValue flag becomes true when the list supplied "-1". It stops the default from
        /// ticking the box again, but the default colour is still loaded into the field and the
        /// button. These flags are only ever set to true here, so they keep their value across
        /// later calls.
        /// </summary>
        private bool _phraseItemSelectedBGColorNoValue, _phraseItemSelectedBorderColorNoValue, _phraseListSelectedBGColorNoValue, _phraseListSelectedBorderColorNoValue;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DispDoc"></param>
        /// <param name="plugin"></param>
        /// <param name="page"></param>
        /// <param name="display"></param>
        /// <param name="propertiesAllPages"></param>
        public PhrasePluginPropertiesDialog(DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            // Must come first, because SetPluginProperties writes to the check boxes and buttons
            // created here.
            InitializeComponent();

            // Page-level properties from this plugin take precedence over the display-level list;
            // only one of the two lists is loaded.
            if (this.HasPagePropertiesFromSelectedPlugin(_page))
            {
                // Set only on the path that loads the page list.
                _defaultModePage = true;
                SetPluginProperties(_page);
            }
            else
            {
                SetPluginProperties(_display);
            }

        }

        /// <summary>
        /// Gets the Plugin properties set in the dialog
        /// </summary>
        /// <returns></returns>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            // Always returns exactly four entries, whatever the boxes show, in this order: item
            // background, item border, list background, list border.
            List<PluginPropertyValue> propertyList = new List<PluginPropertyValue>();

            string bg, border, listBg, listBorder;


            if (this._phraseBGCheckBox.Checked)
            {

                // The colour is read from the button's BackColor rather than the int field; the
                // click handlers keep the two equal. ToWin32 puts red in the low byte and drops
                // alpha, so pure red gives 255 and pure blue gives 16711680.
                int color = ColorTranslator.ToWin32(_phraseBGColorButton.BackColor);
                bg = color.ToString();
                propertyList.Add(new PluginPropertyValue("{F90397C0-7A6F-45cf-85FE-11FABE08BB3F}", bg));
            }
            else
            {
                // An unticked box is saved as "-1", which SetPluginProperties reads back as an
                // unticked box with no colour from the list.
                propertyList.Add(new PluginPropertyValue("{F90397C0-7A6F-45cf-85FE-11FABE08BB3F}", "-1"));
            }

            if (this._phraseBorderCheckBox.Checked)
            {
                int color = ColorTranslator.ToWin32(_phraseBorderColorButton.BackColor);
                border = color.ToString();
                propertyList.Add(new PluginPropertyValue("{712A45E1-A3B0-4286-99D3-9D1CFA177FCB}", border));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{712A45E1-A3B0-4286-99D3-9D1CFA177FCB}", "-1"));
            }

            if (this._phraseListBGCheckBox.Checked)
            {
                int color = ColorTranslator.ToWin32(_phraseListBGColorButton.BackColor);
                listBg = color.ToString();
                propertyList.Add(new PluginPropertyValue("{3259DFC3-8FD2-4a79-A451-4B3C5D7C619E}", listBg));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{3259DFC3-8FD2-4a79-A451-4B3C5D7C619E}", "-1"));
            }

            if (this._phraseListBorderCheckBox.Checked)
            {
                // The same conversion as in the other three branches, written as a single
                // expression.
                listBorder = ColorTranslator.ToWin32(_phraseListBorderColorButton.BackColor).ToString();
                propertyList.Add(new PluginPropertyValue("{A0612680-020A-42ed-8D42-940F1AD5DD73}", listBorder));
            }
            else
            {
                propertyList.Add(new PluginPropertyValue("{A0612680-020A-42ed-8D42-940F1AD5DD73}", "-1"));
            }


            return propertyList;

        }

        /// <summary>
        /// Set the property values in the dialog from the Plugin
        /// </summary>
        /// <param name="propertyList"></param>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            // Entries with any other ID are ignored. If an ID appears twice, the later entry
            // decides the check box, while flags set by the earlier entry stay set.
            foreach (PluginPropertyValue value in propertyList)
            {
                //phrase
                if (value.Id.Equals("{F90397C0-7A6F-45cf-85FE-11FABE08BB3F}"))
                {
                    if (!value.Value.Equals("-1"))
                    {
                        // Convert.ToInt32 throws FormatException on text that is not a whole
                        // number, so a malformed value stops the loading at this entry.
                        _phraseItemSelectedBGColor = Convert.ToInt32(value.Value);
                        _phraseItemSelectedBGColorSet = true;
                        // CheckedChanged is raised only when Checked actually changes; its handler
                        // then enables the matching colour button.
                        _phraseBGCheckBox.Checked = true;
                    }
                    else if (value.Value.Equals("-1"))
                    {
                        _phraseBGCheckBox.Checked = false;
                        // The colour field is not touched, so the default lookup below still runs
                        // for this property and supplies the colour shown on the button.
                        _phraseItemSelectedBGColorNoValue = true;
                    }
                }

                if (value.Id.Equals("{712A45E1-A3B0-4286-99D3-9D1CFA177FCB}"))
                {
                    if (!value.Value.Equals("-1"))
                    {
                        _phraseItemSelectedBorderColor = Convert.ToInt32(value.Value);
                        _phraseItemSelectedBorderColorSet = true;
                        _phraseBorderCheckBox.Checked = true;
                    }
                    else if (value.Value.Equals("-1"))
                    {
                        _phraseBorderCheckBox.Checked = false;
                        _phraseItemSelectedBorderColorNoValue = true;
                    }
                }

                //list
                if (value.Id.Equals("{3259DFC3-8FD2-4a79-A451-4B3C5D7C619E}"))
                {
                    if (!value.Value.Equals("-1"))
                    {
                        _phraseListSelectedBGColor = Convert.ToInt32(value.Value);
                        _phraseListSelectedBGColorSet = true;
                        _phraseListBGCheckBox.Checked = true;
                    }
                    else if (value.Value.Equals("-1"))
                    {
                        _phraseListBGCheckBox.Checked = false;
                        _phraseListSelectedBGColorNoValue = true;
                    }
                }

                if (value.Id.Equals("{A0612680-020A-42ed-8D42-940F1AD5DD73}"))
                {
                    if (!value.Value.Equals("-1"))
                    {
                        _phraseListSelectedBorderColor = Convert.ToInt32(value.Value);
                        _phraseListSelectedBorderColorSet = true;
                        _phraseListBorderCheckBox.Checked = true;
                    }
                    else if (value.Value.Equals("-1"))
                    {
                        _phraseListBorderCheckBox.Checked = false;
                        _phraseListSelectedBorderColorNoValue = true;                       
                    }
                }

            }//end for


            #region set defaults if not already set
            {
                //phrase
                if (!this._phraseItemSelectedBGColorSet)
                {
                    // Runs when the list gave no real colour, either because the ID was missing or
                    // because its value was "-1".
                    IPluginProperty prop = base.GetPluginProperty("{F90397C0-7A6F-45cf-85FE-11FABE08BB3F}");
                    if (prop != null)
                    {
                        // When no property definition is found, the field keeps its current value.
                        // On the first load that value is 0, which FromWin32 shows as black.
                        _phraseItemSelectedBGColor = Convert.ToInt32(prop.DefaultValue);
                    }

                    // The default ticks the box only if the list did not explicitly give "-1" and
                    // the default itself is not "-1". For example, if the list gave "-1" and the
                    // default is "255", the field becomes 255 and the button shows red, but the
                    // box stays unticked.
                    if ((prop != null) && (!_phraseItemSelectedBGColorNoValue) && (!prop.DefaultValue.Equals("-1")))
                    {
                        this._phraseBGCheckBox.Checked = true;
                    }
                }

                // Runs in every case, so the button always shows the field's colour, whether that
                // came from the list, from the default, or from neither.
                _phraseBGColorButton.BackColor = ColorTranslator.FromWin32(_phraseItemSelectedBGColor);


                // Same rules as the item background above, applied to the item border.
                if (!this._phraseItemSelectedBorderColorSet)
                {
                    IPluginProperty prop = base.GetPluginProperty("{712A45E1-A3B0-4286-99D3-9D1CFA177FCB}");
                    if (prop != null)
                    {
                        _phraseItemSelectedBorderColor = Convert.ToInt32(prop.DefaultValue);
                    }

                    if ((prop != null) && (!_phraseItemSelectedBorderColorNoValue) && (!prop.DefaultValue.Equals("-1")))
                    {
                        this._phraseBorderCheckBox.Checked = true;
                    }

                }

                _phraseBorderColorButton.BackColor = ColorTranslator.FromWin32(_phraseItemSelectedBorderColor);

                //list
                if (!this._phraseListSelectedBGColorSet)
                {
                    // Same rules as the item background, applied to the list background.
                    IPluginProperty prop = base.GetPluginProperty("{3259DFC3-8FD2-4a79-A451-4B3C5D7C619E}");
                    if (prop != null)
                    {
                        _phraseListSelectedBGColor = Convert.ToInt32(prop.DefaultValue);
                    }

                    if ((prop != null) && (!_phraseListSelectedBGColorNoValue) && (!prop.DefaultValue.Equals("-1")))
                    {
                        this._phraseListBGCheckBox.Checked = true;
                    }
                }

                _phraseListBGColorButton.BackColor = ColorTranslator.FromWin32(_phraseListSelectedBGColor);


                // Same rules again, applied to the list border.
                if (!this._phraseListSelectedBorderColorSet)
                {
                    IPluginProperty prop = base.GetPluginProperty("{A0612680-020A-42ed-8D42-940F1AD5DD73}");
                    if (prop != null)
                    {
                        _phraseListSelectedBorderColor = Convert.ToInt32(prop.DefaultValue);
                    }

                    if ((prop != null) && (!_phraseListSelectedBorderColorNoValue) && !(prop.DefaultValue.Equals("-1")))
                    {
                        this._phraseListBorderCheckBox.Checked = true;
                    }
                    
                }

                _phraseListBorderColorButton.BackColor = ColorTranslator.FromWin32(_phraseListSelectedBorderColor);
            }
            #endregion
        }

        #region Button click methods

        /// <summary>
        /// Opens the color dialog when you click the phrase border color button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phraseBorderColorButton_Click(object sender, EventArgs e)
        {
            // The shared colour dialog is not set to this button's colour first, so it opens on
            // whatever Color it last held.
            DialogResult dialogResult = colorDialog1.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                // On Cancel nothing changes. On OK, the button colour (which GetPluginProperties
                // reads) and the Win32 field are updated together.
                this._phraseBorderColorButton.BackColor = this.colorDialog1.Color;
                this._phraseItemSelectedBorderColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }

        }

        /// <summary>
        /// Opens the color dialog when you click the phrase bg color button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phraseBGColorButton_Click(object sender, EventArgs e)
        {
            // Same pattern as the border button, applied to the item background.
            DialogResult dialogResult = colorDialog1.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                this._phraseBGColorButton.BackColor = this.colorDialog1.Color;
                this._phraseItemSelectedBGColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Opens the color dialog when you click the phrase listbox border color button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phraseListBorderColorButton_Click(object sender, EventArgs e)
        {
            // Same pattern, applied to the list border.
            DialogResult dialogResult = colorDialog1.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                this._phraseListBorderColorButton.BackColor = this.colorDialog1.Color;
                this._phraseListSelectedBorderColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Opens the color dialog when you click the phrase listbox bg color button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phraseListBGColorButton_Click(object sender, EventArgs e)
        {
            // Same pattern, applied to the list background.
            DialogResult dialogResult = colorDialog1.ShowDialog();

            if (dialogResult == DialogResult.OK)
            {
                this._phraseListBGColorButton.BackColor = this.colorDialog1.Color;
                this._phraseListSelectedBGColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }
        #endregion

        #region Check Box changed methods
        //---------------------------------------------

        /// <summary>
        /// if checkbox is checked then enable the phrase border color button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phraseBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only enables or disables the button. The chosen colour is kept while the box is
            // unticked and is saved again once the box is ticked.
            this._phraseBorderColorButton.Enabled = this._phraseBorderCheckBox.Checked;
        }


        /// <summary>
        /// if checkbox is checked then enable the phrase bg color button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phraseBGCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for the item background button.
            this._phraseBGColorButton.Enabled = this._phraseBGCheckBox.Checked;
        }

        /// <summary>
        /// if checkbox is checked then enable the phrase listbox border color button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phraseListBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for the list border button.
            this._phraseListBorderColorButton.Enabled = this._phraseListBorderCheckBox.Checked;
        }

        /// <summary>
        /// if checkbox is checked then enable the phrase listbox bg color button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _phraseListBGCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule for the list background button.
            this._phraseListBGColorButton.Enabled = this._phraseListBGCheckBox.Checked;
        }
        #endregion

    }//end class
}//end namespace
