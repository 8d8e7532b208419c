/*
 * Scrolls the text message handler's email folder up or down, using as its step the folder size
 * measured on the active display page. EmailFolderSize takes the largest list index found among
 * the folder button types and adds one. The direction is one integer property, ScrollDirection,
 * which defaults to Down when absent. It is edited through a VerticalScrollDirectionDialog and
 * turned into a resource string by GetDetails.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using System.Windows.Forms;
using VSCommunicatorLib;


namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class ScrollFolderCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{4FB8EA36-EF62-4d3f-9F7D-5CCB20BBDBCD}";
        public const string ScrollDirectionPropertyName = "ScrollDirection"; 

        public ScrollFolderCommand() :
                    base(CommandID, Properties.Resources.ScrollEmailFolderCommandName,
                                    Properties.Resources.ScrollEmailFolderCommandDescription,
                                    Properties.Resources.MainGroupName,
                                    Properties.Resources.EmailFolderCommandSubGroupName) 
        {
            HasDialog = true;
        }

        /// <summary>
        /// Button type IDs whose list indexes are measured to size the folder. They are the same
        /// IDs that DeleteSelectedMessageCommand connects to.
        /// </summary>
        private static readonly string[] EmailFolderButtonTypeIDs =
            {
                "{EB261239-AA29-4656-AEE8-44608AA25B3E}",
                "{B7095808-99EF-47d6-BE56-18474CFA1FD0}",
                "{18C055B9-27E2-4815-9004-E449805E626D}",
                "{B15F0EFF-EFFC-4535-B6CC-7B57BAB80400}",
                "{9DEAB88D-515B-4e58-8410-AD65F69FF4E3}",
                "{9665E047-CA1A-4edd-907D-9C6DECA8B8DF}",
                "{EB261239-AA29-4656-AEE8-44608AA25B3E}"
            };

        /// <summary>
        /// Static and internal, so a page can be measured without a command instance. Each type's
        /// highest index plus one is compared with the running maximum, which starts at 0; highest
        /// indexes 4 and 7 give max(5, 8) = 8. If every call returns -1 or less, the result stays
        /// 0.
        /// </summary>
        internal static int EmailFolderSize(VSCommunicatorLib.IPage page)
        {
            int folderSize = 0;
            for (int i = 0; i < EmailFolderButtonTypeIDs.Length; i++)
                folderSize = Math.Max(folderSize, page.GetHighestListIndexByType(EmailFolderButtonTypeIDs[i]) + 1);
            return folderSize;
        }
        public override void Execute(List<IProperty> properties)
        {
            int folderSize = ScrollFolderCommand.EmailFolderSize(Plugin.DisplayDocument.Display.ActivePage);

            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            // Anything other than Down scrolls up, so an unrecognised stored value acts as Up.
            if (direction == ScrollDirection.Down)
                Document.TextMessageHandler.ScrollFolderDown(folderSize);
            else
                Document.TextMessageHandler.ScrollFolderUp(folderSize);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);

            try
            {
                // A stored value that cannot be read only shows the error, and the dialog still
                // opens with its starting direction.
                dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }

            // Cancel returns false and keeps the existing properties. OK replaces them with the
            // direction alone, written as the text of its enum value.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            properties.Clear();
            properties.Add(new Communicator.PluginBase.PropertyClass(ScrollDirectionPropertyName, ((int)dialog.ScrollDirection).ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            switch (direction)
            {
                case ScrollDirection.Down:
                    return Properties.Resources.ScrollDirectionDown;
                case ScrollDirection.Up:
                    return Properties.Resources.ScrollDirectionUp;
                // Unknown direction values give an empty detail string.
                default:
                    return string.Empty;
            }
        }
    }
}
