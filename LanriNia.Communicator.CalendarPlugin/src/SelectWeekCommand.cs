/*
 * Button-only command that selects the week shown on the pressed week-in-month button. The
 * document turns that button's list index into a week number, and -1 means there is no week, so
 * nothing changes. After a week is selected, all selected-week buttons and day-in-week buttons are
 * refreshed so they show it.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class SelectWeekCommand : PluginCommandClass<CalendarDocument>
    {
        public static string CommandID
        {
            get { return "{F3A7B581-C09B-47ed-8C68-27D439BD3ADB}"; }
        }

        public SelectWeekCommand()
            : base(CommandID, 
            Resources.SelectWeekCommandName, 
            Resources.SelectWeekCommandInfo, 
            Resources.PluginName,
            Resources.Week)
        {
            // Execute relies on the pressed button, so the command is limited to button use.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            var displayDocument = Document.DisplayDocument; 
            var button = displayDocument.PressedButton;
            if (button != null)
            {
                // Presses from any other button type are ignored.
                if (button.ButtonType.ButtonTypeID.Equals(WeekInMonthButton.ButtonTypeID))
                {
                    var weekNumber = Document.GetWeek(button.ButtonType.ListIndex);
                    if (weekNumber != -1)
                    {
                        Document.WeekHandler.SelectWeek(weekNumber);
                        // Both refreshes are needed: DateInWeekButton reads its days from the week
                        // handler only when its buttons update.
                        displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(SelectedWeekButton.ButtonTypeID);
                        displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(DateInWeekButton.ButtonTypeID);
                    }
                }
            }
        }
    }
}
