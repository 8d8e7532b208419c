/*
 * Shows a marker on each list button whose appointment has already passed, and highlights the
 * button showing the selected appointment. Each method turns the button's list position and the
 * handler's scroll level into an index into the appointment list, so the handler's scroll state
 * and selection decide what is drawn. Selected-state colors are read from plugin properties once
 * and stored on the document, behind a flag that the other appointment button types also check and
 * set.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    class AppointmentPassedButtonType : SelectableListButtonTypeClass<CalendarDocument>
    {
        // The unique id of the button
        public static String ButtonTypeID
        {
            get { return "{4127A2A6-F40D-43ba-B806-1FABBBDF60A3}"; }
        }

        public AppointmentPassedButtonType()
            : base(
                ButtonTypeID,
                Properties.Resources.AppointmentIsPassedButtonTypeName,
                Properties.Resources.AppointmentIsPassedButtonTypeInfo,
                Properties.Resources.PluginName,
                Properties.Resources.Appointment)
        {
            // Marks the type as a list type, so each placed button gets the ListIndex used below.
            IsList = true;

            DefaultCommands = new List<String>();
            // A newly added button gets the select-appointment command as its default.
            DefaultCommands.Add(SelectAppointmentCommand.CommandID);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            // Get the actual button
            IDisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            // Get the page level of list buttons in total
            int pageLevel = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            // The per-page count is the highest ListIndex of this type plus one. Example: with
            // buttons 0 to 3 and scroll level 1, the button with ListIndex 2 shows appointment 4 +
            // 2 = 6.
            int allListButtonOnScreen = Document.AppointmentHandler.AppointmentListScrollLevel * pageLevel;
            int currentIndex = allListButtonOnScreen + button.ButtonType.ListIndex;

            Appointment appointment = Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);

            // A missing appointment and one that has not passed both clear the text, so a stale
            // marker never stays after scrolling.
            if (appointment != null)
            {
                if (appointment.HasPassed())
                {
                    button.TextObject.Text = "ü";
                }
                else
                {
                    button.TextObject.Text = string.Empty;
                }
            }
            else
            {
                button.TextObject.Text = string.Empty;
            }
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // Set the colors of the buttons
            if (!Document.AppointmentColorInit)
            {
                // Runs only while the document flag is unset. Any appointment button type that
                // updates first fills in both colors for the rest.
                Document.AppointmentBorderColor = GetPluginPropertyValue("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}", button);
                Document.AppointmentBGColor = GetPluginPropertyValue("{04FFD5EB-D394-415d-87D0-E21E29557421}", button);
                Document.AppointmentColorInit = true;
            }
        }

        /// <summary>
        /// Same index mapping as UpdateButtonAfterSelection. The button is highlighted only when
        /// its appointment's ID equals the handler's selected ID.
        /// </summary>
        protected override bool IsSelectedItem(int buttonListIndex)
        {
            // Get the page level of list buttons in total
            int pageLevel = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            int allListButtonOnScreen = Document.AppointmentHandler.AppointmentListScrollLevel * pageLevel;
            int currentIndex = allListButtonOnScreen + buttonListIndex;

            Appointment appointment = Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);

            if (appointment != null && Document.AppointmentHandler.SelectedAppointmentID == appointment.AppointmentID)
            {
                return true;
            }

            return false;
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            // The stored color values are converted to int for the border and background in the
            // selected state.
            return new ButtonAttributes()
                {
                    BorderColor = Convert.ToInt32(this.Document.AppointmentBorderColor),
                    BGColor = Convert.ToInt32(this.Document.AppointmentBGColor)
                };
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

                if (null != button)
                {
                    // Get the button's indexd list and sets the index of the list to
                    // indicate which of the listed buttons they are in the setup view
                    int index = button.ButtonType.ListIndex + 1;
                    // ListIndex is zero-based, so the setup view numbers the list buttons from 1.
                    button.FixedSetupViewText = index.ToString();
                    button.LockNormalText = true;
                }
            }
        }
    }
}
