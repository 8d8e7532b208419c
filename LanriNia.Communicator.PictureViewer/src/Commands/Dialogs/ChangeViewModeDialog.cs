/*
 * Fills a drop-down with the given filters, preselects the one whose ID equals prevID, and returns
 * the chosen filter's ID through FilterID.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public partial class ChangeViewModeDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public string FilterID
        {
            get
            {
                // The items are the Filter objects themselves, as added by the constructor, so the
                // cast matches what the list holds.
                return ((Filter)_filterNames.SelectedItem).ID;
            }
        }

        public ChangeViewModeDialog(string name, List<Filter> availableFilters, string prevID)
            : base()
        {
            this.InitializeComponent();
            this.DialogText = name;
            int index = 0, prevIndex = 0;
            foreach (Filter f in availableFilters)
            {
                _filterNames.Items.Add(f);
                // With duplicate IDs later matches overwrite earlier ones, so filters A, B, A with
                // prevID A select index 2.
                if (f.ID == prevID)
                {
                    prevIndex = index;
                }
                index++;
            }
            // When nothing matches, the first filter stays selected, so availableFilters needs at
            // least one entry for index 0 to exist.
            _filterNames.SelectedIndex = prevIndex;
        }
    }
}
