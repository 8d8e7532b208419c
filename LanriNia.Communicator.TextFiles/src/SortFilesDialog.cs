/*
 * Dialog that lets the user pick a sort category and direction for the sort command. The
 * constructor checks radio buttons to match the stored settings, and the two read-only properties
 * report the choice after the dialog closes with OK.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.TextFiles.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.TextFiles
{
    public partial class SortFilesDialog : CommandDialog
    {
        public bool SelectedAscending
        {
            get { return _ascendingRadioButton.Checked; }
        }

        public SortCategory SelectedSortCategory
        {
            get 
            {
                // Anything but the file name choice counts as modification date, including the
                // case where neither radio was checked.
                if (_filenameRadio.Checked)
                {
                    return SortCategory.fileName;
                }
                else
                {
                    return SortCategory.modificationDate;
                }
            }
        }

        public SortFilesDialog(string name, SortCategory previousSort, bool ascending)
        {
            // Must run first, since it creates the radio buttons the lines below check.
            InitializeComponent();
            DialogText = name;
            switch (previousSort)
            {
                case SortCategory.fileName:
                    _filenameRadio.Checked = true;
                    break;
                case SortCategory.modificationDate:
                    _dateRadio.Checked = true;
                    break;
            }

            if (ascending)
            {
                _ascendingRadioButton.Checked = true;
            }
            else
            {
                _descendingRadio.Checked = true;
            }
        }
    }
}
