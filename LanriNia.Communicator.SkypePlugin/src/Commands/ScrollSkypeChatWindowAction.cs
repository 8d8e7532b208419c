/*
 * Scrolls the HTML chat window up or down through the application's HTML button handler. The
 * direction is kept as an integer ScrollDirection value in the ScrollDirection property.
 * ShowDialog lets the user choose the direction and writes it back, Execute performs the scroll,
 * and GetDetails turns the stored direction into a short label. A missing property is treated as
 * Down in all three places.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VSCommunicatorLib;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    internal class ScrollSkypeChatWindowAction : PluginCommandClass<SkypeDocument>
    {
        private const string ScrollDirectionPropertyName = "ScrollDirection";

        private static string CommandID
        {
            get
            {
                return "{70119D4D-FEC9-43CC-82FE-A85CDC3A5F63}";
            }
        }

        public ScrollSkypeChatWindowAction()
            : base(CommandID,
                   Resources.ScrollSkypeChatWindowActionName,
                   Resources.ScrollSkypeChatWindowActionDescription,
                   Resources.MainGroupName,
                   Resources.SelectedContactCategory)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            var direction = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            // Any value other than Down, including an unknown number, scrolls up.
            if (direction == (int)ScrollDirection.Down)
            {
                Plugin.DisplayDocument.Application.Tools.HTMLButtonHandler.ScrollHTMLWindowDown();
            }
            else
            {
                Plugin.DisplayDocument.Application.Tools.HTMLButtonHandler.ScrollHTMLWindowUp();
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var dialog = new VerticalScrollDirectionDialog(Name);

            try
            {
                // If reading or converting the stored value throws, the error is shown and the
                // dialog still opens with its own initial direction.
                dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            properties.Clear();
            // The direction is saved as the text of its integer value and replaces any other
            // properties in the list.
            properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dialog.ScrollDirection).ToString()));

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            var direction = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            switch (direction)
            {
                case ScrollDirection.Up:
                    return Resources.Up;

                case ScrollDirection.Down:
                    return Resources.Down;

                default:
                    // Values other than Up and Down give an empty detail string rather than an
                    // error.
                    return string.Empty;
            }
        }
    }
}
