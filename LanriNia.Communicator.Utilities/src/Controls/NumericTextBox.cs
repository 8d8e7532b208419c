using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Controls
{
    /// <summary>
    /// A text box that accepts only digits (and a space when AllowSpace is set); control keys such
    /// as Backspace still work. Pasted text keeps only the characters that could have been typed.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private const int WM_PASTE = 0x0302;

        public bool AllowSpace { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!char.IsControl(e.KeyChar) && !IsAllowed(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE && Clipboard.ContainsText())
            {
                string pasted = Clipboard.GetText();
                System.Text.StringBuilder kept = new System.Text.StringBuilder();
                foreach (char c in pasted)
                {
                    if (IsAllowed(c))
                    {
                        kept.Append(c);
                    }
                }
                SelectedText = kept.ToString();
                return;
            }
            base.WndProc(ref m);
        }

        private bool IsAllowed(char c)
        {
            return char.IsDigit(c) || (AllowSpace && c == ' ');
        }
    }
}
