/*
 * Scrolls the appointment list one step up or down. The direction is stored as a single integer
 * property, which the dialog edits and the details text describes. Execute, ShowDialog and
 * GetDetails all read it the same way and default to Down when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.CalendarPlugin
{
    class AppointmentListScrollCommand : PluginCommandClass<CalendarDocument>
    {
        private const String ScrollDirectionPropertyName = "ScrollDirection";

        // The unique id of the command
        public static String CommandID
        {
            get { return "{ED61DADD-3B19-47eb-A9BB-1988D8C9F4C1}"; }
        }


        public AppointmentListScrollCommand()
            : base(
                CommandID,
                Properties.Resources.ScrollAppoinmentListCommandName, 
                Properties.Resources.ScrollAppoinmentListCommandInfo, 
                Properties.Resources.PluginName, 
                Properties.Resources.Appointment)
        {
            // ShowDialog below is the dialog that HasDialog refers to.
            HasDialog = true;
        }


        public override void Execute(List<IProperty> properties)
        {
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (direction == ScrollDirection.Down)
            {
                Document.AppointmentHandler.AppointmentListNext();
            }
            else
            {
                // Any stored value other than Down scrolls back, not just Up.
                Document.AppointmentHandler.AppointmentListPrev();
            }
        }


        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(this.Name);

            dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName,(int)ScrollDirection.Down);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The list is replaced, not merged, so only the chosen direction is stored, as the
                // enum's integer value written as text. On Cancel the properties are left as they
                // were.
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
                    return Properties.Resources.Down;
                case ScrollDirection.Up:
                    return Properties.Resources.Up;
            }

            // A stored value that is neither Down nor Up gives an empty description.
            return string.Empty;
        }
    }
}
