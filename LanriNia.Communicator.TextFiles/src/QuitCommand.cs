/*
 * Quits the text editor, first offering to save unsaved changes. Execute copies the current text
 * into the edit handler and stores the two navigation properties in static fields. If the text was
 * modified and asking is enabled, it records Quit as the pending command and opens a save prompt
 * page. Otherwise it calls PerformQuit directly. PerformQuit is static and reads those fields, so
 * the save prompt's handlers can finish the quit later using the settings from the last Execute.
 * ShowDialog and GetDetails edit and describe the same two properties.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.TextFiles.Properties;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.TextFiles
{
    class QuitCommand : PluginCommandClass<TextFilesPlugin>
    {
        public const string CommandID = "{5BDA1C67-7BF3-468a-AF7E-074F4641B061}";
        public const string GoToPreviousDisplayProperty = "GoToPreviousDisplay";
        public const string PageNameProperty = "PageName";

        // Shared between instances because the static PerformQuit uses them
        private static bool _goToPreviousDisplay = true;
        private static string _pageName = "";


        public QuitCommand()
            : base(CommandID, TextFilesResource.Quit, TextFilesResource.QuitDescription, TextFilesResource.TextFilesGroup, TextFilesResource.FileSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayDocument displayDoc = Document.DisplayDocument;
            EditTextFilesHandler editHandler = Document.TextFilesHandler.EditTextFilesHandler;
            // Update the text in the prompts to be sure we have the correct text saved
            if (Document.TextFilesHandler.UseActiveMessageWindow)
            {
                // The text is refreshed before HasBeenModified is checked, so the handler judges
                // the text as it is on screen now.
                editHandler.TextToSave = displayDoc.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
            }
            else
            {
                editHandler.TextToSave = Document.GetVariableByID(TextFileContentVariable.VariableID).GetValue(true);
            }
            // Get the properties
            _goToPreviousDisplay = GetPropertyValue(properties, GoToPreviousDisplayProperty, true);
            _pageName = GetPropertyValue(properties, PageNameProperty, string.Empty);

            // Is the new text document value modified?
            if (editHandler.HasBeenModified && Document.TextFilesHandler.AskForSave)
            {
                // Save the quit command
                editHandler.NextCommand = EditTextFilesHandler.Command.Quit;
                // Open the popup
                string customAskForSavePage = GetPluginPropertyValue("{3EE76680-550F-4dc5-AC5F-166884190C58}", displayDoc.Display.ActivePage);
                // An empty plugin property means no custom prompt page is configured for the
                // active page, so the default ask-for-save popup is used.
                if (!customAskForSavePage.Equals(string.Empty))
                {
                    displayDoc.Application.Tools.NavigationHandler.GoToPage(customAskForSavePage);
                }
                else
                {
                    NewCommand.OpenAskForSavePage(displayDoc);
                }
            }
            else
            {
                PerformQuit(Document);
            }
        }


        public static void PerformQuit(TextFilesPlugin plugin)
        {
            // The editor is reset through the New command's logic before navigating away.
            NewCommand.PerformNew(plugin);

            // Go where we came from
            if (_goToPreviousDisplay)
            {
                plugin.DisplayDocument.Application.Tools.NavigationHandler.GoBackDisplay();
            }
            else if (_pageName != string.Empty)
            {
                plugin.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(_pageName);
            }
        }



        public override bool ShowDialog(List<IProperty> properties)
        {
            QuitCommandDialog dialog = new QuitCommandDialog(Document.DisplayDocument);
            dialog.DialogText = Name;
            dialog.GoToPreviousDisplay = GetPropertyValue(properties, GoToPreviousDisplayProperty, true);
            dialog.PageName = GetPropertyValue(properties, PageNameProperty, string.Empty);
            
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The list is rebuilt, so it holds exactly these two properties afterwards; the
                // flag is stored as the text of the bool.
                properties.Clear();
                properties.Add(new PropertyClass(GoToPreviousDisplayProperty, dialog.GoToPreviousDisplay.ToString()));
                properties.Add(new PropertyClass(PageNameProperty, dialog.PageName));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            bool goToPreviousDisplay = GetPropertyValue(properties, GoToPreviousDisplayProperty, true);
            string pageName = GetPropertyValue(properties, PageNameProperty, "");
            // The page name is used only when not going back, replacing each %1 in the resource
            // text.
            if (goToPreviousDisplay)
            {
                return TextFilesResource.GoToPreviousDisplay;
            }
            else
            {
                string details = TextFilesResource.GoToSpecificPage;
                details = details.Replace("%1", pageName);
                return details;
            }
        }
    }
}
