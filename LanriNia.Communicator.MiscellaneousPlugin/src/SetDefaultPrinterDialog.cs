/*
 * Lets the user pick one of the installed printers, starting from a given name. The caller reads
 * the choice from PrinterName after the dialog closes.
 */
using System.Drawing.Printing;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    public partial class SetDefaultPrinterDialog : CommandDialog
    {
        public string PrinterName
        {
            // Returns the combo's text rather than its selected item, so whatever the box
            // currently shows is reported.
            get { return _printerCOmbo.Text; }
        }

        public SetDefaultPrinterDialog(string printerName)
        {
            InitializeComponent();
            var printDoc = new PrintDocument();

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                _printerCOmbo.Items.Add(printer);
            }
            // FindStringExact ignores case. With no match the first printer is preselected, and
            // with no printers nothing is selected.
            var ind = _printerCOmbo.FindStringExact(printerName);
            if (ind != -1)
            {
                _printerCOmbo.SelectedIndex = ind;
            }
            else if (_printerCOmbo.Items.Count > 0)
            {
                _printerCOmbo.SelectedIndex = 0;
            }
        }
    }
}
