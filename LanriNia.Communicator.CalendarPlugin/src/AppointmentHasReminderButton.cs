/*
 * Shows a marker on each list button whose appointment has a reminder, and highlights the button
 * showing the selected appointment. Each method turns the button's list position and the handler's
 * scroll level into an index into the appointment list, so scrolling and selection in the handler
 * decide what is drawn. Selected-state colors are read from plugin properties once and kept on the
 * document, behind a flag that the other appointment button types also check and set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    class AppointmentHasReminderButton : SelectableListButtonTypeClass<CalendarDocument>
    {
        // The unique id of the button
        public static String ButtonTypeID
        {
            get { return "{BE67859F-D5C4-4a23-B92F-02C8EB622D8A}"; }
        }

        public AppointmentHasReminderButton()
            : base(
                ButtonTypeID,
                Properties.Resources.AppointmentHasReminderButtonName, 
                Properties.Resources.AppointmentHasReminderButtonInfo, 
                Properties.Resources.PluginName, 
                Properties.Resources.Appointment)
        {
            // As a list type, each placed button has a ListIndex, which the methods below use to
            // find its appointment.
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
            // pageLevel is the number of buttons of this type on the page, assuming their indices
            // run from 0 without gaps. Multiplying by the scroll level skips the pages already
            // scrolled past. Example: indices 0 to 4 give 5, scroll level 2 gives 10, and the
            // button with ListIndex 3 shows appointment 13.
            int allListButtonOnScreen = Document.AppointmentHandler.AppointmentListScrollLevel * pageLevel;
            int currentIndex = allListButtonOnScreen + button.ButtonType.ListIndex;

            Appointment appointment = Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);

            // When GetAppointmentAtIndex returns null, the text is cleared so that an empty slot
            // shows nothing.
            if (appointment != null)
            {
                if (appointment.HasReminder)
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
                // Runs only while the document flag is unset. Whichever appointment button type
                // updates first fills in the colors for all of them.
                Document.AppointmentBorderColor = GetPluginPropertyValue("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}", button);
                Document.AppointmentBGColor = GetPluginPropertyValue("{04FFD5EB-D394-415d-87D0-E21E29557421}", button);
                Document.AppointmentColorInit = true;
            }
        }

        /// <summary>
        /// Uses the same index mapping as UpdateButtonAfterSelection. An empty slot is never
        /// reported as selected.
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
                    // ListIndex is zero-based, so the first list button shows 1 in the setup view.
                    button.FixedSetupViewText = index.ToString();
                    button.LockNormalText = true;
                }
            }
        }
    }
}
