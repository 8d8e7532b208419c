using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CalendarPlugin.Dialogs
{
    /// <summary>
    /// Asks whether the month commands select the first day of the new month; the question is
    /// the text the command hands in.
    /// </summary>
    public class NextPrevMonthActionDialog : CommandDialog
    {
        private readonly CheckBox _selectFirstDayCB;

        public NextPrevMonthActionDialog(string text)
        {
            _selectFirstDayCB = new CheckBox { Text = text, AutoSize = true, Location = new System.Drawing.Point(12, 12) };
            Controls.Add(_selectFirstDayCB);
        }

        public bool SelectFirstDay
        {
            get { return _selectFirstDayCB.Checked; }
            set { _selectFirstDayCB.Checked = value; }
        }
    }
}
