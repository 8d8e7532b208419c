/*
 * Turns a set of list buttons into a scrolling view of the text file names. Each button shows the
 * file at its list index plus the shared scroll offset. The IsSelectedItem and
 * GetSelectedItemButtonAttributes overrides mark and color the button of the open file, and
 * pressing a button runs the select command by default. The highlight colors are read from plugin
 * properties on the first button update and then kept on the shared TextFilesHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using System.IO;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.TextFiles
{
    class TextFilesButtonType : SelectableListButtonTypeClass<TextFilesPlugin>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{95F051C8-B049-4c83-8DBD-07A8B5545402}";
            }
        }

        /// <summary>
        /// Sentinel meaning no button is recorded; RestorePreviousSelected compares against it and
        /// resets to it.
        /// </summary>
        const int NoButton = -1;
        int _selectedButtonID = NoButton;
        int _orginalBackgroundColor;
        int _orginalTextColor;

        public TextFilesButtonType()
            : base(ButtonTypeID,
                   TextFilesResource.TextFileButtonType,
                   TextFilesResource.TextFileButtonTypeDescription,
                   TextFilesResource.TextFilesGroup,
                   TextFilesResource.TextFilesListSubGroup)
        {
            // Flags the type as a list; the code here relies on each button's
            // ButtonType.ListIndex.
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SelectTextFileCommand.CommandID);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            var fileNames = Document.TextFilesHandler.ViewTextFilesHandler.GetTextFiles();
            var viewTextFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;
            // For example, list index 3 with offset 5 shows file 8; with only 8 files that index
            // is past the end and the button is blanked.
            int userIndex = button.ButtonType.ListIndex + viewTextFilesHandler.TextFileScrollOffset;
            if ((userIndex < fileNames.Count) && (fileNames.Count > 0))
            {
                button.TextObject.Text = Path.GetFileNameWithoutExtension(fileNames[userIndex]);
            }
            else
            {
                button.TextObject.Text = string.Empty;
            }
        }

        protected override bool IsSelectedItem(int buttonListIndex)
        {
            var viewTextFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;
            // -1 means no file is open, so no button is highlighted.
            if (viewTextFilesHandler.SelectedFileIndex == -1)
            {
                return false;
            }

            // Maps the button's slot to a position in the full list, e.g. slot 1 at offset 4
            // matches selected index 5.
            var index = buttonListIndex + viewTextFilesHandler.TextFileScrollOffset;
            if (index == viewTextFilesHandler.SelectedFileIndex)
            {
                return true;
            }
            return false;
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(VSCommunicatorLib.IDisplayButton button, List<IProperty> properties)
        {
            return new ButtonAttributes()
            {
                BGColor = Document.TextFilesHandler.SelectdeBGcolor,
                BorderColor = Document.TextFilesHandler.SelectedBorderColor
            };
        }

        protected override void OnBeforeUpdateButton(VSCommunicatorLib.DisplayButton button)
        {
            // Runs only until the flag is set, and the flag lives on the shared handler, so the
            // colors come from whichever button is updated first and later edits to those
            // properties are not read again.
            if (!Document.TextFilesHandler.IsInitialized)
            {
                string selectedBGColor = GetPluginPropertyValue("{1B72D8D7-BA29-4724-AA62-5CEC732EEA4D}", button);
                string selectedborderColor = GetPluginPropertyValue("{E53D3950-D123-42e2-9480-C509D05967A3}", button);

                // Convert.ToInt32 gives 0 for a null string and throws for text that is not a
                // number.
                Document.TextFilesHandler.SelectdeBGcolor = Convert.ToInt32(selectedBGColor);
                Document.TextFilesHandler.SelectedBorderColor = Convert.ToInt32(selectedborderColor);

                Document.TextFilesHandler.IsInitialized = true;
            }
        }

        public void RestorePreviousSelected()
        {
            // Puts back the colors saved for the recorded button; failures are reported through
            // ExceptionHandler, and the record is cleared afterwards either way.
            try
            {
                if (_selectedButtonID != NoButton)
                {
                    var button = Document.DisplayDocument.Display.GetButtonFromID(_selectedButtonID);
                    button.BackgroundColor = _orginalBackgroundColor;
                    button.TextObject.TextColor = _orginalTextColor;
                }
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }
            _selectedButtonID = NoButton;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Labels are 1-based: list index 0 shows the TextFile text followed by 1.
            button.FixedSetupViewText = TextFilesResource.TextFile + " " + (button.ButtonType.ListIndex + 1);
            button.LockNormalText = true;
        }
    }
}
