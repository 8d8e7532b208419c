/*
 * Steps the appointment handler's time list forward or back. The direction comes from the
 * ScrollDirection property, with Down as the default. Execute maps Down to TimeListNext and
 * anything else to TimeListPrev. ShowDialog lets the user pick the direction and stores it as the
 * command's single property. GetDetails turns it back into a readable Up or Down text.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin
{
    /// <summary>
    /// Command that scrolls the time handler up or down
    /// </summary>
    internal class ScrollTimeListCommand : PluginCommandClass<CalendarDocument>
    {
        private const string ScrollDirectionPropertyName = "ScrollDirection";

        /// <summary>
        /// Gets the command ID
        /// </summary>
        public static string CommandID
        {
            get
            {
                return "{DF9572D8-DCE1-404c-9460-B93B64A7DE4E}";
            }
        }

        /// <summary>
        /// Initializes a new instance of the ScrollTimeListCommand class.
        /// </summary>
        public ScrollTimeListCommand()
            : base(CommandID, Resources.ScrollTimeSelectButtonListCommandName, Resources.ScrollTimeSelectButtonListCommandInfo, Resources.PluginName, Resources.NewAppointment)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Despite its name, this variable holds a direction value, not a distance.
            int toScroll = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            // Only an exact Down value moves forward. Every other integer, including values
            // outside the enum, moves back.
            if (toScroll == (int)ScrollDirection.Down)
            {
                Document.AppointmentHandler.TimeListNext();
            }
            else
            {
                Document.AppointmentHandler.TimeListPrev();
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);
            // If the stored value cannot be read or cast, the exception is shown and the dialog
            // opens with its default direction instead of aborting.
            try
            {
                dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            }
            catch (Exception exp)
            {
                ExceptionHandler.ShowException(exp);
            }

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The direction is saved as the integer form of the enum, which is the form
                // Execute and GetDetails read back. Cancel leaves the list unchanged.
                properties.Clear();
                properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dialog.ScrollDirection).ToString()));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            switch (direction)
            {
                case ScrollDirection.Down:
                    return Resources.Down;
                case ScrollDirection.Up:
                    return Resources.Up;
            }
            // Values other than Down and Up produce an empty detail string.
            return string.Empty;
        }
    }
}
