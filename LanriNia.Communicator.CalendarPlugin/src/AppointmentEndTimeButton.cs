/*
 * Shows one appointment's end time in each slot of the display's appointment list and highlights
 * the slot holding the selected appointment. Slot-to-appointment mapping, one-time colour loading
 * into the shared CalendarDocument and the setup-view label follow the same pattern as the
 * description button. The end time is written in one of three forms, chosen by the handler's
 * ShowDate setting and by whether the appointment ends after the document's selected day.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using VSCommunicatorLib;
using System;

namespace LanriNia.Communicator.CalendarPlugin
{
    class AppointmentEndTimeButton : SelectableListButtonTypeClass<CalendarDocument>
    {
        // {3BE55001-0A6F-4260-BD1F-CFD8E04475F3}
        public static string ButtonTypeID
        {
            get { return "{3BE55001-0A6F-4260-BD1F-CFD8E04475F3}"; }
        }


        public AppointmentEndTimeButton()
            : base(AppointmentEndTimeButton.ButtonTypeID, Resources.AppointmentEndTimeButtonTypeName,
                   Resources.AppointmentEndTimeButtonTypeInfo,
                   Resources.PluginName,
                   Resources.Appointment)
        {
            // we are a list type and cannot contain an id
            base.IsList = true;

            // fill default command arraylist
            base.DefaultCommands = new List<string>();
            // Pressing a slot runs the select-appointment command by default.
            base.DefaultCommands.Add(SelectAppointmentCommand.CommandID);
        }


        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton btn = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // The zero-based highest list index plus one gives the number of end-time slots on the
            // active page.
            int btnListCount = base.Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(this.ID) + 1;
            int startIndex = base.Document.AppointmentHandler.AppointmentListScrollLevel * btnListCount;
            // With scroll level 1 and 5 slots the page starts at index 5, so list index 3 maps to
            // appointment 8.
            int currentIndex = startIndex + btn.ButtonType.ListIndex;
            Appointment app = base.Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);
            string text = string.Empty;
            if (app != null)
            {
                DateTime day = base.Document.SelectedDay;
                if (base.Document.AppointmentHandler.ShowDate)
                {
                    // Format "g" gives the short date and time in the current culture, used when
                    // dates are shown in full.
                    text = app.End.ToString("g");
                }
                else if (app.End.Date > day.Date)
                {
                    // An appointment ending on a later calendar day than the selected day shows
                    // ">>" in place of a time: selected day the 5th, end 01:00 on the 6th, gives
                    // ">>".
                    text = ">>";
                }
                else
                {
                    // Ends on or before the selected day are shown through the document's GetTime
                    // formatting.
                    text = base.Document.GetTime(app.End);
                }
            }

            // The text is written even when no appointment was found, so an empty slot is cleared.
            btn.TextObject.Text = text;
            btn.TextObject.WordEllipsis = true;
        }

        protected override bool IsSelectedItem(int buttonListIndex)
        {
            // Repeats the slot-to-index arithmetic so the highlight matches the appointment the
            // slot displays.
            int btnListCount = base.Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(this.ID) + 1;
            int startIndex = base.Document.AppointmentHandler.AppointmentListScrollLevel * btnListCount;
            int currentIndex = startIndex + buttonListIndex;
            Appointment app = base.Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);

            if ((app != null) && (base.Document.AppointmentHandler.SelectedAppointmentID == app.AppointmentID))
                return true;
            else return false;
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // The colour flag is shared on the document with the description button, so whichever
            // type updates first sets the colours for both.
            if (!base.Document.AppointmentColorInit)
            {
                base.Document.AppointmentBorderColor = base.GetPluginPropertyValue("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}", button);
                base.Document.AppointmentBGColor = base.GetPluginPropertyValue("{04FFD5EB-D394-415d-87D0-E21E29557421}", button);

                base.Document.AppointmentColorInit = true;
            }
        }


        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes attributes = new ButtonAttributes();
            // Both stored values must convert to an integer, or Convert.ToInt32 throws.
            attributes.BorderColor = Convert.ToInt32(base.Document.AppointmentBorderColor);
            attributes.BGColor = Convert.ToInt32(base.Document.AppointmentBGColor);

            return attributes;
        }
        
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Skips everything until the document and its display document exist.
            if ((base.Document != null) && (base.Document.DisplayDocument != null))
            {
                DisplayButton btn = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                if (btn != null)
                {
                    String setupText = Resources.AppointmentEndTime;
                    // Inserts the one-based slot number for %1%, so list index 2 shows as 3.
                    setupText = setupText.Replace("%1%", (btn.ButtonType.ListIndex + 1).ToString());

                    btn.FixedSetupViewText = setupText;
                    btn.LockNormalText = true;
                }
            }
        }
    }
}
