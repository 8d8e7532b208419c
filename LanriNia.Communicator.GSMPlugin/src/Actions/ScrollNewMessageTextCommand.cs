/*
 * A plugin command that scrolls the text of the message being composed, either up or down. The
 * direction is kept as one stored property. ShowDialog lets the user pick the direction and
 * rewrites the property list with it as integer text. Execute and GetDetails read that property
 * back, and both fall back to Down when it is absent. Execute hands the actual scrolling to the
 * document's text message handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.Utilities;

using VSCommunicatorLib;


namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class ScrollNewMessageTextCommand : PluginCommandClass<GSMDocument>
    {
        /// <summary>
        /// Passed to the base constructor as this command's identifier.
        /// </summary>
        private const string CommandID = "{021B3BF2-2351-4d2a-B325-830492FBB872}";

        /// <summary>
        /// Key for the direction property; ShowDialog writes it and Execute and GetDetails read it,
        /// so all three must use this same name.
        /// </summary>
        private const string ScrollDirectionPropertyName = "ScrollDirection";

        public ScrollNewMessageTextCommand()
            : base(CommandID, Resources.ScrollNewMessageTextCommandName, Resources.ScrollNewMessageTextCommandDescription, Resources.MainGroupName, Resources.NewMessageCommandSubGroupName)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The direction is stored as an int, and a missing property yields Down.
            int vertScrollDir = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            // Only the exact Down value scrolls down; every other integer, including one outside
            // the enum, takes the Up branch.
            if (vertScrollDir == (int)ScrollDirection.Down) // Down
            {
                Document.TextMessageHandler.ScrollNewMessageTextDown();
            }
            else // Up
            {
                Document.TextMessageHandler.ScrollNewMessageTextUp();
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // Create a new dialog
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);

            // Init the dialog with the current property values
            try
            {
                // Preloads the dialog with the stored direction; if reading fails, the error is
                // shown and the dialog still opens with its own initial value.
                dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            }
            catch (Exception exception)
            {
                ExceptionHandler.ShowException(exception);
            }

            // Show the dialog
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                // On cancel the property list is left untouched and false tells the caller nothing
                // was saved.
                return false;
            }

            // Read the properties from the get properties dialog
            properties.Clear();

           // The list was cleared just before, so this single entry replaces everything; the enum
           // is saved as its integer text to match the int read in Execute.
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
                    // Values that are neither Down nor Up give empty details, although Execute
                    // would scroll such values up.
                    return String.Empty;
            }
        }
    }
}
