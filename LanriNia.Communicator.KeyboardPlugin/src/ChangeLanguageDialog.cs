/*
 * Dialog that lists the installed keyboard layout languages and reports the culture code of the
 * one chosen. The constructor scans the layout folder for .dta files, turns each file name into a
 * culture code, looks up its display name through the application's tools, and fills both the
 * combo box and a name-to-culture dictionary. SelectedLanguage reverses that lookup from the combo
 * box text.
 */
namespace LanriNia.Communicator.KeyboardPlugin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using LanriNia.Communicator.PluginUtilities;
    using VSCommunicatorLib;

    public class ChangeLanguageDialog : CommandDialog
    {
        private Dictionary<string, string> _cultureToName = new Dictionary<string, string>();
        private IContainer components;
        private ComboBox _languageComboBox;

        public ChangeLanguageDialog(DisplayDocument dispDoc, string previous)
        {
            this.InitializeComponent();
            string positionalLayoutPath = dispDoc.Application.ApplicationPaths.InstalledKeyboardLayoutFilesPath;
            foreach (string fileName in Directory.GetFileSystemEntries(positionalLayoutPath, @"*.dta"))
            {
                // The culture is the file name between the last directory separator and the last
                // dot, for example "C:\\layouts\\sv-SE.dta" gives "sv-SE".
                int posStart = fileName.LastIndexOf(Path.DirectorySeparatorChar) + 1;
                string currentCulture = fileName.Substring(posStart, fileName.LastIndexOf('.') - posStart);
                string name = dispDoc.Application.Tools.GetLanguageNameByCultureInfo(currentCulture);
                this._languageComboBox.Items.Add(name);
                // Dictionary.Add throws when two cultures give the same display name, so each
                // layout file has to map to a distinct name.
                this._cultureToName.Add(name, currentCulture);
            }
            // A given previous culture is shown by its display name, and if that lookup gives
            // nothing the combo box is left without text. With no previous value the first entry
            // is selected, which needs at least one .dta file in the folder, because setting
            // SelectedIndex to 0 on an empty list throws.
            if (!string.IsNullOrEmpty(previous))
            {
                previous = dispDoc.Application.Tools.GetLanguageNameByCultureInfo(previous);
                if (!string.IsNullOrEmpty(previous))
                {
                    this._languageComboBox.Text = previous;
                }
            }
            else
            {
                this._languageComboBox.SelectedIndex = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._languageComboBox = new ComboBox();
            base.SuspendLayout();
            this._cancelButton.Location = new Point(0xb2, 0x4c);
            this._okButton.Location = new Point(0x63, 0x4c);
            this._languageComboBox.FormattingEnabled = true;
            this._languageComboBox.Location = new Point(12, 0x17);
            this._languageComboBox.Name = "_languageComboBox";
            this._languageComboBox.Size = new Size(0xef, 0x15);
            this._languageComboBox.TabIndex = 0x11;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x109, 0x6f);
            base.Controls.Add(this._languageComboBox);
            base.Name = "ChangeLanguageDialog";
            base.Controls.SetChildIndex(this._languageComboBox, 0);
            base.Controls.SetChildIndex(this._okButton, 0);
            base.Controls.SetChildIndex(this._cancelButton, 0);
            base.ResumeLayout(false);
        }

        public string SelectedLanguage
        {
            get
            {
                // Returns null when the combo box text is not one of the listed names, such as
                // an empty selection.
                string culture;
                return this._cultureToName.TryGetValue(this._languageComboBox.Text, out culture) ? culture : null;
            }
        }
    }
}
