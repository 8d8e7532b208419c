/*
 * Removes the active entry from the selected displays of a named content context and moves the
 * active index to a neighbouring entry. The context name travels in the "SelectedContentContext"
 * property. ShowDialog sets that property from the user's choice, and Execute and GetDetails read
 * it. After each change the plugin's buttons are refreshed so they show the new state.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage
{
    class RemoveActiveSelectedDisplayCommand : PluginCommandClass<HomePageDocument>
    {
        public static string CommandID { get { return "{8A89DBD0-E9FB-418C-8536-24D8A99CB8DB}";} }

        public RemoveActiveSelectedDisplayCommand()
            : base(CommandID, HomePageResources.RemoveActiveSelectedPageSetCommandName, HomePageResources.RemoveActiveSelectedPageSetCommandDescription, HomePageResources.HomePageGroupName, HomePageResources.SelectedDisplaysSubGroup)
        {
            // Marks it as a button-only command that has a dialog, which ShowDialog provides.
            ButtonOnlyCommand = true;
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            string selectedContext = GetPropertyValue(properties, "SelectedContentContext", "");

            // An index of -1 means the context has no active entry, so nothing is removed.
            int activeIndex = Document.GetActiveSelectedPageSetsIndex(selectedContext);

            if (activeIndex == -1)
                return;

            IContentContextCollection contextCollection = Document.ContentContextCollection;
            ContentContext currentContext = contextCollection.GetByName(selectedContext);
            SelectedDisplaysCollection selectedDisplays = currentContext.SelectedPageSets;

            selectedDisplays.Remove(activeIndex);

            int count = selectedDisplays.Count;
            // Once the last entry is removed, the active index becomes -1 to mean none is active.
            if (count == 0)
            {
                Document.SetActiveSelectedPageSetsIndex(selectedContext, -1);
                ((HomePagePlugin) Plugin).UpdateButtons();
                return;
            }

            // Selects the entry before the removed one. Removing index 3 makes 2 active. Removing
            // index 0 gives -1, which is raised back to 0, the entry that moved into the freed
            // slot.
            int newIndex = activeIndex - 1;

            if (newIndex < 0)
                newIndex = newIndex + 1;

            Document.SetActiveSelectedPageSetsIndex(selectedContext, newIndex);
            ((HomePagePlugin) Plugin).UpdateButtons();
        }

        /// <summary>
        /// On OK, replaces all properties with the single context name chosen in the dialog. Cancel
        /// leaves them unchanged and returns false.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            string selectedContext = GetPropertyValue(properties, "SelectedContentContext", "");
            ChangeSelectedDisplayOrderDialog dlg = new ChangeSelectedDisplayOrderDialog(selectedContext, Document);
            dlg.DialogText = Name;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass("SelectedContentContext", dlg.ContextName));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the chosen context name as the command's details, or an empty string if none is
        /// set.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            return GetPropertyValue(properties, "SelectedContentContext", "");
        }
    }
}
