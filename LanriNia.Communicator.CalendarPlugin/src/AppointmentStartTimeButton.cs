/*
 * Shows the start of each listed appointment on its list button, and highlights the button showing
 * the selected appointment. The button's list position plus the handler's scroll level gives the
 * index into the appointment list, the same mapping that the selection check uses. How the start
 * is shown depends on the handler's ShowDate setting and on whether the appointment began before
 * the document's selected day. Selected-state colors are read from plugin properties once and
 * stored on the document, behind a flag that the other appointment button types also check and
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
    class AppointmentStartTimeButton : SelectableListButtonTypeClass<CalendarDocument>
    {
        // The unique id of the button
        public static String ButtonTypeID
        {
            get { return "{F31F4D1C-0304-4e00-A654-0C93392B053A}"; }
        }

        public AppointmentStartTimeButton()
            : base(
                ButtonTypeID,
                Properties.Resources.AppointmentStartTimeButtonTypeName,
                Properties.Resources.AppointmentStartTimeButtonTypeInfo,
                Properties.Resources.PluginName,
                Properties.Resources.Appointment)
        {
            // As a list type, each placed button has a ListIndex that picks its appointment.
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
            int allListButtonOnScreen = Document.AppointmentHandler.AppointmentListScrollLevel * pageLevel;
            // Example: five buttons of this type on the page and scroll level 1 give an offset of
            // 5. The button with ListIndex 0 then shows appointment 5.
            int currentIndex = allListButtonOnScreen + button.ButtonType.ListIndex;

            Appointment appointment = Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);

            string str = string.Empty;

            // An empty slot keeps the empty string, so the button is cleared.
            if (appointment != null)
            {
                DateTime selectedDay = Document.SelectedDay;

                if (Document.AppointmentHandler.ShowDate)
                {
                    DateTime dateTime = appointment.Start;
                    // With ShowDate on, the full start is written with the "g" format, the short
                    // date and short time of the current culture.
                    str = dateTime.ToString("g");
                }
                else if (appointment.Start.Date < selectedDay.Date)
                {
                    // An appointment that started on an earlier day than the selected one shows
                    // this fixed marker instead of a time.
                    str = "<<";
                }
                else
                {
                    // Otherwise only the time is shown, formatted by the document's GetTime.
                    str = Document.GetTime(appointment.Start);
                }
            }

            // The text is written on every update, so scrolling replaces the previous
            // appointment's time.
            button.TextObject.Text = str;

            // Wordellipsis for the time button so there only shown two buttons
            button.TextObject.WordEllipsis = true;
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // Set the colors of the buttons
            if (!Document.AppointmentColorInit)
            {
                // Runs only while the document flag is unset. The first appointment button type to
                // update fills in the colors for all.
                Document.AppointmentBorderColor = GetPluginPropertyValue("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}", button);
                Document.AppointmentBGColor = GetPluginPropertyValue("{04FFD5EB-D394-415d-87D0-E21E29557421}", button);
                Document.AppointmentColorInit = true;
            }
        }

        /// <summary>
        /// The button counts as selected only when a real appointment sits at its index and its ID
        /// equals the handler's selected ID.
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
                    string setupViewText = Properties.Resources.AppointmentStartTime;
                    int index = button.ButtonType.ListIndex + 1;
                    // The resource text holds a "%1%" placeholder, which is replaced with the
                    // one-based position. ListIndex 2, for example, shows 3.
                    setupViewText = setupViewText.Replace("%1%", index.ToString());
                    button.FixedSetupViewText = setupViewText;
                    button.LockNormalText = true;
                }
            }
        }
    }
}
