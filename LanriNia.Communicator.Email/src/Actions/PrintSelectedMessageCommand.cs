/*
 * Prints the currently selected email message. Execute creates a PrintForm and a PrintDocument on
 * first use and keeps them in fields, so the page handlers are attached only once across calls. It
 * then builds one text block of sender, recipients, date, subject, a blank line and the body, and
 * passes it to PrintText. PrintText puts that text into the form's rich text print control and
 * starts the job. BeginPrint resets the checkPrint offset to zero, and each PrintPage call prints
 * from that offset onward, storing the position it gets back so the next page continues from
 * there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.DateTimeFormat;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.Email.Actions
{
    class PrintSelectedMessageCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{2D0767B8-CE6B-4D8E-B3C6-9364BB46F4E4}";

        /// <summary>
        /// Character offset where the next page starts printing. BeginPrint sets it to 0 and each
        /// PrintPage replaces it with the value the control's Print returns.
        /// </summary>
        int checkPrint;

        private PrintForm printForm;
        private PrintDocument printDocument;

        public PrintSelectedMessageCommand()
            : base(CommandID, Resources.PrintSelectedMessageCommandName, Resources.PrintSelectedMessageCommandDescription, Resources.CommandGroupName, Resources.SelectedMessageCommandSubGroupName)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            if (printForm == null)
            {
                printForm = new PrintForm();
            }
            // The handlers are attached only when the document is created, so later executions
            // reuse the same subscriptions.
            if (printDocument == null)
            {
                printDocument = new System.Drawing.Printing.PrintDocument();
                printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(printDocument_BeginPrint);
                printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(printDocument_PrintPage);
            }
            // Without a document or a selected message the command does nothing.
            if (this.Document != null && this.Document.CurrentSelectedMessage != null)
            {
                StringBuilder sb = new StringBuilder();
                string dataBody = this.Document.CurrentSelectedMessage.BodyText;
                string sender = GetFriendlySenderName();
                String receiver = this.Document.CurrentSelectedMessage.RecipientsToString(RECIPIENT_TYPE.RT_NORMAL, this.Document.GetFriendlyRecipientName);
                String date;
                String subject = this.Document.CurrentSelectedMessage.Subject;
                DateTime retDate;
                // A date that parses is converted to local time and formatted. One that does not
                // parse is printed exactly as the message stores it.
                bool isDate = DateTime.TryParse(this.Document.CurrentSelectedMessage.Date, out retDate);
                if (isDate)
                {
                    date = DateTimeFormatter.Instance.GetNiceDateOrTimeString(retDate.ToLocalTime());
                }
                else
                {
                    date = this.Document.CurrentSelectedMessage.Date;
                }
                sb.Append(Resources.Print_Message_Sender);
                sb.AppendLine(sender);
                sb.Append(Resources.Print_Message_Recipient);
                sb.AppendLine(receiver);
                sb.Append(Resources.Print_Message_Date);
                sb.AppendLine(date);
                sb.Append(Resources.Print_Message_Subject);
                sb.AppendLine(subject);
                sb.AppendLine("");
                sb.Append(dataBody);
                String dataStr = sb.ToString();

                // The check is on the body alone. A message with an empty body prints nothing,
                // even though its header lines were built.
                if (!dataBody.Equals(string.Empty))
                {
                    PrintText(dataStr);
                }
            }
        }

        private string GetFriendlySenderName()
        {
            string friendlyName = this.Document.GetFriendlyRecipientName(this.Document.CurrentSelectedMessage.FromAddr);
            // Uses the From field when the friendly-name lookup on the sender address gives null
            // or an empty string.
            return string.IsNullOrEmpty(friendlyName) ? this.Document.CurrentSelectedMessage.From : friendlyName;
        }
        private void PrintText(string txt)
        {
            // Every printout uses the same 14-point regular Arial, set on the control before its
            // text is replaced.
            Font printFont = new Font("Arial", 14, FontStyle.Regular);
            printForm.richTextBoxPrintCtrl1.Font = printFont;
            printForm.richTextBoxPrintCtrl1.Text = txt;
            // A failure from Print is shown through ExceptionHandler and is not passed on to the
            // caller of Execute.
            try
            {
                printDocument.Print();
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }

        private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Without this reset a second print job would start at the offset where the previous
            // job ended.
            checkPrint = 0;
        }

        private void printDocument_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (printForm == null)
            {
                printForm = new PrintForm();
            }
            if (printDocument == null)
            {
                printDocument = new PrintDocument();
            }
            // Asks the control to print from the current offset up to the full length and keeps
            // the returned position. For example, with 5000 characters and a first page returning
            // 2100, 2100 < 5000 sets HasMorePages, and the next page starts at 2100.
            checkPrint = printForm.richTextBoxPrintCtrl1.Print(
                checkPrint, printForm.richTextBoxPrintCtrl1.TextLength, e);
            if (checkPrint < printForm.richTextBoxPrintCtrl1.TextLength)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }
    }
}
