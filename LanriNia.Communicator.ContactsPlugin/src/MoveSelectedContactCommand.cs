/*
 * Command that moves the document's selected contact to one of four destinations, stored as an
 * integer property. ShowDialog seeds the move dialog from the stored value and, on OK, replaces
 * the property list with the chosen destination. GetDetails turns the stored value into a resource
 * label, and Execute passes the stored integer to ContactsDocument.MoveContact.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ContactsPlugin
{
    class MoveSelectedContactCommand:PluginCommandClass<ContactsDocument>
    {
        private const string MoveDestinationProperty = "MoveDestination";
        private const string CommandID = "{{104B2089-F697-4C89-9E81-3EE139FAFDFF}";
        internal MoveSelectedContactCommand()
            : base(CommandID, Resources.MoveSelectedContactCommandName, Resources.MoveSelectedContactCommandDescription, Resources.GroupName, Resources.ContactButtonsSubGroup)
        {
            // Flags the command as usable on buttons only and as having a settings dialog.
            ButtonOnlyCommand = true;
            HasDialog = true;
        }


        public override void Execute(List<IProperty> properties)
        {
            // The UI list size is determined before MoveContact runs. A missing destination
            // property reads as 0.
            Document.DetermineUIListSize();
            int destination = GetPropertyValue(properties, MoveDestinationProperty, 0);
            Document.MoveContact(destination);
          
        }

        public override string GetDetails(List<IProperty> properties)
        {
            MoveDestination destination =  GetDestination(properties);

            string str = string.Empty;

            switch (destination)
            {
                case MoveDestination.Down:
                    str = Resources.MovePropertyDown;
                    break;
                case MoveDestination.Top:
                    str = Resources.MovePropertyTop;
                    break;
                case MoveDestination.Bottom:
                    str = Resources.MovePropertyBottom;
                    break;
                case MoveDestination.Up:
                default:
                    str = Resources.MovePropertyUp;
                    break;
            }

            return str;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            Commands.Dialogs.MoveSelectedContactCommandDialog dlg = new Commands.Dialogs.MoveSelectedContactCommandDialog();

            dlg.DialogText = Name;
            dlg.Destination = GetDestination(properties);

            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The list is cleared first, so it holds exactly one MoveDestination entry, stored
                // as the enum's integer value in text. On cancel, the existing properties are left
                // as they were.
                properties.Clear();

                properties.Add(new PropertyClass(MoveDestinationProperty,((int)dlg.Destination).ToString()));

                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Any exception while reading or converting the property falls back to Up, matching the Up
        /// default used by GetDetails and by the dialog.
        /// </summary>
        private MoveDestination GetDestination(List<IProperty> properties)
        {
            try
            {
                return (MoveDestination)GetPropertyValue(properties, MoveDestinationProperty, 0);
            }
            catch (Exception )
            {
                return MoveDestination.Up;
            }
        }

    }

}
