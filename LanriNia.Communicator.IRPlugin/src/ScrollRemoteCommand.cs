/*
 * Defines a command that scrolls the list of remotes up or down, with its direction stored as the
 * enum name under "ScrDir". ShowDialog picks and stores the direction, and GetDetails shows it
 * localized. Execute scrolls the document's remote list by the number of remote control slots on
 * the active page. It then refreshes the remote buttons, the remote list and both scroll info
 * types.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;
using System.Windows.Forms;

namespace LanriNia.Communicator.IRPlugin
{
    public class ScrollRemoteCommand : PluginCommandClass<IRDocument>
    {
        private const string PropertyName = "ScrDir";

        private static string CommandID
        {
            get 
            { 
                return "{60CCB07E-14BF-4587-9F54-514B60C55E19}"; 
            }
        }

        public ScrollRemoteCommand()
            : base(CommandID,
                IRResources.ScrollRemoteCommandName,
                IRResources.ScrollRemoteCommandDescription, 
                IRResources.GroupName,
                IRResources.RemoteControlSubGroup)
        {
            HasDialog = true;
            this.Scope = CommandScopes.PageSet;
        }

        public override void Execute(List<IProperty> properties)
        {
            // A missing property or any value other than Up scrolls down.
            string scrollDirection = GetPropertyValue(properties, PropertyName, "No scroll direction");
            bool scrollUp = false;
            if (scrollDirection.Equals(ScrollDirection.Up.ToString()))
            {
                scrollUp = true;
            }

            // Scroll step is the slot count: highest remote control list index on the active page
            // plus one.
            Document.ScrollRemotsList(scrollUp, Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(RemoteControlButtonType.ButtonTypeID)+1);

            VSCommunicatorLib.ITools tools = Document.DisplayDocument.Application.Tools;
            VSCommunicatorLib.ButtonTypeHandler btHandler = tools.ButtonTypeHandler;
            // Refreshes every button type that reads the IR document's remote or button list
            // state.
            btHandler.UpdateButtonsByType(RemoteButtonButtonType.ButtonTypeID);
            btHandler.UpdateButtonsByType(RemoteControlButtonType.ButtonTypeID);
            btHandler.UpdateButtonsByType(RemotesScrollInfoButtonType.ButtonTypeID);
            btHandler.UpdateButtonsByType(ButtonsScrollInfoButtonType.ButtonTypeID);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // Down is preselected when no direction is stored yet.
            string scrollDirection = GetPropertyValue(properties, PropertyName, ScrollDirection.Down.ToString());
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);
            if (scrollDirection.Equals(ScrollDirection.Up.ToString()))
            {
                dialog.ScrollDirection = ScrollDirection.Up;
            }
            else
            {
                dialog.ScrollDirection = ScrollDirection.Down;
            }

            // Only OK replaces the properties with the chosen direction. Cancel leaves them as
            // they were and returns false.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(PropertyName, dialog.ScrollDirection.ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // The placeholder for a missing property and any unknown value are returned as they
            // are.
            string details = GetPropertyValue(properties, PropertyName, "No scroll direction");
            if (details.Equals(ScrollDirection.Up.ToString()))
            {
                details = IRResources.Up;
            }
            else if (details.Equals(ScrollDirection.Down.ToString()))
            {
                details = IRResources.Down;
            }
            return details;
        }
    }
}
