/*
 * Dialog for choosing a content context by name. It fills the chooser from the given provider and
 * preselects contextName. ContextName reads the current choice back, and the OK button follows
 * each validity change that the chooser reports.
 */
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.UserControls;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage
{
    public partial class ChangeSelectedDisplayOrderDialog : CommandDialog
    {
        public ChangeSelectedDisplayOrderDialog(string contextName, IContentContextCollectionProvider contextsProvider)
        {            
            // Must run first, since it creates the chooser control used on the next lines.
            InitializeComponent();
            _contentContextChooserUserControl.PopulateContentContext(true, contextsProvider);
            _contentContextChooserUserControl.SelectedContentContextName = contextName;
        }

        public string ContextName { 
            get {
                return _contentContextChooserUserControl.SelectedContentContextName;
            } 
        }

        private void _contentContextChooserUserControl_ContentContextChangedValidityEvent(bool isValid)
        {
            _okButton.Enabled = isValid;
        }
    }
}
