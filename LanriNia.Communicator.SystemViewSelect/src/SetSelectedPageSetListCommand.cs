/*
 * Replaces a content context's selected page sets with the list read from a text file, or empties
 * the list when no file is set. ShowDialog edits the context name and file path through
 * SetSelectedPageSetListDialog, stores them as two properties and makes sure the context exists.
 * Execute reads them back and makes the path absolute unless it begins with '$'. It then loads or
 * clears the list, saves the context and refreshes the plugin's buttons.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemViewSelect.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    class SetSelectedPageSetListCommand : PluginCommandClass<SystemViewSelectDocument>
    {
        /// <summary>
        /// Property names written by ShowDialog and read back by Execute and GetDetails.
        /// </summary>
        public const string ContextName = "ContextName";
        public const string FilePath = "FilePath";

        private static string CommandID
        {
            get { return "{17E70CFD-120A-4523-A1BC-D74BF2DCA11F}"; }
        }

        public SetSelectedPageSetListCommand()
            : base(CommandID,
                   SVSResources.SetSelectedPageSetListCommandName,
                   SVSResources.SetSelectedPageSetListCommandDescription,
                   SVSResources.SubSystem,
                   SVSResources.SystemViewSelect)
        {
            // Tells the base class that this command has a dialog for editing its properties.
            HasDialog = true;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            string contextName =
                GetPropertyValue(properties, ContextName, "");
            string filePath = GetPropertyValue(properties, FilePath, "");
            SetSelectedPageSetListDialog dlg = new SetSelectedPageSetListDialog(
                filePath, contextName, Document);
            dlg.DialogText = Name;

            if (dlg.ShowDialog() ==
                System.Windows.Forms.DialogResult.OK)
            {
                // The property list is cleared and refilled so it holds only the two edited
                // values.
                properties.Clear();
                contextName = dlg.ContextName;
                filePath = dlg.PageSetListFilePath;
                properties.Add(new PropertyClass(ContextName, contextName));
                properties.Add(new PropertyClass(FilePath, filePath));


                // Looking the context up by name creates it when it is new; the returned context
                // is not used here.
                ContentContextCollection contexts =
                    Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
                contexts.GetOrAddByName(contextName);

                return true;
            }
            return false;
        }

        public override void Execute(List<IProperty> properties)
        {
            string contextName =
                GetPropertyValue(properties, ContextName, "");
            string filePath = GetPropertyValue(properties, FilePath, "");

            // if path is not rooted and not a global variable
            if (!Path.IsPathRooted(filePath) && filePath.Length > 0 && filePath[0] != '$')
            {
                // The folder of the current display document is the base for relative paths.
                string dir = Path.GetDirectoryName(Document.DisplayDocument.FileName);
                filePath = Path.Combine(dir, filePath);
            }
            // Paths beginning with '$' are kept as typed, and all others are normalized to full
            // paths.
            if (!string.IsNullOrEmpty(filePath) && filePath[0] != '$')
            {
                filePath = Path.GetFullPath(filePath);
            }


            ContentContextCollection contexts =
                Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
            // An unknown context name creates a new context.
            ContentContext context = contexts.GetOrAddByName(contextName);

            // An empty path clears all selected page sets instead of leaving them unchanged,
            // unlike SelectPageSetCommand, which does nothing on an empty path.
            if (!string.IsNullOrEmpty(filePath))
            {
                context.SelectedPageSets.LoadFromTextFile(filePath);
            }
            else
            {
                context.SelectedPageSets.RemoveAll(); 
            }

            // The context is saved and the plugin's buttons are refreshed whether the list was
            // loaded or cleared.
            contexts.SaveContentContextByName(context.Name);
            ((SystemViewSelectPlugin)Plugin).UpdateButtons(); 
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string contextName =
                base.GetPropertyValue(properties, ContextName, "");
            // The default context gets a fixed text; any other name replaces '%1' in the resource
            // string.
            if (Document.ContentContextCollection.IsNameDefault(contextName))
            {
                return SVSResources.StandardPageSetSelection;
            }
            else
            {
                return SVSResources.PageSetSelection.Replace("%1", contextName);
            }
        }

    }
}
