using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms
{
    /// <summary>
    /// A hidden form that holds the text to print in its RichTextBoxPrintCtrl; callers fill the
    /// control and call its Print page by page from a PrintDocument.
    /// </summary>
    public class PrintForm : Form
    {
        public RichTextBoxPrintCtrl richTextBoxPrintCtrl1;

        public PrintForm()
        {
            richTextBoxPrintCtrl1 = new RichTextBoxPrintCtrl();
            richTextBoxPrintCtrl1.Dock = DockStyle.Fill;
            richTextBoxPrintCtrl1.Name = "richTextBoxPrintCtrl1";
            Controls.Add(richTextBoxPrintCtrl1);
            Name = "PrintForm";
            ShowInTaskbar = false;
        }
    }
}
