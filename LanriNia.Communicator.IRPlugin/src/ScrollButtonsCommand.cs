/*
 * Defines a command that scrolls the current remote's button list up or down. The direction is
 * kept as the enum name in one property, "ScrDir". ShowDialog lets the user pick a direction and
 * stores it, and GetDetails shows it localized. Execute reads the direction and scrolls by the
 * number of remote button slots on the active page. It then refreshes those buttons and the button
 * scroll info.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Forms;
using System.Windows.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{   
    internal class ScrollButtonsCommand : PluginCommandClass<IRDocument>
    {
        /// <summary>
        /// Property key read and written by Execute, ShowDialog and GetDetails.
        /// </summary>
        private const string PropertyName = "ScrDir";

        private static string CommandID
        {
            get 
            { 
                return "{3FEA3A8B-39A2-4cec-A919-BB7A9DCF4DA7}"; 
            }
        }

        public ScrollButtonsCommand()
            :base(CommandID, 
                IRResources.ScrollButtonsCommandName, 
                IRResources.ScrollButtonsCommandDescription,
                IRResources.GroupName,
                IRResources.ButtonsSubGroup)
        {
            HasDialog = true;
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

            // Scroll step is one page of slots: highest list index plus one, so 6 buttons at
            // indexes 0-5 give 6.
            Document.ScrollButtonsList(scrollUp, Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(RemoteButtonButtonType.ButtonTypeID)+1);

            DisplayDocument displayDocument = Document.DisplayDocument;
            // Redraws the buttons so they show the names at the new offset.
            displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(RemoteButtonButtonType.ButtonTypeID);
            displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonsScrollInfoButtonType.ButtonTypeID);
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

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            // On OK the whole list is replaced by the single direction entry; on cancel it is left
            // untouched.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyName, dialog.ScrollDirection.ToString()));
            return true;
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
