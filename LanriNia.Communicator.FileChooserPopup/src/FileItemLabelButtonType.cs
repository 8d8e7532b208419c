/*
 * Shows the name of one row of the file list on each button of this list button type. A button's
 * ListIndex is turned into an entry through GetFileItemListEntry, which adds the scroll offset.
 * Every OnUpdate from the document refreshes all buttons of this type.
 */
using System.Collections.Generic;
using PluginBase = LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.FileChooserPopup
{
    /// <summary>
    /// Button type to select a file item from the FileChooser and notify all forms after selection is done.
    /// </summary>
    class FileItemLabelButtonType : PluginBase.PluginButtonTypeClass<FileChooserDocument>
    {
        internal const string buttonID = "{EA11830B-C4F9-4462-A1E1-ECD612CC193E}";
        
        internal FileItemLabelButtonType(FileChooserDocument document)
            : base(buttonID, Properties.Resources.FileItemLabelButtonTypeName, Properties.Resources.FileItemLabelButtonTypeDescription, Properties.Resources.GroupName, Properties.Resources.Files)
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
                        // Buttons past the end of the list get empty text and are hidden, leaving
                        // no stale name from an earlier page.
                        displayButton.TextObject.Text = "";
                        displayButton.Visible = false;
                        return;
                    }

                    // The full name, extension included, is shown for folders and whenever
                    // PictureExtensionFilePath is non-empty; the extension is dropped only when
                    // that path is empty. For non-picture files, reading that property asks
                    // IconManager for an icon path.
                    if (fileitem.IsFolder() || fileitem.PictureExtensionFilePath != string.Empty)
                    {
                        displayButton.TextObject.Text = fileitem.FileName;
                    }
                    else
                    {
                        displayButton.TextObject.Text = fileitem.FileNameWithoutExtension;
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
                // ListIndex 2 reads as the resource text followed by " 3".
                int number = button.ButtonType.ListIndex + 1;
                button.FixedSetupViewText = Properties.Resources.FileItemLabelButtonTypeSetupViewText + " " + number.ToString();
            }
        }
    }
}
