/*
 * Presents a configuration dialog for the font height of the message window, chosen from a fixed
 * drop-down list whose entries are loaded from the form's resources. FontSize converts between the
 * selected entry's text and an int. The constructor preselects "16" once the list has been filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
    /// <summary>
    /// Konfigurationsdialog für Fonteinstellung im Nachrichtenfenster
    /// </summary>
    public class SetMessageWindowFontSizeActionDialog : CommandDialog
    {   
        /// <summary>
        /// Konstruktor
        /// </summary>
        public SetMessageWindowFontSizeActionDialog()
        {
           
            InitializeComponent();
            // This must follow InitializeComponent, which fills the list; if "16" is not among the
            // resource entries, no entry is selected.
            _backFontSizeComboBox.SelectedItem = "16"; // default
          
        }

        /// <summary>
        /// Die zu setzende Schriftenhöhe.
        /// </summary>
        public int FontSize
        {
            get
            {
                // With no selection the cast yields null and Convert.ToInt32 returns 0; a selected
                // entry "12" returns 12.
                string zahl = (string)_backFontSizeComboBox.SelectedItem;
                return Convert.ToInt32(zahl);
            }
            set
            {
               // The number is matched as text, so a value only becomes selected when its exact
               // string form is one of the list entries.
               _backFontSizeComboBox.SelectedItem = value.ToString();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMessageWindowFontSizeActionDialog));
            this._backFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _backFontSizeComboBox
            // 
            this._backFontSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._backFontSizeComboBox.FormattingEnabled = true;
            this._backFontSizeComboBox.Items.AddRange(new object[] {
                resources.GetString("_backFontSizeComboBox.Items"),
                resources.GetString("_backFontSizeComboBox.Items1"),
                resources.GetString("_backFontSizeComboBox.Items2"),
                resources.GetString("_backFontSizeComboBox.Items3"),
                resources.GetString("_backFontSizeComboBox.Items4"),
                resources.GetString("_backFontSizeComboBox.Items5"),
                resources.GetString("_backFontSizeComboBox.Items6"),
                resources.GetString("_backFontSizeComboBox.Items7"),
                resources.GetString("_backFontSizeComboBox.Items8"),
                resources.GetString("_backFontSizeComboBox.Items9"),
                resources.GetString("_backFontSizeComboBox.Items10"),
                resources.GetString("_backFontSizeComboBox.Items11"),
                resources.GetString("_backFontSizeComboBox.Items12"),
                resources.GetString("_backFontSizeComboBox.Items13"),
                resources.GetString("_backFontSizeComboBox.Items14"),
                resources.GetString("_backFontSizeComboBox.Items15"),
                resources.GetString("_backFontSizeComboBox.Items16"),
                resources.GetString("_backFontSizeComboBox.Items17")});
            resources.ApplyResources(this._backFontSizeComboBox, "_backFontSizeComboBox");
            this._backFontSizeComboBox.Name = "_backFontSizeComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SetMessageWindowFontSizeActionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._backFontSizeComboBox);
            this.Name = "SetMessageWindowFontSizeActionDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._backFontSizeComboBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox _backFontSizeComboBox;
        private System.Windows.Forms.Label label1;
    }
}
