/*
 * Prints the active message window's text in 14-point Arial. It loads the text into a rich text
 * box on a PrintForm and prints a PrintDocument whose page handler hands each page to that box.
 * The form and document are created on the first Execute and reused afterwards, and _checkPrint
 * carries the print position from page to page. An empty window prints nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using LanriNia.Communicator.PluginBase;

using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class PrintMessageWindowTextCommand
        : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID =
            @"{8CB195BF-7AC4-43a5-8975-6FA77D04F4F2}";


        /// <summary>
        /// Index of the next character to print; it is reset to 0 at the start of each print job.
        /// </summary>
        private int _checkPrint;
        private PrintForm _printForm;
        private PrintDocument _printDocument1;

		public PrintMessageWindowTextCommand()
			: base(CommandID, MessageWindowResource.PrintMessageWindowTextCommandName,
				   MessageWindowResource.PrintMessageWindowTextCommandInfo, MessageWindowResource.MessageWindowGroupName, MessageWindowResource.FileSubGroupe)
		{
		}


		public override void Execute(List<IProperty> properties)
		{
            if (_printForm == null)
            {
                _printForm = new PrintForm();
            }
            if (_printDocument1 == null)
            {
                _printDocument1 = new PrintDocument();
                // Handlers are attached only when the document is created, so repeated runs don't
                // add duplicate handlers.
                _printDocument1.BeginPrint += new PrintEventHandler(PrintDocument1BeginPrint);
                _printDocument1.PrintPage += new PrintPageEventHandler(PrintDocument1PrintPage);
            }
            string message = Document.ActiveMessageWindow.Text;
            if (message.Length > 0)
            {
                Font serif = new Font("Arial", 14, FontStyle.Regular);
                _printForm.richTextBoxPrintCtrl1.Font = serif;
                _printForm.richTextBoxPrintCtrl1.Text = message;
                _printDocument1.Print();
            }
		}

        private void PrintDocument1BeginPrint(object sender, PrintEventArgs e)
        {
            _checkPrint = 0;
        }

        private void PrintDocument1PrintPage(object sender, PrintPageEventArgs e)
        {
            if (_printForm == null)
            {
                _printForm = new PrintForm();
            }
            if (_printDocument1 == null)
            {
                _printDocument1 = new PrintDocument();
            }

            // Prints from _checkPrint to the end of the text and keeps the returned value as the
            // next start. For 5000 characters where the first page ends at 1800, the next page
            // starts at 1800, and pages continue until the position reaches TextLength.
            _checkPrint = _printForm.richTextBoxPrintCtrl1.Print(_checkPrint, _printForm.richTextBoxPrintCtrl1.TextLength, e);

            if (_checkPrint < _printForm.richTextBoxPrintCtrl1.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
    }
}
