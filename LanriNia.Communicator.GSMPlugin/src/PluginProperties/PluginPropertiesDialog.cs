using System;
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin.PluginProperties
{
    /// <summary>
    /// Gsm Plugin Properties dialogbox.
    /// </summary>
    public partial class PluginPropertiesDialog : LanriNia.Communicator.PluginUtilities.Forms.PluginPropertiesDialog
    {
        /// <summary>
        /// These GUID strings are the keys under which the values are saved and matched on load.
        /// Changing one makes previously saved settings stop being found.
        /// </summary>
        private const string GsmPluginBGColor = "{F52662A1-4C01-4bf9-9014-216CA8F80A54}";
        private const string GsmPluginFgColor = "{45D114A4-FED0-4bb6-8C62-A2190D824A90}";
        private const string HideGsmReadUnreadStatus = "{28F6E603-7A0D-4032-825A-C2B88CB715A6}";
        private const string DisplayAsTextRadioButtonChecked = "{A01FCD4B-6F58-4e06-8EB3-C8E5F3AA3E4E}";

        // The chosen colours (Win32 values), whether a value was loaded, and whether "no colour"
        // (-1) was saved.
        private int _bgColor;
        private bool _bgcolorSet;
        private bool _bgcolorNoValue;
        private int _foreColor;
        private bool _foreColorSet;
        private bool _foregroundColorNoValue;

        /// <summary>
        /// PluginPropertiesDialog Constructor.
        /// </summary>
        /// <param name="DispDoc"></param>
        /// <param name="plugin"></param>
        /// <param name="page"></param>
        /// <param name="display"></param>
        /// <param name="propertiesAllPages"></param>
        public PluginPropertiesDialog(DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            InitializeComponent();
            
            // Page properties take precedence. Display properties are loaded only when the
            // selected plugin has no page-level values, and only the page branch turns on page
            // mode.
            if (HasPagePropertiesFromSelectedPlugin(_page)) 
            {
                SetPluginProperties(_page); // set controls to page properties.
                _defaultModePage = true;    // Page mode.            
            } 
            else 
            {               
                SetPluginProperties(_display); // just set contols to display properties
            }
        }

        /// <summary>
        /// Gets the List of CommunicatorPluginProperties from the given Controls.
        /// </summary>
        /// <returns></returns>
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            List<PluginPropertyValue> propertyList = new List<PluginPropertyValue>();

            // Color plugin background with selected color.
            //
            string bgColorValue;
            if (this._applyBGcolorCheckBox.Checked) {
                // Colours are stored as the decimal string of the Win32 COLORREF value
                // (0x00BBGGRR). For example, pure red is saved as "255" and pure blue as
                // "16711680".
                bgColorValue = ColorTranslator.ToWin32(this._backgroundColorButton.BackColor).ToString();
                propertyList.Add(new PluginPropertyValue(GsmPluginBGColor, bgColorValue));// bg color
            }
            else {
                // "-1" marks "no custom colour". SetPluginProperties reads it back as an unchecked
                // box.
                propertyList.Add(new PluginPropertyValue(GsmPluginBGColor, "-1"));// bg color null
            }

            // Color plugin foreground with selected color.
            //
            string fgColorValue;
            if (this._applyForeGroundCheckBox.Checked) {
                fgColorValue = ColorTranslator.ToWin32(this._foregroundColorBtn.BackColor).ToString();
                propertyList.Add(new PluginPropertyValue(GsmPluginFgColor, fgColorValue));// Fore color
            }
            else {
                propertyList.Add(new PluginPropertyValue(GsmPluginFgColor, "-1"));// Fore color null value
            }

            // bool.ToString writes "True" or "False", which Convert.ToBoolean reads back when the
            // dialog is reloaded.
            propertyList.Add(new PluginPropertyValue(HideGsmReadUnreadStatus,
                              _hideReadStatusCheckBox.Checked.ToString()));
            
            // Only the text choice is saved. When it loads as false, the icon radio button keeps
            // its designer default of checked.
            propertyList.Add(new PluginPropertyValue(DisplayAsTextRadioButtonChecked,
                              _displayAsTextRB.Checked.ToString()));    
            
            return propertyList;
        }

        /// <summary>
        /// Set peoperties to controls.
        /// </summary>
        /// <param name="propertyList"></param>
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            foreach (PluginPropertyValue property in propertyList) {
                if (property.Id.Equals(GsmPluginBGColor)) {
                    // Any value other than "-1" is parsed as an integer. Convert.ToInt32 throws on
                    // text that is not numeric.
                    if (!property.Value.Equals("-1")) {
                        this._bgColor= Convert.ToInt32(property.Value);
                        this._bgcolorSet= true;
                        this._applyBGcolorCheckBox.Checked= true;                        
                    }
                    else if (property.Value.Equals("-1")) {
                        // Records that "no colour" was explicitly saved, so the display-default
                        // step below leaves the checkbox alone.
                        this._bgcolorNoValue= true; // for bg color NULL
                        this._applyBGcolorCheckBox.Checked = false;
                    }
                } 
                else if (property.Id.Equals(GsmPluginFgColor)) 
                {
                    if (!property.Value.Equals("") && !property.Value.Equals("-1")) { // Set value
                        this._foreColor = Convert.ToInt32(property.Value);
                        this._foreColorSet= true;
                this._applyForeGroundCheckBox.Checked= true;                        
                    } else if (property.Value.Equals("-1")) {                                         
                        this._foregroundColorNoValue = true;   // for FG Color NULL
                        this._applyForeGroundCheckBox.Checked = false;
                    }                    
                } 
            
                else if (property.Id.Equals(HideGsmReadUnreadStatus)) {
                    // An empty value is skipped so the control keeps its current state. Other
                    // non-boolean text makes Convert.ToBoolean throw.
                    if (!property.Value.Equals("")) {
                        _hideReadStatusCheckBox.Checked = Convert.ToBoolean(property.Value);
                    }
                } 
             
                else if (property.Id.Equals(DisplayAsTextRadioButtonChecked))
                {
                    if (!property.Value.Equals(""))
                    {
                        _displayAsTextRB.Checked = Convert.ToBoolean(property.Value);
                    }
                }
            }

            // At the time of configuration dialog box creation , 
            // if properties are not having values
            // set display properties to controls
            if (!_bgcolorSet) {
                IPluginProperty dispProp;
                dispProp = this.GetPluginProperty(GsmPluginBGColor);
                if (dispProp != null) {
                    _bgColor = Convert.ToInt32(dispProp.DefaultValue);
                }
                // if properties not yet set.(first time only)
                if ((!_bgcolorNoValue) && (dispProp != null) && (!dispProp.DefaultValue.Equals("-1"))) {  
                    this._applyBGcolorCheckBox.Checked = false;
                }
            }

            // This runs whether or not the box is checked, so the button always previews the
            // colour that will be saved if the box is ticked.
            this._backgroundColorButton.BackColor= ColorTranslator.FromWin32(_bgColor);

            // Same fallback as for the background colour, using the foreground property.
            if (!_foreColorSet) {
                IPluginProperty dispProp;
                dispProp= this.GetPluginProperty(GsmPluginFgColor);
                if (dispProp != null) {
                    _foreColor = Convert.ToInt32(dispProp.DefaultValue);
                }
                // if properties not yet set.(first time only)
                if ((!_foregroundColorNoValue) && (dispProp != null) && (!dispProp.DefaultValue.Equals("-1"))) {
                    this._applyForeGroundCheckBox.Checked= false;
                }
            }

            this._foregroundColorBtn.BackColor= ColorTranslator.FromWin32(_foreColor);
        }

        /// <summary>
        /// Background color button clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _backgroundColorButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result = this.colorDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this._backgroundColorButton.BackColor = this.colorDialog1.Color;
                // The button's BackColor is what GetPluginProperties saves. _bgColor is kept in
                // step so both hold the same COLORREF value.
                this._bgColor= ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Foreground color button clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _foregroundColorBtn_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.DialogResult result = this.colorDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this._foregroundColorBtn.BackColor = this.colorDialog1.Color;
                this._foreColor= ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Background color chkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _applyBGcolorCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The colour button is usable only while its checkbox is ticked. This handler runs
            // only when Checked actually changes, so setting the same value again does not refresh
            // the button.
            this._backgroundColorButton.Enabled = this._applyBGcolorCheckBox.Checked;
        }

        /// <summary>
        /// Foreground color chkbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _appluForeGroundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the foreground button enabled only while its checkbox is ticked, in the same
            // way as the background pair.
            this._foregroundColorBtn.Enabled = this._applyForeGroundCheckBox.Checked;
        }
    }
}
