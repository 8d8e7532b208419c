/*
 * Draws the content of the currently selected text file into a button. The text comes from the
 * shared view handler and is shifted up by its content offset, so that value decides which lines
 * are visible inside the fixed button area.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;

namespace LanriNia.Communicator.TextFiles
{
    class SelectedTextFileContentButtonType : PluginButtonTypeClass<TextFilesPlugin>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{5F82BD89-A712-44fc-9D36-B284816F692C}";
            }
        }

        public SelectedTextFileContentButtonType()
            : base(ButtonTypeID,
                   TextFilesResource.SelectedTextFileContentButtonType,
                   TextFilesResource.SelectedTextFileContentButtonTypeDescription,
                   TextFilesResource.TextFilesGroup,
                   TextFilesResource.SelectedTextFileSubGroup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            var buttonObject = (IDisplayObject)button;
            var viewTextFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;
            // The button's height is handed to the view handler on every redraw, before the text
            // is set.
            viewTextFilesHandler.LastSelectedFileContentObjectHeight = buttonObject.Height;
            button.TextObject.Text = viewTextFilesHandler.SelectedFileContent;
            // Top placement plus a negative Y offset moves the text up: an offset of 40 draws it
            // 40 units higher, and CutText clips what falls outside the button.
            button.TextObject.OffsetY = -viewTextFilesHandler.SelectedFileContentOffset;
            button.TextObject.CutText = true;
            button.TextObject.TextPlacement = TextPlacement.tlTop;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = TextFilesResource.SelectedTextFileContent;
            button.LockNormalText = true;
        }
    }
}
