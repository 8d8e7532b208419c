/*
 * A plugin command that scrolls the text of the currently selected message up or down. It shares
 * the same property-and-dialog pattern as the new-message scroll command, but calls the handler's
 * selected-message scroll methods instead. ShowDialog stores the chosen direction as integer text
 * under one property name. Execute and GetDetails read that property back with Down as the
 * default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.GSMPlugin.Properties;

using VSCommunicatorLib;



namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class ScrollSelectedMessageTextCommand : PluginCommandClass<GSMDocument>
    {
        /// <summary>
        /// Public identifier handed to the base constructor.
        /// </summary>
        public const string CommandID = "{8F7CD8E1-17C1-4d67-8536-C9E65570C839}";
        /// <summary>
        /// Public key for the stored direction, read by Execute and GetDetails and written by
        /// ShowDialog.
        /// </summary>
        public const string ScrollDirectionPropertyName = "ScrollDirection";
        
        public ScrollSelectedMessageTextCommand()
            : base(CommandID, Resources.ScrollSelectedMessageTextCommandName, Resources.ScrollSelectedMessageTextCommandDescription, Resources.MainGroupName, Resources.SelectedMessageCommandSubGroupName)
        {
            // Declares that this command has a settings dialog, which ShowDialog below supplies.
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            int vertScrollDir = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            // Any value except Down, such as a stored "5", scrolls the selected message up.
            if (vertScrollDir == (int)ScrollDirection.Down) // Down
            {
                Document.TextMessageHandler.ScrollSelectedMessageTextDown();
            }
            else // Up
            {
                Document.TextMessageHandler.ScrollSelectedMessageTextUp();
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // Create a new dialog
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);

            // Init the dialog with the current property values
            try
            {
                // A failure while reading the stored value is reported, and the dialog is still
                // shown.
                dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            }
            catch (Exception exception)
            {
                ExceptionHandler.ShowException(exception);
            }

            // Show the dialog
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                // A cancelled dialog leaves the existing properties as they were.
                return false;
            }

            // Read the properties from the get properties dialog
            properties.Clear();

            // Clearing first means the list ends up holding exactly this one property, with the
            // direction as its integer text.
            properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dialog.ScrollDirection).ToString()));

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection vertScrollDir = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            switch (vertScrollDir)
            {
                case ScrollDirection.Down:
                    return Resources.ScrollDirectionDown;
                case ScrollDirection.Up:
                    return Resources.ScrollDirectionUp;
                default:
                    // Unknown direction values produce no detail text.
                    return String.Empty;
            }
        }
    }
}
