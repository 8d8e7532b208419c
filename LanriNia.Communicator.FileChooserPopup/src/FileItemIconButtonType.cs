/*
 * Shows the picture for one row of the file list on each button of this list button type. A
 * button's ListIndex is turned into an entry through GetFileItemListEntry, which adds the scroll
 * offset. Every OnUpdate from the document refreshes all buttons of this type.
 */
using System.Collections.Generic;
using PluginBase = LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.FileChooserPopup
{
    /// <summary>
    /// Button type to select a file item from the FileChooser and notify all forms after selection is done
    /// </summary>
    class FileItemIconButtonType : PluginBase.PluginButtonTypeClass<FileChooserDocument>
    {
        internal const string buttonID = "{A8DFCF0F-164C-4825-8FF5-6D5F1DA84916}";

        internal FileItemIconButtonType(FileChooserDocument document)
            : base(buttonID, Properties.Resources.FileItemIconButtonTypeName, Properties.Resources.FileItemIconButtonTypeDescription, Properties.Resources.GroupName, Properties.Resources.Files)
        {
            IsList = true;
            Document = document;
            // Update reads Plugin, which FileChooserPopup assigns only after construction, so the
            // document must not raise OnUpdate before that assignment.
            Document.OnUpdate += Update;
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{AAF44F6F-5153-47E5-BB6E-30840985CDB0}");
        }

        private void Update()
        {
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(buttonID);
        }

        override public void UpdateButton(int buttonID, List<PluginBase.IProperty> properties)
        {
            if (Document != null && Plugin.DisplayDocument != null)
            {
                VSCommunicatorLib.DisplayDocument displayDocument = Plugin.DisplayDocument;
                VSCommunicatorLib.DisplayButton displayButton = displayDocument.Display.GetButtonFromID(buttonID);
                if (displayButton != null)
                {
                    int index = displayButton.ButtonType.ListIndex;
                    FileItem fileitem = Document.GetFileItemListEntry(index);

                    if (fileitem == null)
                    {
                        // Buttons past the end of the list are cleared and hidden. With 3 entries,
                        // offset 0 and 5 buttons, ListIndex 3 and 4 are hidden.
                        displayButton.PictureFileName = "";
                        displayButton.Visible = false;
                        return;
                    }

                    if (fileitem.IsFolder())
                    {
                        // Every folder shares the one cached folder bitmap file.
                        displayButton.PictureFileName = Document.DefaultFolderPicturePath;
                    }
                    else
                    {
                        displayButton.PictureFileName = fileitem.PictureExtensionFilePath;
                    }
                    
                    displayButton.Visible = true;
                }
            }
        }

        override public void UpdateButtonSetupView(int buttonID, List<PluginBase.IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.LockNormalText = true;
                // ListIndex is zero-based, while the setup view numbers buttons from 1, so
                // ListIndex 0 reads as the resource text followed by " 1".
                int number = button.ButtonType.ListIndex + 1;
                button.FixedSetupViewText = Properties.Resources.FileItemIconButtonTypeSetupViewText + " " + number.ToString();
            }
        }
    }
}
