/*
 * Shows the month and year the calendar document currently points at on a display button. The text
 * is rebuilt from Document.Year and Document.Month on each update. In the setup view the button
 * shows a fixed label instead.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    class MonthAndYearButton : PluginButtonTypeClass<CalendarDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{625E2F8C-5AA9-4f89-8E0B-CDC05703E4F6}";
            }
        }

        public MonthAndYearButton() : base(ButtonTypeID, Properties.Resources.MonthAndYearButtonName, Properties.Resources.MonthAndYearButtonInfo, Properties.Resources.PluginName, Properties.Resources.Month) { }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Day 1 is only a placeholder, because only month and year are formatted. The DateTime
            // constructor throws if Document.Year or Document.Month is out of range.
            DateTime date = new DateTime(Document.Year, Document.Month, 1);
            // "y" is the standard year-month pattern, so the month name and year follow the
            // current culture's layout.
            button.TextObject.Text = date.ToString("y");
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Setup view shows the fixed label resource, with normal text locked.
                button.FixedSetupViewText = Properties.Resources.MonthandYear;
                button.LockNormalText = true;
            }
        }
    }
}
