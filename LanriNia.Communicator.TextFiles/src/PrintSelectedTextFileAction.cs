/*
 * Prints the content of the file currently selected in the view handler. Execute creates a
 * PrintForm and a PrintDocument the first time it runs and keeps both in fields for later runs.
 * PrintText loads the text into the form's rich text control, then calls Print. The PrintDocument
 * then raises BeginPrint once, which resets checkPrint. It then raises PrintPage for each page,
 * and each call prints from checkPrint onward and stores the returned position for the next page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.TextFiles
{
    class PrintSelectedTextFileAction: PluginCommandClass<TextFilesPlugin>
    {
        public PrintSelectedTextFileAction()
            : base(CommandID, TextFilesResource.TextFilePrintSelectedActionName, TextFilesResource.TextFilePrintSelectedActionDescription, TextFilesResource.TextFilesGroup, TextFilesResource.Other)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // The form holds the rich text control that does the actual page layout, so it must
            // exist before PrintText fills it.
            if (printForm == null)
            {
                printForm = new PrintForm();
            }
            if (printDocument1 == null)
            {
                printDocument1 = new System.Drawing.Printing.PrintDocument();
                // The handlers are attached only when the document is created, so repeated
                // executions do not add them twice.
                printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(printDocument1_BeginPrint);
                printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument1_PrintPage);
            }

            if (Document != null)
            {
                if (Document.DisplayDocument != null)
                {
                    string theTxt = Document.TextFilesHandler.ViewTextFilesHandler.SelectedFileContent;
                    // Empty content prints nothing at all, not even a blank page.
                    if (!theTxt.Equals(string.Empty))
                    {
                        PrintText(theTxt);
                    }
                }
            }
        }

        private void PrintText(string txt)
        {
            // The font is set before the text so the text is laid out in 14 point Arial.
            Font printFont = new Font("Arial", 14, FontStyle.Regular);
            printForm.richTextBoxPrintCtrl1.Font = printFont;
            printForm.richTextBoxPrintCtrl1.Text = txt;
            try
            {
                // Print raises BeginPrint and then PrintPage synchronously; any failure, such as a
                // missing printer, is shown to the user rather than thrown to the caller.
                printDocument1.Print();
            }
            catch (System.Exception exp)
            {
                ExceptionHandler.ShowException(exp);
            }            
        }

        PrintForm printForm;
        PrintDocument printDocument1;
        /// <summary>
        /// Character position in the rich text control where the next page starts printing.
        /// </summary>
        int checkPrint;

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resetting here makes every print job start at the first character, even after an
            // earlier job ended partway.
            checkPrint = 0;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (printForm == null)
            {
                printForm = new PrintForm();
            }
            if (printDocument1 == null)
            {
                printDocument1 = new System.Drawing.Printing.PrintDocument();
            }

            // For example, with 5000 characters, if the first page returns 2100, the next
            // PrintPage call starts at 2100.
            checkPrint = printForm.richTextBoxPrintCtrl1.Print(checkPrint, printForm.richTextBoxPrintCtrl1.TextLength, e);

            // A returned position short of the text length means text remains, so another
            // PrintPage event is requested.
            if (checkPrint < printForm.richTextBoxPrintCtrl1.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
        
        private const string CommandID = "{B6499B95-C2D5-4991-AFF5-82809E7EAF83}";
    }
}
