using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms
{
    /// <summary>
    /// Lets the user pick one of the installed font families, each shown in its own face.
    /// SelectedFont is the family's name; set it before showing the dialog to preselect a family
    /// (a name that is not installed preselects nothing and is kept until another is picked).
    /// </summary>
    public class FontSelectDialog : OKCancleDialog
    {
        private readonly ListBox _fontList;
        private string _selectedFont = string.Empty;

        public FontSelectDialog()
        {
            _fontList = new ListBox();
            SuspendLayout();
            Text = "Font";
            _fontList.Name = "_fontList";
            _fontList.Location = new Point(12, 12);
            _fontList.Size = new Size(ClientSize.Width - 24, ClientSize.Height - 59);
            _fontList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _fontList.DrawMode = DrawMode.OwnerDrawFixed;
            _fontList.ItemHeight = 20;
            _fontList.DrawItem += FontListDrawItem;
            _fontList.SelectedIndexChanged += (sender, e) => _okButton.Enabled = _fontList.SelectedIndex >= 0;
            _fontList.DoubleClick += (sender, e) =>
            {
                if (_fontList.SelectedIndex >= 0)
                {
                    _okButton.PerformClick();
                }
            };
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily family in fonts.Families)
                {
                    _fontList.Items.Add(family.Name);
                }
            }
            Controls.Add(_fontList);
            _okButton.Enabled = false;
            _okButton.Click += (sender, e) =>
            {
                if (_fontList.SelectedItem != null)
                {
                    _selectedFont = (string)_fontList.SelectedItem;
                }
            };
            ResumeLayout(false);
        }

        public string SelectedFont
        {
            get { return _selectedFont; }
            set
            {
                _selectedFont = value ?? string.Empty;
                int index = _fontList.FindStringExact(_selectedFont);
                _fontList.SelectedIndex = index;
            }
        }

        private void FontListDrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                string name = (string)_fontList.Items[e.Index];
                Font font;
                try
                {
                    font = new Font(name, 10f);
                }
                catch (ArgumentException)
                {
                    // A family without a regular face is shown in the list's own font.
                    font = new Font(_fontList.Font, _fontList.Font.Style);
                }
                using (font)
                {
                    TextRenderer.DrawText(e.Graphics, name, font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                }
            }
            e.DrawFocusRectangle();
        }
    }
}
