using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    /// <summary>
    /// Background cell for each list position; it carries no text and becomes unselectable when its
    /// position holds no appointment.
    /// </summary>
    class AppointmentListBackgoundItemButton : MultiStateButtonType<CalendarDocument>
    {
        // The unique id of the button
        public static String ButtonTypeID
        {
            get { return "{8C5A1C1B-BE68-49de-A5A1-014B89335DDB}"; }
        }

        /// <summary>
        /// Construtor for the Appointmentitem button
        /// </summary>
        public AppointmentListBackgoundItemButton()
            : base(
                ButtonTypeID,
                Properties.Resources.BackGroundItemButtonName,
                Properties.Resources.BackgroundItemButtonInfo,
                Properties.Resources.PluginName,
                Properties.Resources.Appointment)
        {
            IsList = true;

            // Create the default command that will be associated with the DefaultCommandIndex when a button is added
            DefaultCommands = new List<String>();
            DefaultCommands.Add(SelectAppointmentCommand.CommandID);
        }

        /// <summary>
        /// Overridden method
        /// </summary>
        /// <param name='buttonID'>The ID of the updated button.</param>
        /// <param name='properties'>The button properties.</param>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
        }

        /// <summary>
        /// Shares the once-only colour setup with the other appointment list buttons, so whichever
        /// updates first sets the colours.
        /// </summary>
        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // Set the colors of the buttons
            if (!Document.AppointmentColorInit)
            {
                Document.AppointmentBorderColor = GetPluginPropertyValue("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}", button);
                Document.AppointmentBGColor = GetPluginPropertyValue("{04FFD5EB-D394-415d-87D0-E21E29557421}", button);
                Document.AppointmentColorInit = true;
            }
        }

        /// <summary>
        /// The index is offset by the page as in the other list buttons: scroll level 1 with 5
        /// cells maps index 0 to appointment 5.
        /// </summary>
        protected override ButtonAttributes GetAttributes(int index)
        {
            // Get the page level of list buttons in total
            int pageLevel = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            int allListButtonOnScreen = Document.AppointmentHandler.AppointmentListScrollLevel * pageLevel;
            int currentIndex = allListButtonOnScreen + index;

            ButtonAttributes attributes = new ButtonAttributes();

            Appointment appointment = Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);

            // Turning selection off on empty cells keeps the select command from running for a
            // position with no appointment.
            if (appointment == null)
            {
                // If Selectable is not set to false, it will be default to true
                attributes.Selectable = Tristate.False;
            }

            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

                if (null != button)
                {
                    button.LockNormalText = true;
                }
            }
        }
    }
}
