/*
 * Command that navigates to the active selected page set of a content context chosen in its
 * dialog. Execute turns the stored SelectedContentContext name into the active index, reads the
 * page set path at that index and hands it to OpenPageSet. It then refreshes the plugin's buttons.
 * OpenPageSet checks the user's selected displays collection. If the path is listed but reported
 * as not existing, the user is asked whether to remove it. On yes it is removed, the affected
 * button types are refreshed and navigation is skipped. ShowDialog reuses
 * ChangeSelectedDisplayOrderDialog to pick the context.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage
{
    class GoToActiveSelectedDisplayCommand : PluginCommandClass<HomePageDocument>
    {
        public static string CommandID
        {
            get
            {
                return "{B9215DA7-2904-4A32-A32F-F51652EC9E13}";
            }
        }

        public GoToActiveSelectedDisplayCommand()
            : base(CommandID,
                    HomePageResources.GoToActiveSelectedDisplayCommandName,
                    HomePageResources.GoToActiveSelectedDisplayCommandDescription,
                    HomePageResources.HomePageGroupName,
                    HomePageResources.SelectedDisplaysSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            string contextName = GetPropertyValue(properties, "SelectedContentContext", "");
            int selectedIndex = Document.GetActiveSelectedPageSetsIndex(contextName);

            // An index of -1 ends Execute early, before the button refresh.
            if (selectedIndex == -1)
                return;

            IContentContextCollection conCollection = Document.ContentContextCollection;
            ContentContext context = conCollection.GetByName(contextName);
            SelectedDisplaysCollection pageSets = context.SelectedPageSets;

            string path = pageSets.GetAt(selectedIndex);

            OpenPageSet(path);
            ((HomePagePlugin)Plugin).UpdateButtons();
        }

        private void OpenPageSet(string path)
        {
            // An empty or null path skips both the removal prompt and navigation.
            if (string.IsNullOrEmpty(path))
                return;

            bool goToDisplay = true;
            SelectedDisplaysCollection selectedDisplaysCollection = Document.DisplayDocument.Application.ActiveUser.
                                                            UserOptions.SelectedDisplaysCollection;

            // The index comes from the user's SelectedDisplaysCollection, not from the context
            // list that produced the path; the prompt below appears only when the path is listed
            // there (index >= 0) and ExistsAt reports it missing, and a path not listed (-1) is
            // opened without asking.
            int selectedIndex = selectedDisplaysCollection.GetIndex(path);
            //display missing warning            
            if ((selectedIndex >= 0) && (!selectedDisplaysCollection.ExistsAt(selectedIndex)) &&
                (CommunicatorMessageBox.Show(Plugin.Name,
                                HomePageResources.QuestionRemoveUnavailableSelectedPageset,
                                VsMsgBoxType.MsgBoxTypeYesNo,
                                VsMsgBoxIcon.MsgBoxIconQuestion
                                ) == VsMsgBoxResult.MsgBoxResultYes))
            {
                // After removal, buttons of the three listed types are refreshed so they no longer
                // show the removed entry.
                selectedDisplaysCollection.Remove(selectedIndex);

                //update buttons
                ButtonTypeHandler handler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
                handler.UpdateButtonsByType(SelectedDisplayButtonType.ButtonTypeID);
                handler.UpdateButtonsByType(FavoriteDisplayButtonType.ButtonTypeID);
                handler.UpdateButtonsByType(SelectedDisplayScrollStatusButtonType.ButtonTypeID);

                // Answering no leaves goToDisplay true, so navigation to the path is still
                // attempted.
                goToDisplay = false;
            }

            //display page set
            if (goToDisplay)
                Document.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay(path);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            string contextName = GetPropertyValue(properties, "SelectedContentContext", "");            
            ChangeSelectedDisplayOrderDialog dialog = 
                new ChangeSelectedDisplayOrderDialog(contextName, Document);

            dialog.DialogText = Name;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // On OK the properties are replaced by one SelectedContentContext entry; cancel
                // returns false and leaves them untouched.
                properties.Clear();                
                properties.Add(new PropertyClass("SelectedContentContext", 
                                                    dialog.ContextName));                
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string contextName = GetPropertyValue(properties, "SelectedContentContext", "");
            // The details are the raw context name, empty when none is stored.
            return contextName;
        }
    }
}
