/*
 * Properties dialog for the Jigz plugin. It loads stored property values into a read-only
 * victory-page box and two colour buttons, lets the user change them, and returns them as a new
 * list. The constructor builds the controls and then sends either the page list or the display
 * list through SetPluginProperties. The colour pickers, the reset button and the loader each set
 * an integer field and its button's BackColor together, so the button always shows the value that
 * GetPluginProperties will write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities.Forms;
using DisplayDocument = VSCommunicatorLib.DisplayDocument;

namespace LanriNia.Communicator.Jigz
{
    /// <summary>
    /// Dialog box to handle the properties for the plugin
    /// </summary>
    public partial class JigzPluginPropertiesDialog : PluginPropertiesDialog
    {
        private IContainer components;
        private Label label1;
        private Label label4;
        private Label label5;
        /// <summary>
        /// Read-only, so its text changes only through SetPluginProperties, the select button and
        /// the clear button; whatever it holds is saved as the victory page.
        /// </summary>
        private TextBox _victoryPageTextBox;
        private Button _seletcVictoryPageBtn;
        private Button _clearVictoryPageBtn;
        private Button _foreGroundColorBtn;
        private Button _backgroundColorBtn;
        private Button button1;
        private LabelWithDivider labelWithDivider2;
        private LabelWithDivider labelWithDivider3;

        // Win32 colours, and whether each was read from the stored values.
        private int _foreColor;
        private int _bgcolor;
        /// <summary>
        /// These flags are only ever set to true, so a later SetPluginProperties call whose list
        /// has no colour entries does not reapply the defaults.
        /// </summary>
        private bool _foreColorSet;
        private bool _bgcolorSet;

        public JigzPluginPropertiesDialog(
            DisplayDocument DispDoc,
            IPlugin plugin,
            ref List<PluginPropertyValue> page, 
            ref List<PluginPropertyValue> display,
            ref List<PluginPropertyValue> propertiesAllPages)
            : base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            // Must come before SetPluginProperties, because the loader writes to the text box and
            // buttons created here.
            InitializeComponent();
            // Page-level values win over display-level ones when the selected plugin has any on
            // this page.
            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                _defaultModePage = true;
                // Only the page list is loaded in this branch; display-level values are not merged
                // in underneath it.
                SetPluginProperties(_page);
            }
            else
            {
                SetPluginProperties(_display);
            }
        }

        //--------------------------------------------------------------------
        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            // For a non-empty value, a later entry with the same ID overwrites an earlier one, so
            // the last entry in the list wins.
            foreach (PluginPropertyValue property in propertyList)
            {
                // Empty stored values are skipped, so the text box keeps whatever it already had.
                if (property.Id.Equals(PropertyVictoryPage.PluginPropertyID))
                {
                    if (!property.Value.Equals(""))
                    {
                        _victoryPageTextBox.Text = property.Value;
                    }
                }
                if (property.Id.Equals(PropertyVictoryPopupPage.PluginPropertyID))
                {
                    // Popup page is used only when no victory page has been loaded yet; because
                    // this depends on list order, a popup entry seen before the page entry is then
                    // overwritten by it.
                    if (!property.Value.Equals("") && _victoryPageTextBox.Text.Equals(""))
                    {
                        _victoryPageTextBox.Text = property.Value;
                    }
                }
                if (property.Id.Equals("{8192DF88-34AB-46df-ACB2-C2DA08556E28}"))
                {
                     if (!property.Value.Equals(""))
                     {
                         // Colours are stored as Win32 colour integers in decimal text; a
                         // non-numeric value throws here.
                         _foreColor = Convert.ToInt32(property.Value);
                         _foreColorSet = true;
                         // A Win32 colour packs red in the low byte, so a stored 255 shows as pure
                         // red and 16711680 shows as pure blue.
                         _foreGroundColorBtn.BackColor = ColorTranslator.FromWin32(_foreColor);
                     }
                }
                if (property.Id.Equals("{1F308DD4-A7C5-4dec-B305-620AE7320631}"))
                {
                    if (!property.Value.Equals(""))
                    {
                        _bgcolor = Convert.ToInt32(property.Value);
                        _bgcolorSet = true;
                        _backgroundColorBtn.BackColor = ColorTranslator.FromWin32(_bgcolor);
                    }
                }
            }

            // No stored colour found, so fall back to the property's declared default; if the
            // property is not registered, the field keeps its current value.
            if (!_foreColorSet)
            {
                // The default is read through the plugin's property registry and converted the
                // same way as a stored value.
                IPluginProperty prop = GetPluginProperty("{8192DF88-34AB-46df-ACB2-C2DA08556E28}");
                if (prop != null)
                {
                    _foreColor = Convert.ToInt32(prop.DefaultValue);
                    _foreGroundColorBtn.BackColor = ColorTranslator.FromWin32(_foreColor);
                }
            }
            // Handled on its own, so one colour can come from the stored list while the other
            // comes from its default.
            if (!_bgcolorSet)
            {
                IPluginProperty prop = GetPluginProperty("{1F308DD4-A7C5-4dec-B305-620AE7320631}");
                if (prop != null)
                {
                    _bgcolor = Convert.ToInt32(prop.DefaultValue);
                    _backgroundColorBtn.BackColor = ColorTranslator.FromWin32(_bgcolor);
                }
            }
        }

        //--------------------------------------------------------------------
        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            // A new list is built on every call, in the order victory page, background,
            // foreground, and all three entries are always present.
            List<PluginPropertyValue> propertyList = new List<PluginPropertyValue>();
            // Only the victory page is written, so a popup value that was loaded is saved under
            // the victory page ID.
            propertyList.Add(
                new PluginPropertyValue(PropertyVictoryPage.PluginPropertyID,
                       _victoryPageTextBox.Text));
            // Colours are written back as Win32 integers, the form SetPluginProperties parses.
            propertyList.Add(
               new PluginPropertyValue("{1F308DD4-A7C5-4dec-B305-620AE7320631}",
                      _bgcolor.ToString()));
            propertyList.Add(
               new PluginPropertyValue("{8192DF88-34AB-46df-ACB2-C2DA08556E28}",
                      _foreColor.ToString()));
            return propertyList;
        }

        private void _seletcVictoryPageBtn_Click(object sender, EventArgs e)
        {
            if (_dispDoc != null)
            {
                // The chosen page's string is copied into the box unchanged; if there is no
                // display document, the button does nothing.
                string strResult = _dispDoc.Application.Dialogs.SelectPage(false);
                // An empty result means the user picked nothing, so the current page is kept.
                if (!strResult.Equals(""))
                {
                    _victoryPageTextBox.Text = strResult;
                }
            }
        }

        private void _clearVictoryPageBtn_Click(object sender, EventArgs e)
        {
            // An empty page is saved as an empty string, and SetPluginProperties skips it on
            // reload, leaving the box blank.
            _victoryPageTextBox.Text = "";
        }

        private void _foreGroundColorBtn_Click(object sender, EventArgs e)
        {
            // One colour dialog is shared by both buttons, so it opens with whichever colour was
            // last picked.
            DialogResult res = colorDialog1.ShowDialog();
            if (res == DialogResult.OK)
            {
                _foreGroundColorBtn.BackColor = colorDialog1.Color;
                // Stored as Win32 colour, which keeps no alpha channel.
                _foreColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _backgroundColorBtn_Click(object sender, EventArgs e)
        {
            DialogResult res = colorDialog1.ShowDialog();
            if (res == DialogResult.OK)
            {
                _backgroundColorBtn.BackColor = colorDialog1.Color;
                // The field and the button change only on OK, so cancelling the dialog leaves both
                // as they were.
                _bgcolor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        /// <summary>
        /// Reset button: restores both colours to their defaults but leaves the victory page alone.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Uses the same default lookup as SetPluginProperties. If a property is not
            // registered, its colour is left unchanged.
            IPluginProperty prop = GetPluginProperty("{1F308DD4-A7C5-4dec-B305-620AE7320631}");
            if (prop != null)
            {
                _bgcolor = Convert.ToInt32(prop.DefaultValue);
                _backgroundColorBtn.BackColor = ColorTranslator.FromWin32(_bgcolor);
            }
            prop = GetPluginProperty("{8192DF88-34AB-46df-ACB2-C2DA08556E28}");
            if (prop != null)
            {
                // This does not clear _foreColorSet or _bgcolorSet; they only control the fallback
                // inside SetPluginProperties.
                _foreColor = Convert.ToInt32(prop.DefaultValue);
                _foreGroundColorBtn.BackColor = ColorTranslator.FromWin32(_foreColor);
            }
        }

        //--------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from
            // the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called last, so the base form and its child controls are disposed after this class's
            // own components.
            base.Dispose(disposing);
        }

        //--------------------------------------------------------------------
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(JigzPluginPropertiesDialog));
            _clearVictoryPageBtn = new Button();
            _seletcVictoryPageBtn = new Button();
            _victoryPageTextBox = new TextBox();
            label1 = new Label();
            _foreGroundColorBtn = new Button();
            _backgroundColorBtn = new Button();
            label4 = new Label();
            label5 = new Label();
            button1 = new Button();
            labelWithDivider2 = new LabelWithDivider();
            labelWithDivider3 = new LabelWithDivider();
            SuspendLayout();
            //
            // labelWithDivider1
            //
            resources.ApplyResources(labelWithDivider1, "labelWithDivider1");
            //
            // _applyToAllRB
            //
            resources.ApplyResources(_applyToAllRB, "_applyToAllRB");
            //
            // _applyIndividualRB
            //
            resources.ApplyResources(_applyIndividualRB, "_applyIndividualRB");
            //
            // _cancelButton
            //
            resources.ApplyResources(_cancelButton, "_cancelButton");
            //
            // _okButton
            //
            resources.ApplyResources(_okButton, "_okButton");
            //
            // _clearVictoryPageBtn
            //
            resources.ApplyResources(_clearVictoryPageBtn, "_clearVictoryPageBtn");
            _clearVictoryPageBtn.Name = "_clearVictoryPageBtn";
            _clearVictoryPageBtn.UseVisualStyleBackColor = true;
            _clearVictoryPageBtn.Click += new EventHandler(_clearVictoryPageBtn_Click);
            //
            // _seletcVictoryPageBtn
            //
            resources.ApplyResources(_seletcVictoryPageBtn, "_seletcVictoryPageBtn");
            _seletcVictoryPageBtn.Name = "_seletcVictoryPageBtn";
            _seletcVictoryPageBtn.UseVisualStyleBackColor = true;
            _seletcVictoryPageBtn.Click += new EventHandler(_seletcVictoryPageBtn_Click);
            //
            // _victoryPageTextBox
            //
            resources.ApplyResources(_victoryPageTextBox, "_victoryPageTextBox");
            _victoryPageTextBox.Name = "_victoryPageTextBox";
            _victoryPageTextBox.ReadOnly = true;
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // _foreGroundColorBtn
            //
            resources.ApplyResources(_foreGroundColorBtn, "_foreGroundColorBtn");
            _foreGroundColorBtn.Name = "_foreGroundColorBtn";
            _foreGroundColorBtn.UseVisualStyleBackColor = true;
            _foreGroundColorBtn.Click += new EventHandler(_foreGroundColorBtn_Click);
            //
            // _backgroundColorBtn
            //
            resources.ApplyResources(_backgroundColorBtn, "_backgroundColorBtn");
            _backgroundColorBtn.Name = "_backgroundColorBtn";
            _backgroundColorBtn.UseVisualStyleBackColor = true;
            _backgroundColorBtn.Click += new EventHandler(_backgroundColorBtn_Click);
            //
            // label4
            //
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            //
            // label5
            //
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            //
            // button1
            //
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            //
            // labelWithDivider2
            //
            labelWithDivider2.ForeColor = Color.FromArgb(0, 0, 0);
            labelWithDivider2.Gap = 10;
            resources.ApplyResources(labelWithDivider2, "labelWithDivider2");
            labelWithDivider2.Name = "labelWithDivider2";
            //
            // labelWithDivider3
            //
            labelWithDivider3.ForeColor = Color.FromArgb(0, 0, 0);
            labelWithDivider3.Gap = 10;
            resources.ApplyResources(labelWithDivider3, "labelWithDivider3");
            labelWithDivider3.Name = "labelWithDivider3";
            //
            // JigzPluginPropertiesDialog
            //
            resources.ApplyResources(this, "$this");
            Controls.Add(labelWithDivider3);
            Controls.Add(labelWithDivider2);
            Controls.Add(_clearVictoryPageBtn);
            Controls.Add(_foreGroundColorBtn);
            Controls.Add(label4);
            Controls.Add(button1);
            Controls.Add(_seletcVictoryPageBtn);
            Controls.Add(label5);
            Controls.Add(_victoryPageTextBox);
            Controls.Add(label1);
            Controls.Add(_backgroundColorBtn);
            Name = "JigzPluginPropertiesDialog";
            Controls.SetChildIndex(labelWithDivider1, 0);
            Controls.SetChildIndex(_applyToAllRB, 0);
            Controls.SetChildIndex(_applyIndividualRB, 0);
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_backgroundColorBtn, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(_victoryPageTextBox, 0);
            Controls.SetChildIndex(label5, 0);
            Controls.SetChildIndex(_seletcVictoryPageBtn, 0);
            Controls.SetChildIndex(button1, 0);
            Controls.SetChildIndex(label4, 0);
            Controls.SetChildIndex(_foreGroundColorBtn, 0);
            Controls.SetChildIndex(_clearVictoryPageBtn, 0);
            Controls.SetChildIndex(labelWithDivider2, 0);
            Controls.SetChildIndex(labelWithDivider3, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
