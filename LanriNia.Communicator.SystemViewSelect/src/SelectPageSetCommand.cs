/*
 * Adds a page-set file path to, or removes it from, the selected page sets of a named content
 * context. ShowDialog reads the stored properties and opens SelectPageSetDialog to edit them. On
 * OK it rewrites the property list and makes sure the chosen context exists. Execute later reads
 * the same property names back and takes the path either from the text or from a global variable's
 * value. It makes the path absolute against the current display document unless it starts with
 * '$', updates the context, saves it and refreshes the plugin's buttons.
 */
using System;
using System.Collections.Generic;
    using System.IO;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemViewSelect.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    public class SelectPageSetCommand : PluginCommandClass<SystemViewSelectDocument>
    {
        /// <summary>
        /// Execute uses this to decide where the path comes from. It is stored in the properties as
        /// an int (text is 0, variable is 1), so reordering the members would change how stored
        /// properties are read.
        /// </summary>
        public enum PathSource
        {
            text,
            variable           
        }
        /// <summary>
        /// These property names are written by ShowDialog and read back by Execute and GetDetails,
        /// so both sides depend on them matching exactly.
        /// </summary>
        public const string ContextNameProperty = "ContextName";
        public const string FilePathProperty = "FilePath";
        public const string VariableNameProperty = "VariableName";
        public const string SelectProperty = "Select";
        public const string PathSourceProperty = "PathSource";

        private static string CommandID
        {
            get { return "{3685E099-8F53-4b5e-897E-9A98E9998685}"; }
        }

        public SelectPageSetCommand()
            : base(CommandID,
                   SVSResources.SelectPageSetCommandName,
                   SVSResources.SelectPageSetCommandDescription,
                   SVSResources.SubSystem,
                   SVSResources.SystemViewSelect)
        {
            // Tells the base class that this command has a dialog for editing its properties.
            HasDialog = true;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // Defaults apply when a property is missing: empty strings, select is true, and path
            // source 0, which casts to PathSource.text.
            string contextName = GetPropertyValue(properties, ContextNameProperty, "");
            string filePath = GetPropertyValue(properties, FilePathProperty, "");
            string variableName = GetPropertyValue(properties, VariableNameProperty, "");
            bool select = GetPropertyValue(properties, SelectProperty, true);
            PathSource pathSource = (PathSource)GetPropertyValue(properties, PathSourceProperty, 0);

            SelectPageSetDialog selectDlg = new SelectPageSetDialog(filePath, variableName, contextName, select, pathSource, Document);
            selectDlg.DialogText = Name;

            if (selectDlg.ShowDialog() ==
                System.Windows.Forms.DialogResult.OK)
            {
                // The list is cleared and refilled so it holds exactly these five properties, with
                // PathSource stored as its int value.
                properties.Clear();
                properties.Add(new PropertyClass(ContextNameProperty, selectDlg.ContextName));
                properties.Add(new PropertyClass(FilePathProperty, selectDlg.PageSetPath));
                properties.Add(new PropertyClass(VariableNameProperty, selectDlg.VariableName));
                properties.Add(new PropertyClass(SelectProperty, selectDlg.SelectPageSet));
                properties.Add(new PropertyClass(PathSourceProperty, (int)selectDlg.PathSource));

                // Looking the chosen context up by name creates it when it does not exist yet; the
                // returned context is not used here.
                ContentContextCollection contexts =
                    Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
                contexts.GetOrAddByName(selectDlg.ContextName);
                return true;
            }
            return false;
        }

        public override void Execute(List<IProperty> properties)
        {
            string contextName = GetPropertyValue(properties, ContextNameProperty, "");
            string filePath = GetPropertyValue(properties, FilePathProperty, "");
            string variableName = GetPropertyValue(properties, VariableNameProperty, "");
            bool select = GetPropertyValue(properties, SelectProperty, true); 
            PathSource pathSource = (PathSource)GetPropertyValue(properties, PathSourceProperty, 0);

            // With the variable source, the global variable's value replaces filePath; if no
            // variable of that name exists, the command does nothing.
            if (pathSource == PathSource.variable)
            {
                IGlobalVariable var = Plugin.PluginHandler.GetGlobalVariable(variableName);
                if (var != null)
                {
                    filePath = var.Value; 
                }
                else
                {
                    return;
                }
            }

            // if path is not rooted and not a global variable
            if (!Path.IsPathRooted(filePath) && filePath.Length > 0 && filePath[0] != '$')
            {
                // Relative paths are resolved against the folder of the current display document;
                // for example 'sets\a.txt' with the document at C:\docs\main.x becomes
                // C:\docs\sets\a.txt.
                string dir = Path.GetDirectoryName(Document.DisplayDocument.FileName);
                filePath = Path.Combine(dir, filePath);
            }
            if (!string.IsNullOrEmpty(filePath))
            {
                // A global variable path is kept as it is.
                if (filePath[0] != '$')
                {
                    // Both the select and the deselect run normalize through GetFullPath, so the
                    // string added here is built the same way as the one later looked up by
                    // GetIndex.
                    filePath = Path.GetFullPath(filePath);
                }
            }
            else
            {
                // An empty path leaves the context untouched.
                return;
            }

            ContentContextCollection contexts =
                Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
            // An unknown context name creates a new context.
            ContentContext context = contexts.GetOrAddByName(contextName);

            if (select)
            {
                context.SelectedPageSets.Add(filePath);
            }
            else
            {
                // Deselecting removes the path only when GetIndex finds it; a path that is not in
                // the list is ignored.
                int index = context.SelectedPageSets.GetIndex(filePath);
                if (index >= 0)
                {
                    context.SelectedPageSets.Remove(index);
                }
            }

            // The context is saved and the buttons are refreshed after either a select or a
            // deselect.
            contexts.SaveContentContextByName(context.Name);
            ((SystemViewSelectPlugin)Plugin).UpdateButtons(); 
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string contextName =
                base.GetPropertyValue(properties, ContextNameProperty, "");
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
