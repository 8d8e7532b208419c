/*
 * Shows which part of the file list is on screen, as first, last and total counts. It reads the
 * shared scroll offset and file list, and sizes the page the same way the scroll command does,
 * from the highest file button list index on the same page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;

namespace LanriNia.Communicator.TextFiles
{
    class TextFilesScrollStatusButtonType : PluginButtonTypeClass<TextFilesPlugin>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{16D05DAD-D656-44fd-B056-A74C5C29E1C8}";
            }
        }

        public TextFilesScrollStatusButtonType()
            : base(ButtonTypeID,
                   TextFilesResource.TextFileScrollStatusButtonType,
                   TextFilesResource.TextFileScrollStatusButtonTypeDescription,
                   TextFilesResource.TextFilesGroup,
                   TextFilesResource.TextFilesListSubGroup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            var buttonObject = (IDisplayObject)button;
            var viewTextFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;
            var fileNames = viewTextFilesHandler.GetTextFiles();
            var displayNrOfFiles = buttonObject.Page.GetHighestListIndexByType(TextFilesButtonType.ButtonTypeID) + 1;

            int startNr = viewTextFilesHandler.TextFileScrollOffset;
            var strText = TextFilesResource.TextFileScrollStatusText;
            // The first position is 1-based, or 0 for an empty list, so an empty list reads 0, 0
            // and 0 rather than starting at 1.
            int firstShow = (fileNames.Count > 0) ? (startNr + 1) : 0;
            strText = strText.Replace("%1", firstShow.ToString());
            // The last shown position is capped at the total: offset 10, 5 buttons and 12 files
            // fill the template with 11, 12 and 12.
            strText = strText.Replace("%2", Math.Min(startNr + displayNrOfFiles, fileNames.Count).ToString());
            strText = strText.Replace("%3", fileNames.Count.ToString());
            button.TextObject.Text = strText;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Only this setup method checks for a missing button.
            if (button != null)
            {
                button.FixedSetupViewText = TextFilesResource.TextFileScrollStatusSetupViewText;
                button.LockNormalText = true;
            }
        }
    }
}
