using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms
{
    /// <summary>
    /// A heading label: its text followed, Gap pixels further on, by a divider line that runs to
    /// the label's right edge at the middle of the text's height.
    /// </summary>
    public class LabelWithDivider : Label
    {
        private int _gap = 10;

        public LabelWithDivider()
        {
            AutoSize = false;
        }

        /// <summary>
        /// Pixels between the end of the text and the start of the line.
        /// </summary>
        public int Gap
        {
            get { return _gap; }
            set
            {
                _gap = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size textSize = TextRenderer.MeasureText(e.Graphics, Text, Font);
            int start = string.IsNullOrEmpty(Text) ? 0 : textSize.Width + _gap;
            if (start >= Width)
            {
                return;
            }
            int y = textSize.Height / 2;
            e.Graphics.DrawLine(SystemPens.ControlDark, start, y, Width - 1, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, start, y + 1, Width - 1, y + 1);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }
}
