/*
 * Starts a Save As of the current text. Execute clears any pending follow-up command and calls the
 * static OpenSaveAsPage, which SaveCommand and SaveChangesCommand also call. OpenSaveAsPage copies
 * the current text into the edit handler, writes a suggested file name built from the start of the
 * text, then goes to a custom page or opens the global SaveAs.cdd popup. Only the popup's id is
 * kept in the static _saveAsPopupID, so CloseSaveAsPage closes that popup, or navigates back when
 * a custom page was used.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class SaveAsCommand : PluginCommandClass<TextFilesPlugin>
    {
        public SaveAsCommand() : base(CommandID, TextFilesResource.SaveAs, TextFilesResource.SaveAsDescription, TextFilesResource.TextFilesGroup, TextFilesResource.FileSubGroup)
        {
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            EditTextFilesHandler editHandler = Document.TextFilesHandler.EditTextFilesHandler;
            // Without this, a New, Open or Quit left pending by an earlier prompt would remain
            // recorded.
            editHandler.NextCommand = EditTextFilesHandler.Command.Nothing;
            string customSaveAsPage = GetPluginPropertyValue("{A928216A-CF60-4992-A95F-E022329D84D2}", Document.DisplayDocument.Display.ActivePage);
            OpenSaveAsPage(Document, customSaveAsPage);
        }

        public static void OpenSaveAsPage(TextFilesPlugin document, string customSaveAsPage)
        {
            EditTextFilesHandler editHandler = document.TextFilesHandler.EditTextFilesHandler;
            // Update the text to be sure the one we have is valid
            string text;
            if (document.TextFilesHandler.UseActiveMessageWindow)
            {
                text = document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
                editHandler.TextToSave = text; 
            }
            else
            {
                text = document.GetVariableByID(TextFileContentVariable.VariableID).GetValue(true);
                editHandler.TextToSave = text;
            }
            // Set the default filename
            document.GetVariableByID(TextFileNameVariable.VariableID).SetValue(GetFileNameSuggestion(text), true);
            if (!customSaveAsPage.Equals(string.Empty))
            {
                document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(customSaveAsPage);
            }
            else
            {
                // The popup id is kept so CloseSaveAsPage can close this exact popup later.
                _saveAsPopupID = document.DisplayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup(
                    "SaveAs.cdd", true);
            }
        }

        public static void CloseSaveAsPage(DisplayDocument displayDocument)
        {
            // A value of -1 means no popup is open, so the custom page path is assumed and the
            // display navigates back instead.
            if (_saveAsPopupID != -1)
            {
                displayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_saveAsPopupID);
                _saveAsPopupID = -1;
            }
            else
            {
                displayDocument.Application.Tools.NavigationHandler.GoBack();
            }
        }

        /// <summary>
        /// Static, so the open and close calls share it whichever command instance runs them.
        /// </summary>
        private static int _saveAsPopupID = -1;

        /// <summary>
        /// Replaces each invalid file name character with a space. Line breaks are kept unless
        /// replaceEnter is true.
        /// </summary>
        private static string PrepareForFileName(string text, bool replaceEnter)
        {
            // Cut all line breaks
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            foreach (char invChar in invalidFileNameChars)
            {
                // Line breaks are handled apart because GetFileNameSuggestion needs them kept to
                // find where the first line ends.
                if (invChar == '\n' || invChar == '\r')
                {
                    if (replaceEnter)
                    {
                        text = text.Replace(invChar, ' ');
                    }
                }
                else
                {
                    text = text.Replace(invChar, ' ');
                }
            }
            return text;
        }

        /// <summary>
        /// Builds a file name from the first words of the text. Empty text gives an empty name.
        /// </summary>
        private static string GetFileNameSuggestion(string text)
        {
            // Remove any invalid path characters 
            text = PrepareForFileName(text, false);
            // Go through the string until five spaces is hit the end of the line is hit..
            int textEnd = Math.Min(text.Length, 50);
            int spaceCounter = 0;
            // Scans at most 50 characters and cuts before the fifth space or the first line break.
            // For example, "Dear team, thanks a lot for..." is cut at the fifth space and gives
            // "Dear team, thanks a lot".
            for (int counter = 0; counter < textEnd; counter++)
            {
                char theChar = text[counter];
                if (theChar == ' ')
                {
                    spaceCounter++;
                }
                if (spaceCounter >= 5 || theChar == '\n' || theChar == '\r')
                {
                    text = text.Substring(0, counter);
                    text = text.Trim();
                    return text;
                }
            }
            // Without an early cut, text longer than 50 characters is cut after the last '.' or
            // space within 50 characters, so a word is not split; if there is none, all 50 characters stay.
            bool textFits = text.Length <= textEnd;
            text = text.Substring(0, textEnd);
            int endPos = text.Length;
            // The loop runs only when the text was longer than 50 characters. For example, if the
            // last dot among the first 50 characters is at index 30, endPos is 31 and the dot is
            // kept.
            for (int counter = text.Length - 1; !textFits && counter >= 0; counter--)
            {
                char theChar = text[counter];
                if (theChar == '.' || theChar == ' ')
                {
                    endPos = counter + 1;
                    break;
                }
            }
            // Make it nicer ;)
            text = text.Substring(0, endPos);
            // Only leading white space is removed; a trailing space or dot at the cut point
            // remains.
            text = text.TrimStart(null);
            return text;
        }

        public const string CommandID = "{8E4E7292-8A19-4eb2-B5F3-CDEECDFE59D8}";
    }
}
