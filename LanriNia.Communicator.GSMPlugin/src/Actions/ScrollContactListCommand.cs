/*
 * Scrolls two contact lists in one direction: the text-messaging contacts and the calling
 * contacts. Each list is passed the count of its own buttons on the active display page. The
 * direction is stored as the integer property ScrollDirection. ShowDialog edits it with a
 * VerticalScrollDirectionDialog and replaces the properties with that single value, and GetDetails
 * maps it to a resource string. Every reader falls back to Down when the property is absent.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using System.Windows.Forms;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class ScrollContactListCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{74C186CC-D64C-4365-8E01-2E6248E017FB}";
        public const string ScrollDirectionPropertyName = "ScrollDirection";
        
        public ScrollContactListCommand() :
            base(CommandID, Properties.Resources.ScrollContactListCommandName,
                            Properties.Resources.ScrollContactListCommandDescription,
                            Properties.Resources.MainGroupName,
                            Properties.Resources.ContactCommandsSubGroupName) 
        {
           HasDialog = true;
        }
        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayDocument displayDocument = Plugin.DisplayDocument;
            // List indexes start at 0, so the highest index plus one is the count; indexes 0 to 5
            // give 6. This type ID is the one AddSMSRecipientCommand reads contact indexes from.
            int iconCount = displayDocument.Display.ActivePage.GetHighestListIndexByType("{A25885F7-89E7-4ab9-9334-3596F41E47B5}") + 1;
            int callingIconCount = displayDocument.Display.ActivePage.GetHighestListIndexByType("{2B463E82-69A0-4196-9F02-D946691A8935}") + 1;
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            // Any value other than Down, including an unrecognised one, scrolls both lists up.
            if (direction == ScrollDirection.Down)
            {
                Document.TextMessageHandler.TextMessagingContactsDocument.ScrollContactsDown(iconCount);
                Document.CallHandler.CallingContactsDocument.ScrollContactsDown(callingIconCount);
            }
            else
            {
                Document.TextMessageHandler.TextMessagingContactsDocument.ScrollContactsUp(iconCount);
                Document.CallHandler.CallingContactsDocument.ScrollContactsUp(callingIconCount);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);

            // A stored value that cannot be read only shows the error, and the dialog still opens.
            try
            {
                dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            // Cancel leaves the properties untouched. OK replaces them with the direction alone,
            // written as the text of its enum value.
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
