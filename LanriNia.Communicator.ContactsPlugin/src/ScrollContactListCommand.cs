using System.Collections.Generic;

using LanriNia.Communicator.ContactsPlugin.Commands.Dialogs;
using LanriNia.Communicator.ContactsPlugin.Commands;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;

using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// Command to scroll the contact list up or down.
    /// </summary>
    class ScrollContactListCommand : PluginCommandClass<ContactsDocument>
    {
        /// <summary>
        /// Command ID
        /// </summary>
        internal const string CommandID = "{FAFF569A-6E46-4DE6-9544-D88CB71E3E74}";

        /// <summary>
        /// Command property name of the scroll direction
        /// </summary>
        internal const string ScrollDirectionPropertyName = "ScrollDirection";

        /// <summary>
        /// Constructs the command
        /// </summary>
        internal ScrollContactListCommand() : base(CommandID, Resources.ScrollContactListCommandName, Resources.ScrollContactListCommandDescription,
                                                    Resources.GroupName, Resources.ContactButtonsSubGroup)
        {
            this.HasDialog = true;
        }

        /// <summary>
        /// Scrolls the contact list
        /// </summary>
        /// <param name="properties">Command properties</param>
        public override void Execute(List<IProperty> properties)
        {
            // The visible list size is refreshed before scrolling, so the scroll step matches the
            // current layout.
            this.Document.DetermineUIListSize();

            // Down is the default when no direction is stored. Any value other than Down scrolls
            // up, including values outside the enum.
            int direction = this.GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (direction == (int)ScrollDirection.Down)
            {
       		    this.Document.ScrollContactsDown();
           }
            else
            {
       		    this.Document.ScrollContactsUp();
            }
        }

        /// <summary>
        /// Displays the dialog for the command
        /// </summary>
        /// <param name="properties">Command properties</param>
        /// <returns>True if the information was updated, false if cancel</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // Create the new dialog
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(this.Name);

            dialog.ScrollDirection = (ScrollDirection)this.GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();

                // The direction is stored as its integer text, which is the same form read back
                // through GetPropertyValue.
                properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dialog.ScrollDirection).ToString()));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets a detail string for the command
        /// </summary>
        /// <param name="properties">Command properties</param>
        /// <returns>Approriate detail string</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection scrollDirection = (ScrollDirection)this.GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            // A stored value that is neither Down nor Up falls through to an empty detail string,
            // whereas Execute would treat it as Up.
            switch (scrollDirection)
            {
                case ScrollDirection.Down:
                    return Resources.ScrollDirectionDown;
                case ScrollDirection.Up:
                    return Resources.ScrollDirectionUp;
                default:
                    return string.Empty;
            }
        }
    }
}
