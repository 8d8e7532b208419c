using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.CalendarPlugin
{
    /// <summary>
    /// Status cell that shows which one-based range of the day's appointments the current page
    /// shows, out of the total.
    /// </summary>
    class AppointmentScrollStatusButton : PluginButtonTypeClass<CalendarDocument>
    {
        // The unique id of the button
        public static String ButtonTypeID
        {
            get { return "{4A59FC45-8E40-4bca-9CA5-F386BFA12D05}"; }
        }

        public AppointmentScrollStatusButton()
            : base(
                ButtonTypeID,
                Properties.Resources.AppointmentScrollStatusbuttonName,
                Properties.Resources.AppointmentScrollStatusbuttonInfo,
                Properties.Resources.PluginName,
                Properties.Resources.Appointment)
        {
        }


        /// <summary>
        /// UpdateButton(...)
        /// This will be called to update information in the button according to how
        /// and where information is registered. The system handels which buttons to
        /// be updated.
        /// 
        /// Note that the buttons are NOT updated until the button type are of STATUS,
        /// LIST or CUSTOM_AGENDA.
        /// 
        /// MUST ALWAYS BE OVERRIDEN. Do NOT call base.UpdateButton(...).
        /// </summary>
        /// <param name='buttonID'>Specifies which button to update.</param>
        /// <param name='properties'>Contains the properties as set in the button setup form.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // Get the actual button
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The page size is taken from the description list buttons, so the range only
                // matches if the other list types have the same number of cells.
                int pageLevel = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(AppointmentDescriptionButton.ButtonTypeID) + 1;
                // Worked numbers: 5 cells at scroll level 2 give start 11 and end 15; with 13
                // appointments the end is capped, showing "11-13" of 13.
                int startIndexOfCurrentPage = Document.AppointmentHandler.AppointmentListScrollLevel * pageLevel + 1;
                int endIndexOfCurrentPage = startIndexOfCurrentPage + pageLevel - 1;
                int allListSize = Document.AppointmentHandler.AppointmentDayListCount();

                // An empty day shows a fixed text, so no "1-0" range is ever shown.
                if (allListSize > 0)
                {
                    if (endIndexOfCurrentPage > allListSize)
                    {
                        endIndexOfCurrentPage = allListSize;
                    }

                    // Set button text. Assume that the same number of buttons will appear along each row
                    button.TextObject.Text = startIndexOfCurrentPage + "-" + endIndexOfCurrentPage + " " + Properties.Resources.OF + " " + allListSize;
                }
                else
                {
                    // Set button text. Assume that the same number of buttons will appear along each row
                    button.TextObject.Text = Properties.Resources.EMPTY_SCROLL_BUTTON_TEXT;
                }
            }
        }


        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Unlike the list buttons, this does not check Document or DisplayDocument for null
            // first.
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (null != button)
            {
                button.FixedSetupViewText = Properties.Resources.ScrollStatus;
                button.LockNormalText = true;
            }
        }
    }
}
