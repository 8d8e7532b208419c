/*
 * Shows one appointment description in each slot of the display's appointment list and highlights
 * the slot holding the selected appointment. A slot's appointment index is the scroll level from
 * the document's AppointmentHandler times the number of slots of this type on the active page,
 * plus the slot's list index. The first button to update copies two plugin property values into
 * colours shared on the CalendarDocument, and every selected slot then takes its highlight border
 * and background from them. In setup view each button shows a fixed label carrying its one-based
 * slot number.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using VSCommunicatorLib;
using System;

namespace LanriNia.Communicator.CalendarPlugin
{
    class AppointmentDescriptionButton : SelectableListButtonTypeClass<CalendarDocument>
    {
        // {F42758F4-2863-48d1-BFB6-1CA8FF14EB00}
        public static string ButtonTypeID
        {
            get { return "{F42758F4-2863-48d1-BFB6-1CA8FF14EB00}"; }
        }

        public AppointmentDescriptionButton()
            : base(AppointmentDescriptionButton.ButtonTypeID, Resources.AppointmentDescriptionButtonTypeName,
                   Resources.AppointmentDescriptionButtonTypeInfo,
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
            // The highest list index is zero-based, so adding one gives the slot count: indexes 0
            // to 3 mean 4 slots per page.
            int btnListCount = base.Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(this.ID) + 1;
            int startIndex = base.Document.AppointmentHandler.AppointmentListScrollLevel * btnListCount;
            // With scroll level 2 and 4 slots the page starts at index 8, so the slot with list
            // index 1 shows appointment 9.
            int currentIndex = startIndex + btn.ButtonType.ListIndex;
            Appointment app = base.Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);

            if (app != null)
            {
                btn.TextObject.Text = app.Description;
                btn.TextObject.WordEllipsis = true;
            }
            else
            {
                // When no appointment comes back for the index, the text is blanked rather than
                // left over from an earlier scroll position.
                btn.TextObject.Text = string.Empty;
            }
        }
        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // The flag lives on the shared document, so the colours are read once from whichever
            // button updates first; later property changes on other buttons are not picked up
            // while the flag stays true.
            if (!base.Document.AppointmentColorInit)
            {
                base.Document.AppointmentBorderColor = base.GetPluginPropertyValue("{CF9261A4-8ACD-4596-9522-67FB5FBA6331}", button);
                base.Document.AppointmentBGColor = base.GetPluginPropertyValue("{04FFD5EB-D394-415d-87D0-E21E29557421}", button);

                base.Document.AppointmentColorInit = true;
            }
        }

        /// <summary>
        /// Uses the same index arithmetic as UpdateButtonAfterSelection and compares appointment
        /// ids, so the highlight follows the selected appointment to whichever slot shows it after
        /// scrolling.
        /// </summary>
        protected override bool IsSelectedItem(int buttonListIndex)
        {
            int btnListCount = base.Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(this.ID) + 1;
            int startIndex = base.Document.AppointmentHandler.AppointmentListScrollLevel * btnListCount;
            int currentIndex = startIndex + buttonListIndex;
            Appointment app = base.Document.AppointmentHandler.GetAppointmentAtIndex(currentIndex);

            if ((app != null) && (base.Document.AppointmentHandler.SelectedAppointmentID == app.AppointmentID))
                return true;
            else return false;
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes attributes = new ButtonAttributes();
            // The stored property values must convert to an integer, since Convert.ToInt32 throws
            // on text that is not a number.
            attributes.BorderColor = Convert.ToInt32(base.Document.AppointmentBorderColor);
            attributes.BGColor = Convert.ToInt32(base.Document.AppointmentBGColor);

            return attributes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Does nothing until both the document and its display document are set.
            if ((base.Document != null) && (base.Document.DisplayDocument != null))
            {
                DisplayButton btn = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                if (btn != null)
                {
                    String setupText = Resources.AppointmentDescription;
                    // Replaces %1% with the one-based slot number, so list index 0 shows as 1.
                    setupText = setupText.Replace("%1%", (btn.ButtonType.ListIndex + 1).ToString());

                    btn.FixedSetupViewText = setupText;
                    btn.LockNormalText = true;

                }
            }
        }
    }
}
