/*
 * Backs a properties dialog for the music player plugin by mapping six plugin property values,
 * keyed by fixed id strings, onto form controls and back. The constructor builds the controls.
 * SetPluginProperties then fills them from either the page list or the display list, falling back
 * to the plugin's default for any colour or thickness the list did not set. GetPluginProperties
 * reads the controls again and returns a new list, writing "-1" for every option left unticked or
 * unselected. Colours travel as decimal strings of Win32 colour numbers, and check box handlers
 * enable each colour button only while its box is ticked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public partial class MusicPlayerPluginPropertiesDialog : LanriNia.Communicator.PluginUtilities.Forms.PluginPropertiesDialog
    {
        // Chosen colours (Win32 numbers), and whether each setting was read as set or as "-1".
        private int _playlistSelectedBGColor, _playListSelectedBorderColor, _musiclibrarySelectedBGColor, _musiclibrarySelectedBorderColor;
        /// <summary>
        /// A Set flag means the list held a real value for that colour, so the default lookup is
        /// skipped. A NoValue flag means the list held "-1", which keeps a default from ticking the
        /// check box.
        /// </summary>
        private bool _playlistSelectedBGColorSet, _playlistSelectedBGColorNoValue, _playlistSelectedBorderColorSet, _playlistSelectedBorderColorNoValue;
        /// <summary>
        /// The same pair of flags for the two music library colours.
        /// </summary>
        private bool _musiclibrarySelectedBGColorSet, _musiclibrarySelectedBGColorNoValue, _musiclibrarySelectedBorderColorSet, _musiclibrarySelectedBorderColorNoValue;
        /// <summary>
        /// The same pair for thickness, where NoValue keeps a default from selecting the custom
        /// radio button.
        /// </summary>
        private bool _selectedBorderThicnessSet, _selectedBorderThicnessNoValue;

        // Constructor
        public MusicPlayerPluginPropertiesDialog(VSCommunicatorLib.DisplayDocument DispDoc, 
                                                 IPlugin plugin,
                                                 ref List<PluginPropertyValue> page,
                                                 ref List<PluginPropertyValue> display,
                                                 ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            // Must run first, because every later line uses controls created here.
            InitializeComponent();

            // Preselects the combo item equal to "2" before any property is read, so a list or
            // default without a thickness leaves this item selected.
            _borderThicknessComboBox.SelectedItem = "2";

            // Only one list is applied: page properties when the base reports that the selected
            // plugin has any, otherwise the display list. The two are never merged here.
            if (base.HasPagePropertiesFromSelectedPlugin(_page) == true)
            {
                // _defaultModePage is a base-class flag raised only on this branch.
                _defaultModePage = true;
                SetPluginProperties(_page);
            }
            else
            {
                SetPluginProperties(_display);
            }

        }

        /// <summary>
        /// Builds a new list on each call with exactly six entries in a fixed order: four colours,
        /// border thickness, then display mode. Colours are read from the buttons' BackColor, which
        /// the click handlers and SetPluginProperties keep in step with the int fields.
        /// </summary>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> plugInPropList = new List<PluginPropertyValue>();     

            // An unticked box writes "-1" whatever colour its button still shows, and
            // SetPluginProperties reads "-1" back as unticked.
            if (_playListBGCheckBox.Checked == true)
            {
                // ToWin32 packs red into the low byte, then green, then blue. Red 255,0,0 gives
                // 255 and blue 0,0,255 gives 16711680, written as those decimal strings.
                int intPlaylistBGColor = ColorTranslator.ToWin32(_playlistBGColorButton.BackColor);
                string strPlaylistBGColor = intPlaylistBGColor.ToString();
                plugInPropList.Add(new PluginPropertyValue("{0D7D9025-52EF-4c9b-B1EE-59D93B28D49E}", strPlaylistBGColor));
            }
            else
            {
                plugInPropList.Add(new PluginPropertyValue("{0D7D9025-52EF-4c9b-B1EE-59D93B28D49E}", "-1"));            
            }

            if (_playListBorderCheckBox.Checked == true)
            {
                int intPlaylistBorderColor = ColorTranslator.ToWin32(_playlistBorderColorButton.BackColor);
                string strPlaylistBorderColor = intPlaylistBorderColor.ToString();
                plugInPropList.Add(new PluginPropertyValue("{F34F2E28-8115-48fd-9356-4CE2956C6427}", strPlaylistBorderColor));
            }
            else
            {
                plugInPropList.Add(new PluginPropertyValue("{F34F2E28-8115-48fd-9356-4CE2956C6427}", "-1"));
            }

            if (_musicLibBGCheckBox.Checked == true)
            {
                int intPhraseListBGColor = ColorTranslator.ToWin32(_musicLibBGColorButton.BackColor);
                string strPhraseListBGColor = intPhraseListBGColor.ToString();
                plugInPropList.Add(new PluginPropertyValue("{EBFDC9D2-FA31-4465-AE70-2E356617ADAB}", strPhraseListBGColor));
            }
            else
            {
                plugInPropList.Add(new PluginPropertyValue("{EBFDC9D2-FA31-4465-AE70-2E356617ADAB}", "-1"));
            }

            if (_musicLibBorderCheckBox.Checked == true)
            {
                string strPhraseListBorderColor = ColorTranslator.ToWin32(_musicLibBorderColorButton.BackColor).ToString();
                plugInPropList.Add(new PluginPropertyValue("{AB760305-5D35-4c5e-BFFA-7C2CAB298436}", strPhraseListBorderColor));
            }
            else
            {
                plugInPropList.Add(new PluginPropertyValue("{AB760305-5D35-4c5e-BFFA-7C2CAB298436}", "-1"));
            }

            // Custom thickness stores the combo's selected text as it is; the other radio button
            // in the panel stores "-1".
            if (_customBorderThicnessRB.Checked == true)
            {
                string strBorderthickness = (string)_borderThicknessComboBox.SelectedItem;
                plugInPropList.Add(new PluginPropertyValue("{4C89AF09-02C2-4e17-BC9E-CDAB7CFD2256}", strBorderthickness));
            }
            else
            {
                plugInPropList.Add(new PluginPropertyValue("{4C89AF09-02C2-4e17-BC9E-CDAB7CFD2256}", "-1"));
            }

            // Mode codes are 1 for songs, 2 for albums and 3 for artists. The fourth radio button
            // in the panel, _noDefaultMode, falls to the else branch and stores "-1".
            if (_showSongsRB.Checked == true)
            {
                plugInPropList.Add(new PluginPropertyValue("{C0749044-E4FF-4795-B449-8F5E0087DE5A}", "1"));
            }
            else if (_showAlbumsRB.Checked == true)
            {
                plugInPropList.Add(new PluginPropertyValue("{C0749044-E4FF-4795-B449-8F5E0087DE5A}", "2"));
            }
            else if (_showArtistsRB.Checked == true)
            {
                plugInPropList.Add(new PluginPropertyValue("{C0749044-E4FF-4795-B449-8F5E0087DE5A}", "3"));
            }
            else
            {
                plugInPropList.Add(new PluginPropertyValue("{C0749044-E4FF-4795-B449-8F5E0087DE5A}", "-1"));
            }

            return plugInPropList;
        }

        /// <summary>
        /// Works in two passes. The loop applies each entry whose id it recognises, ignores unknown
        /// ids, and records through the Set and NoValue flags what it found. The second pass then
        /// fills every colour and the thickness that were not found from the plugin's defaults
        /// through base.GetPluginProperty. The loop must finish first, because the flags decide
        /// which defaults apply. If an id appears twice, control state follows the later entry.
        /// </summary>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            foreach (PluginPropertyValue plugInProp in propertyList)
            {
                if (plugInProp.Id.Equals("{0D7D9025-52EF-4c9b-B1EE-59D93B28D49E}") == true)
                {
                    // Any value other than "-1" must parse as an Int32 Win32 colour; otherwise
                    // Convert.ToInt32 throws FormatException out to the caller.
                    if (plugInProp.Value.Equals("-1") == false)
                    {
                        // The number is kept here and turned into a Color for the button only
                        // after the loop.
                        _playlistSelectedBGColor = Convert.ToInt32(plugInProp.Value);
                        _playlistSelectedBGColorSet = true;
                        // Changing Checked fires the box's CheckedChanged handler, which enables
                        // the matching colour button.
                        _playListBGCheckBox.Checked = true;
                    }
                    else if (plugInProp.Value.Equals("-1") == true)
                    {
                        _playlistSelectedBGColorNoValue = true;
                        _playListBGCheckBox.Checked = false;
                    }
                }
                else if (plugInProp.Id.Equals("{F34F2E28-8115-48fd-9356-4CE2956C6427}") == true)
                {
                    if (plugInProp.Value.Equals("-1") == false) 
                    {
                        _playListSelectedBorderColor = Convert.ToInt32(plugInProp.Value);
                        _playlistSelectedBorderColorSet = true;
                        _playListBorderCheckBox.Checked = true;
                    }
                    else if (plugInProp.Value.Equals("-1") == true)
                    {
                        _playlistSelectedBorderColorNoValue = true;
                        _playListBorderCheckBox.Checked = false;
                    }
                }
                else if (plugInProp.Id.Equals("{EBFDC9D2-FA31-4465-AE70-2E356617ADAB}") == true)
                {
                    if (plugInProp.Value.Equals("-1") == false)
                    {
                        _musiclibrarySelectedBGColor = Convert.ToInt32(plugInProp.Value);
                        _musiclibrarySelectedBGColorSet = true;
                        _musicLibBGCheckBox.Checked = true;
                    }
                    else if (plugInProp.Value.Equals("-1") == true)
                    {
                        _musiclibrarySelectedBGColorNoValue = true;
                        _musicLibBGCheckBox.Checked = false;
                    }
                }
                else if (plugInProp.Id.Equals("{AB760305-5D35-4c5e-BFFA-7C2CAB298436}") == true)
                {
                    if (plugInProp.Value.Equals("-1") == false)
                    {
                        _musiclibrarySelectedBorderColor = Convert.ToInt32(plugInProp.Value);
                        _musiclibrarySelectedBorderColorSet = true;
                        _musicLibBorderCheckBox.Checked = true;
                    }
                    else if (plugInProp.Value.Equals("-1") == true)
                    {
                        _musiclibrarySelectedBorderColorNoValue = true;
                        _musicLibBorderCheckBox.Checked = false;
                    }
                }
                else if (plugInProp.Id.Equals("{4C89AF09-02C2-4e17-BC9E-CDAB7CFD2256}") == true)
                {
                    if (plugInProp.Value.Equals("-1") == false)
                    {
                        // Selects the combo item equal to the stored string. Checking the custom
                        // radio button unchecks the button-thickness one in panel5, whose handler
                        // then enables the combo.
                        _borderThicknessComboBox.SelectedItem = plugInProp.Value;
                        _customBorderThicnessRB.Checked = true;
                        _selectedBorderThicnessSet = true;
                    }
                    else if (plugInProp.Value.Equals("-1") == true)
                    {
                        // Checking the button-thickness radio disables the combo through its
                        // CheckedChanged handler when its state changes.
                        _buttonBorderThicnessRB.Checked = true;
                        _selectedBorderThicnessNoValue = true;
                    }
                }
                else if (plugInProp.Id.Equals("{C0749044-E4FF-4795-B449-8F5E0087DE5A}") == true)
                {

                    // Only "1", "2" and "3" select a mode. "-1" or any other value leaves the mode
                    // radio buttons as they were, which is _noDefaultMode as set in
                    // InitializeComponent.
                    if (plugInProp.Value.Equals("1") == true)
                    {
                        _showSongsRB.Checked = true;
                    }
                    else if (plugInProp.Value.Equals("2") == true)
                    {
                        _showAlbumsRB.Checked = true;
                    }
                    else if (plugInProp.Value.Equals("3") == true)
                    {
                        _showArtistsRB.Checked = true;
                    }

                } 
            
            }

            // Default pass: each block runs only when the loop found no real value for that
            // setting.
            IPluginProperty pluginProperty;

            if (_playlistSelectedBGColorSet == false)
            {
                pluginProperty = base.GetPluginProperty("{0D7D9025-52EF-4c9b-B1EE-59D93B28D49E}");
                if (pluginProperty != null)
                {
                    // The default string is parsed the same way as a list value, so it must be
                    // numeric too; "-1" parses to -1.
                    _playlistSelectedBGColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }

                // A default ticks the box only when the list did not explicitly hold "-1" and the
                // default itself is not "-1". An explicit "-1" keeps the box clear even when a
                // default colour exists.
                if (_playlistSelectedBGColorNoValue == false && pluginProperty.DefaultValue.Equals("-1") == false)
                {
                    _playListBGCheckBox.Checked = true;
                }
            }
            //Set the background color to what shows in the property dialog box
            _playlistBGColorButton.BackColor = ColorTranslator.FromWin32(_playlistSelectedBGColor);


            // Same default rule as the playlist background block, applied to the playlist border
            // colour.
            if (_playlistSelectedBorderColorSet == false)
            {
                pluginProperty = base.GetPluginProperty("{F34F2E28-8115-48fd-9356-4CE2956C6427}");
                if (pluginProperty != null)
                {
                    _playListSelectedBorderColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }

                if (_playlistSelectedBorderColorNoValue == false && pluginProperty.DefaultValue.Equals("-1") == false)
                {
                    _playListBorderCheckBox.Checked = true;
                }
            }
            //Set the border color to what shows in the property dialog box
            _playlistBorderColorButton.BackColor = ColorTranslator.FromWin32(_playListSelectedBorderColor);


            // Same default rule for the music library background colour.
            if (_musiclibrarySelectedBGColorSet == false)
            {
                pluginProperty = base.GetPluginProperty("{EBFDC9D2-FA31-4465-AE70-2E356617ADAB}");
                if (pluginProperty != null)
                {
                    _musiclibrarySelectedBGColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }

                if (_musiclibrarySelectedBGColorNoValue == false && pluginProperty.DefaultValue.Equals("-1") == false)
                {
                    _musicLibBGCheckBox.Checked = true;
                }
            }
            //Set the background color to what shows in the property dialog box
            _musicLibBGColorButton.BackColor = ColorTranslator.FromWin32(_musiclibrarySelectedBGColor);


            // Same default rule for the music library border colour.
            if (_musiclibrarySelectedBorderColorSet == false)
            {
                pluginProperty = base.GetPluginProperty("{AB760305-5D35-4c5e-BFFA-7C2CAB298436}");
                if (pluginProperty != null)
                {
                    _musiclibrarySelectedBorderColor = Convert.ToInt32(pluginProperty.DefaultValue);
                }

                if (_musiclibrarySelectedBorderColorNoValue == false && pluginProperty.DefaultValue.Equals("-1") == false)
                {
                    _musicLibBorderCheckBox.Checked = true;
                }
            }
            //Set the border color to what shows in the property dialog box
            _musicLibBorderColorButton.BackColor = ColorTranslator.FromWin32(_musiclibrarySelectedBorderColor);


            // Thickness follows the same rule, but a "-1" default leaves the combo at the "2"
            // chosen in the constructor.
            if (_selectedBorderThicnessSet == false)
            {
                pluginProperty = base.GetPluginProperty("{4C89AF09-02C2-4e17-BC9E-CDAB7CFD2256}");
                if (pluginProperty != null)
                {
                    string borderThiness = pluginProperty.DefaultValue;
                    if (borderThiness.Equals("-1") == false)
                    {
                        _borderThicknessComboBox.SelectedItem = borderThiness;
                    }
                }
                if (_selectedBorderThicnessNoValue == false && pluginProperty.DefaultValue.Equals("-1") == false)
                {
                    _customBorderThicnessRB.Checked = true;
                }
            }

        }        
     
        /// <summary>
        /// Attached to _playlistBorderColorButton's Click. Cancelling the colour dialog leaves both
        /// the button colour and the stored number unchanged.
        /// </summary>
        private void _phraseBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult rc = colorDialog1.ShowDialog();
            if (rc == DialogResult.OK)
            {
                _playlistBorderColorButton.BackColor = colorDialog1.Color;
                _playListSelectedBorderColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Attached to _playlistBGColorButton's Click and follows the same flow as the border
        /// handler above.
        /// </summary>
        private void _phraseBGColorButton_Click(object sender, EventArgs e)
        {
            DialogResult rc = colorDialog1.ShowDialog();
            if (rc == DialogResult.OK)
            {
                _playlistBGColorButton.BackColor = colorDialog1.Color;
                _playlistSelectedBGColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Attached to _musicLibBorderColorButton's Click.
        /// </summary>
        private void _phraseListBorderColorButton_Click(object sender, EventArgs e)
        {
            DialogResult rc = colorDialog1.ShowDialog();
            if (rc == DialogResult.OK)
            {
                _musicLibBorderColorButton.BackColor = colorDialog1.Color;
                _musiclibrarySelectedBorderColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Attached to _musicLibBGColorButton's Click.
        /// </summary>
        private void _phraseListBGColorButton_Click(object sender, EventArgs e)
        {
            DialogResult rc = colorDialog1.ShowDialog();
            if (rc == DialogResult.OK)
            {
                _musicLibBGColorButton.BackColor = colorDialog1.Color;
                _musiclibrarySelectedBGColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Fires on both check and uncheck of the button-thickness radio, so the combo is usable
        /// only while custom thickness is chosen.
        /// </summary>
        private void _buttonBorderThicnessRB_CheckedChanged(object sender, EventArgs e)
        {
            _borderThicknessComboBox.Enabled = !_buttonBorderThicnessRB.Checked;
        }   

        /// <summary>
        /// Each of the four check box handlers keeps one colour button usable only while its box is
        /// ticked. A disabled button keeps its BackColor, so the colour returns when the box is
        /// ticked again.
        /// </summary>
        private void _musicLibBGCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _musicLibBGColorButton.Enabled = _musicLibBGCheckBox.Checked;
        }

        private void _musicLibBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _musicLibBorderColorButton.Enabled = _musicLibBorderCheckBox.Checked;
        }

        private void _playListBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _playlistBorderColorButton.Enabled = _playListBorderCheckBox.Checked;
        }

        private void _playListBGCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _playlistBGColorButton.Enabled = _playListBGCheckBox.Checked;
        }  

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only when disposing is true and a container exists,
        /// then always passes the call to the base.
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
        /// Creates the dialog's own controls, applies texts, positions and the fifteen thickness
        /// items from the form's resources, and wires the event handlers. Layout is suspended on
        /// every container first and resumed at the end, so the controls are arranged once. Each
        /// SetChildIndex call with 0 moves that control to the front, so groupBox1, the last one
        /// called, ends frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicPlayerPluginPropertiesDialog));
            this._borderThicknessComboBox = new System.Windows.Forms.ComboBox();
            this._showAlbumsRB = new System.Windows.Forms.RadioButton();
            this._showSongsRB = new System.Windows.Forms.RadioButton();
            this._showArtistsRB = new System.Windows.Forms.RadioButton();
            this._buttonBorderThicnessRB = new System.Windows.Forms.RadioButton();
            this._customBorderThicnessRB = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this._noDefaultMode = new System.Windows.Forms.RadioButton();
            this._playlistBorderColorButton = new System.Windows.Forms.Button();
            this._playlistBGColorButton = new System.Windows.Forms.Button();
            this._musicLibBorderColorButton = new System.Windows.Forms.Button();
            this._musicLibBGColorButton = new System.Windows.Forms.Button();
            this._playListBorderCheckBox = new System.Windows.Forms.CheckBox();
            this._playListBGCheckBox = new System.Windows.Forms.CheckBox();
            this._musicLibBorderCheckBox = new System.Windows.Forms.CheckBox();
            this._musicLibBGCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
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
            // _showAlbumsRB
            // 
            resources.ApplyResources(this._showAlbumsRB, "_showAlbumsRB");
            this._showAlbumsRB.Name = "_showAlbumsRB";
            this._showAlbumsRB.UseVisualStyleBackColor = true;
            // 
            // _showSongsRB
            // 
            resources.ApplyResources(this._showSongsRB, "_showSongsRB");
            this._showSongsRB.Name = "_showSongsRB";
            this._showSongsRB.UseVisualStyleBackColor = true;
            // 
            // _showArtistsRB
            // 
            resources.ApplyResources(this._showArtistsRB, "_showArtistsRB");
            this._showArtistsRB.Name = "_showArtistsRB";
            this._showArtistsRB.UseVisualStyleBackColor = true;
            // 
            // _buttonBorderThicnessRB
            // 
            this._buttonBorderThicnessRB.Checked = true;
            resources.ApplyResources(this._buttonBorderThicnessRB, "_buttonBorderThicnessRB");
            this._buttonBorderThicnessRB.Name = "_buttonBorderThicnessRB";
            this._buttonBorderThicnessRB.TabStop = true;
            this._buttonBorderThicnessRB.UseVisualStyleBackColor = true;
            this._buttonBorderThicnessRB.CheckedChanged += new System.EventHandler(this._buttonBorderThicnessRB_CheckedChanged);
            // 
            // _customBorderThicnessRB
            // 
            resources.ApplyResources(this._customBorderThicnessRB, "_customBorderThicnessRB");
            this._customBorderThicnessRB.Name = "_customBorderThicnessRB";
            this._customBorderThicnessRB.UseVisualStyleBackColor = true;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this._customBorderThicnessRB);
            this.panel5.Controls.Add(this._buttonBorderThicnessRB);
            this.panel5.Controls.Add(this._borderThicknessComboBox);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this._noDefaultMode);
            this.panel6.Controls.Add(this._showArtistsRB);
            this.panel6.Controls.Add(this._showSongsRB);
            this.panel6.Controls.Add(this._showAlbumsRB);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // _noDefaultMode
            // 
            this._noDefaultMode.Checked = true;
            resources.ApplyResources(this._noDefaultMode, "_noDefaultMode");
            this._noDefaultMode.Name = "_noDefaultMode";
            this._noDefaultMode.TabStop = true;
            this._noDefaultMode.UseVisualStyleBackColor = true;
            // 
            // _playlistBorderColorButton
            // 
            resources.ApplyResources(this._playlistBorderColorButton, "_playlistBorderColorButton");
            this._playlistBorderColorButton.Name = "_playlistBorderColorButton";
            this._playlistBorderColorButton.UseVisualStyleBackColor = true;
            this._playlistBorderColorButton.Click += new System.EventHandler(this._phraseBorderColorButton_Click);
            // 
            // _playlistBGColorButton
            // 
            resources.ApplyResources(this._playlistBGColorButton, "_playlistBGColorButton");
            this._playlistBGColorButton.Name = "_playlistBGColorButton";
            this._playlistBGColorButton.UseVisualStyleBackColor = true;
            this._playlistBGColorButton.Click += new System.EventHandler(this._phraseBGColorButton_Click);
            // 
            // _musicLibBorderColorButton
            // 
            resources.ApplyResources(this._musicLibBorderColorButton, "_musicLibBorderColorButton");
            this._musicLibBorderColorButton.Name = "_musicLibBorderColorButton";
            this._musicLibBorderColorButton.UseVisualStyleBackColor = true;
            this._musicLibBorderColorButton.Click += new System.EventHandler(this._phraseListBorderColorButton_Click);
            // 
            // _musicLibBGColorButton
            // 
            resources.ApplyResources(this._musicLibBGColorButton, "_musicLibBGColorButton");
            this._musicLibBGColorButton.Name = "_musicLibBGColorButton";
            this._musicLibBGColorButton.UseVisualStyleBackColor = true;
            this._musicLibBGColorButton.Click += new System.EventHandler(this._phraseListBGColorButton_Click);
            // 
            // _playListBorderCheckBox
            // 
            resources.ApplyResources(this._playListBorderCheckBox, "_playListBorderCheckBox");
            this._playListBorderCheckBox.Name = "_playListBorderCheckBox";
            this._playListBorderCheckBox.UseVisualStyleBackColor = true;
            this._playListBorderCheckBox.CheckedChanged += new System.EventHandler(this._playListBorderCheckBox_CheckedChanged);
            // 
            // _playListBGCheckBox
            // 
            resources.ApplyResources(this._playListBGCheckBox, "_playListBGCheckBox");
            this._playListBGCheckBox.Name = "_playListBGCheckBox";
            this._playListBGCheckBox.UseVisualStyleBackColor = true;
            this._playListBGCheckBox.CheckedChanged += new System.EventHandler(this._playListBGCheckBox_CheckedChanged);
            // 
            // _musicLibBorderCheckBox
            // 
            resources.ApplyResources(this._musicLibBorderCheckBox, "_musicLibBorderCheckBox");
            this._musicLibBorderCheckBox.Name = "_musicLibBorderCheckBox";
            this._musicLibBorderCheckBox.UseVisualStyleBackColor = true;
            this._musicLibBorderCheckBox.CheckedChanged += new System.EventHandler(this._musicLibBorderCheckBox_CheckedChanged);
            // 
            // _musicLibBGCheckBox
            // 
            resources.ApplyResources(this._musicLibBGCheckBox, "_musicLibBGCheckBox");
            this._musicLibBGCheckBox.Name = "_musicLibBGCheckBox";
            this._musicLibBGCheckBox.UseVisualStyleBackColor = true;
            this._musicLibBGCheckBox.CheckedChanged += new System.EventHandler(this._musicLibBGCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._playListBGCheckBox);
            this.groupBox1.Controls.Add(this._playListBorderCheckBox);
            this.groupBox1.Controls.Add(this._playlistBGColorButton);
            this.groupBox1.Controls.Add(this._playlistBorderColorButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._musicLibBorderCheckBox);
            this.groupBox2.Controls.Add(this._musicLibBorderColorButton);
            this.groupBox2.Controls.Add(this._musicLibBGCheckBox);
            this.groupBox2.Controls.Add(this._musicLibBGColorButton);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel5);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.panel6);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // MusicPlayerPluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Name = "MusicPlayerPluginPropertiesDialog";
            this.Controls.SetChildIndex(this.groupBox4, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// panel5 holds the two thickness radio buttons and panel6 the four mode radio buttons.
        /// WinForms makes radio buttons exclusive within one container, which the else branches in
        /// GetPluginProperties rely on.
        /// </summary>
        private System.Windows.Forms.ComboBox _borderThicknessComboBox;
        private System.Windows.Forms.RadioButton _showAlbumsRB;
        private System.Windows.Forms.RadioButton _showSongsRB;
        private System.Windows.Forms.RadioButton _showArtistsRB;
        private System.Windows.Forms.RadioButton _buttonBorderThicnessRB;
        private System.Windows.Forms.RadioButton _customBorderThicnessRB;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton _noDefaultMode;
        private System.Windows.Forms.Button _playlistBorderColorButton;
        private System.Windows.Forms.Button _playlistBGColorButton;
        private System.Windows.Forms.Button _musicLibBorderColorButton;
        private System.Windows.Forms.Button _musicLibBGColorButton;
        private System.Windows.Forms.CheckBox _playListBorderCheckBox;
        private System.Windows.Forms.CheckBox _playListBGCheckBox;
        private System.Windows.Forms.CheckBox _musicLibBorderCheckBox;
        private System.Windows.Forms.CheckBox _musicLibBGCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;

    }
}
