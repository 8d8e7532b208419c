using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.HomePage
{
    /// <summary>
    /// Edits a selected display button: the content context whose selected page sets it shows and
    /// how a page set is shown (preview type).
    /// </summary>
    internal class SelectedDisplayUserControl : ButtonPropertiesUserControl
    {
        private readonly ContentContextChooserUserControl _contextChooser = new ContentContextChooserUserControl();
        private readonly ComboBox _previewTypeComboBox = new ComboBox();

        public SelectedDisplayUserControl(HomePageDocument document)
        {
            _contextChooser.PopulateContentContext(true, document);
            _contextChooser.Dock = DockStyle.Top;
            _previewTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _previewTypeComboBox.Items.AddRange(Enum.GetNames(typeof(HomePageDocument.PageSetPreviewType)));
            _previewTypeComboBox.Dock = DockStyle.Top;
            Controls.Add(_previewTypeComboBox);
            Controls.Add(_contextChooser);
        }

        public HomePageDocument.PageSetPreviewType PreviewType
        {
            get { return (HomePageDocument.PageSetPreviewType)Enum.Parse(typeof(HomePageDocument.PageSetPreviewType), (string)_previewTypeComboBox.SelectedItem); }
            set { _previewTypeComboBox.SelectedItem = value.ToString(); }
        }

        public string ContentContextName
        {
            get { return _contextChooser.SelectedContentContextName; }
            set { _contextChooser.SelectedContentContextName = value; }
        }
    }
}
