using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms
{
    /// <summary>
    /// A button that shows a colour and lets the user choose another one with the colour dialog.
    /// ChoosedColorInt is the same colour as a Win32 colour value (0x00BBGGRR), the form in which
    /// plug-in properties store colours.
    /// </summary>
    public class GetColorButton : Button
    {
        private Color _choosedColor = Color.Black;

        public event EventHandler ColorChanged;

        public GetColorButton()
        {
            UpdateLook();
        }

        public Color ChoosedColor
        {
            get { return _choosedColor; }
            set
            {
                _choosedColor = value;
                UpdateLook();
                if (ColorChanged != null)
                {
                    ColorChanged(this, EventArgs.Empty);
                }
            }
        }

        public int ChoosedColorInt
        {
            get { return ColorTranslator.ToWin32(_choosedColor); }
            set { ChoosedColor = ColorTranslator.FromWin32(value); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = _choosedColor;
                dialog.FullOpen = true;
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    ChoosedColor = dialog.Color;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rectangle swatch = new Rectangle(4, 4, Width - 9, Height - 9);
            if (swatch.Width <= 0 || swatch.Height <= 0)
            {
                return;
            }
            using (Brush brush = new SolidBrush(Enabled ? _choosedColor : SystemColors.Control))
            {
                pevent.Graphics.FillRectangle(brush, swatch);
            }
            pevent.Graphics.DrawRectangle(SystemPens.ControlDarkDark, swatch);
        }

        private void UpdateLook()
        {
            Invalidate();
        }
    }
}
