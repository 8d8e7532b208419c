/*
 * Command that stores a content context name and, when run, asks the application to change the
 * selected display order for that context. ShowDialog lets the user pick the context and replaces
 * the properties with a single ContextName entry. It also makes sure that context exists in the
 * active user's collection. Execute passes the stored name to the application dialog and then
 * refreshes the plugin's buttons. GetDetails describes the choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.Utilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage
{
    class ChangeSelectedDisplaysOrderCommand : PluginCommandClass<HomePageDocument>    {
        public static string CommandID {
            get {
                return "{FD0F0AC9-FFD6-4e12-A3B2-131F1885BA85}";
            }
        }        
        
        /// <summary>
        /// Property key under which the chosen context name is stored.
        /// </summary>
        public const string ContextName = "ContextName";

        public ChangeSelectedDisplaysOrderCommand()             : base(CommandID,                   HomePageResources.ChangeSelectedDisplaysOrderCommandName,                   HomePageResources.ChangeSelectedDisplaysOrderCommandDescription,                   HomePageResources.HomePageGroupName,                   HomePageResources.SelectedDisplaysSubGroup)        {
            ButtonOnlyCommand = true;
            HasDialog = true;
        }        
        
        public override bool ShowDialog(List<IProperty> properties)        {
            // A missing property reads as an empty name.
            string value = GetPropertyValue(properties,                            ContextName, "");

            ChangeSelectedDisplayOrderDialog dialog = new ChangeSelectedDisplayOrderDialog(value, Document);
            dialog.DialogText = this.Name;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Clearing first leaves only the new ContextName entry, whatever keys were there
                // before.
                properties.Clear();
                value = dialog.ContextName;
                properties.Add(new PropertyClass(ContextName, value));

                //create context if not existing
                ContentContext context = Document.DisplayDocument.Application.ActiveUser.UserOptions.
                    ContentContextCollection.GetOrAddByName(value);

                return true;
            }
            // Cancel leaves the properties unchanged.
            return false;
        }        
        
        public override void Execute(List<IProperty> properties)        {
            string value = GetPropertyValue(properties,                            ContextName, "");
            Document.DisplayDocument.Application.Dialogs.ChangeSelectedDisplayOrderForContext(value);
            ((HomePagePlugin)Plugin).UpdateButtons();
        }        
        
        public override string GetDetails(List<IProperty>properties)        {
            string value = GetPropertyValue(properties,                            ContextName, "");
            bool isDefault = Document.ContentContextCollection.IsNameDefault(value);

            // A default context gets the standard text; otherwise %1 in the resource text is
            // replaced by the name, e.g. a context named School puts School where %1 stood.
            if (isDefault)
                return HomePageResources.UseStandardPageSetSelection;
            return HomePageResources.UsePageSetSelection.Replace("%1", value);
        }
    }
}
