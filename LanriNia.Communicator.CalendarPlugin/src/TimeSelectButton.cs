/*
 * Defines a list button type whose buttons show times supplied by the appointment handler, paged
 * by its scroll level. A button's item index is the scroll level times the number of buttons of
 * this type on the active page, plus the button's own list index. A time equal to 1 January of
 * year 1000 is treated as empty and blanks the button. In setup view each button shows a resource
 * text carrying its 1-based position.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.CalendarPlugin
{
    class TimeSelectButton : SelectableListButtonTypeClass<CalendarDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{838083A9-3089-4d36-9646-8355A582762C}"; }
        }

        public TimeSelectButton() :
            base(ButtonTypeID, Properties.Resources.SelectTimeButtonName, Properties.Resources.SelectTimeButtonInfo, 
            Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        {
            // Makes this type a list, so ButtonType.ListIndex tells its buttons apart.
            IsList = true;            
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Buttons per page is the highest list index of this type on the active page plus one;
            // indices 0 to 5 give 6.
            int ppg = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            // Start of the visible page; for example, scroll level 2 with 6 buttons per page gives
            // 12.
            int offset = Document.AppointmentHandler.TimeListScrollLevel * ppg;
            if (button != null)
            {
                // Continuing the example, the button at list index 3 shows item 15.
                int selectedItemIndex = offset + button.ButtonType.ListIndex;
                DateTime t = Document.AppointmentHandler.GetTime(selectedItemIndex);
                // The year-1000 date marks an index with no time, and such a button gets empty
                // text.
                if (!t.Equals(new DateTime(1000, 1, 1)))
                {
                    button.TextObject.Text = Document.GetTime(t);
                }
                else
                {
                    button.TextObject.Text = string.Empty;
                }
            }
        }

        protected override bool IsSelectedItem(int buttonListIndex)
        {
            // Returns false for every index, so no time button counts as the selected item.
            return false;
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes atts = new ButtonAttributes();
            return atts;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                if (button != null)
                {
                    string text = Properties.Resources.SelectTimeButton;
                    // The placeholder takes the 1-based position, so ListIndex 0 shows "1".
                    text = text.Replace("%1%", (button.ButtonType.ListIndex + 1).ToString());
                    button.FixedSetupViewText = text;
                    button.LockNormalText = true;
                }
            }
        }
    }
}
