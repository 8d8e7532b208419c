/*
 * Shows the selected text file's name on a button, taken from the shared view handler and redrawn
 * each time the select command opens a file; in the setup view a fixed label is shown instead.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using System.IO;

namespace LanriNia.Communicator.TextFiles
{
    class SelectedTextFileNameButtonType : PluginButtonTypeClass<TextFilesPlugin>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{4A00BC25-021B-4a57-8CB9-B2D38A2B873B}";
            }
        }

        public SelectedTextFileNameButtonType()
            : base(ButtonTypeID,
                   TextFilesResource.SelectedTextFileNameButtonType,
                   TextFilesResource.SelectedTextFileNameButtonTypeDescription,
                   TextFilesResource.TextFilesGroup,
                   TextFilesResource.SelectedTextFileSubGroup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            var viewTextFilesHandler = Document.TextFilesHandler.ViewTextFilesHandler;
            // Directory and extension are dropped, so a path ending in notes.txt shows as notes.
            button.TextObject.Text = Path.GetFileNameWithoutExtension(viewTextFilesHandler.SelectedFileName);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = TextFilesResource.SelectedTextFileName;
            button.LockNormalText = true;
        }
    }
}
