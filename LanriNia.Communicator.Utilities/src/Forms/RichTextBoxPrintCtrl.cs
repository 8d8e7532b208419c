using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms
{
    /// <summary>
    /// A RichTextBox that prints its text one page at a time.
    /// </summary>
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        /// <summary>
        /// Draws the characters from charFrom up to charTo that fit inside the page's margins and
        /// returns the index after the last character drawn; the caller asks for another page while
        /// that index is below the text length.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            string text = Text;
            if (charTo > text.Length)
            {
                charTo = text.Length;
            }
            if (charFrom >= charTo)
            {
                return charTo;
            }
            string rest = text.Substring(charFrom, charTo - charFrom);
            RectangleF bounds = e.MarginBounds;
            int charsFitted;
            int linesFilled;
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                format.Trimming = StringTrimming.Word;
                e.Graphics.MeasureString(rest, Font, bounds.Size, format, out charsFitted, out linesFilled);
                if (charsFitted <= 0)
                {
                    // A page always takes at least one character, so printing always ends.
                    charsFitted = 1;
                }
                using (Brush brush = new SolidBrush(ForeColor))
                {
                    e.Graphics.DrawString(rest.Substring(0, charsFitted), Font, brush, bounds, format);
                }
            }
            return charFrom + charsFitted;
        }
    }
}
