using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    /// <summary>
    /// Chooses the large Hiragana keyboard page: 0 takes it from the pressed button, 1 to 10 name
    /// a page.
    /// </summary>
    public class HiraganaLargeSetSelectedPageActionDialog : CommandDialog
    {
        private readonly RadioButton _byButtonTypeRadio = new RadioButton();
        private readonly RadioButton _pageRadio = new RadioButton();
        private readonly NumericUpDown _pageNumber = new NumericUpDown();

        public HiraganaLargeSetSelectedPageActionDialog()
        {
            _byButtonTypeRadio.Text = Properties.Resources.ByButtonType;
            _byButtonTypeRadio.Location = new Point(12, 12);
            _byButtonTypeRadio.AutoSize = true;
            _pageRadio.Text = Properties.Resources.Page;
            _pageRadio.Location = new Point(12, 40);
            _pageRadio.AutoSize = true;
            _pageNumber.Minimum = 1;
            _pageNumber.Maximum = 10;
            _pageNumber.Location = new Point(120, 40);
            _pageNumber.Width = 60;
            _pageRadio.CheckedChanged += (sender, e) => _pageNumber.Enabled = _pageRadio.Checked;
            Controls.Add(_byButtonTypeRadio);
            Controls.Add(_pageRadio);
            Controls.Add(_pageNumber);
        }

        public int SelectedPage
        {
            get { return _pageRadio.Checked ? (int)_pageNumber.Value : 0; }
            set
            {
                _byButtonTypeRadio.Checked = value < 1 || value > 10;
                _pageRadio.Checked = !_byButtonTypeRadio.Checked;
                _pageNumber.Enabled = _pageRadio.Checked;
                if (_pageRadio.Checked)
                {
                    _pageNumber.Value = value;
                }
            }
        }
    }
}
