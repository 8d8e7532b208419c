/*
 * Shows the current time on a display button, taking the text from the shared calendar document
 * each time the button is updated. The first update also starts the document's clock if it is not
 * already running. In the setup view the button shows a fixed label and its normal text is locked.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    class DigitalClockButtonType : PluginButtonTypeClass<CalendarDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{8E8DCDEC-BDC9-4cf3-9F20-36D152AF860E}";
            }
        }

        public DigitalClockButtonType() : base(ButtonTypeID, Properties.Resources.DigitalClockButtonTypeName, Properties.Resources.DigitalClockButtonTypeInfo, Properties.Resources.PluginName, Properties.Resources.General) { }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // The button is looked up by ID on each update, and its text is replaced with the
            // document's current time string.
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.TextObject.Text = Document.GetTime();
            // The document reports whether its clock is running, so an update never starts it a
            // second time.
            if (!Document.ClockTimerRuning())
                Document.StartClock();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Setup view shows the fixed label resource, not the live time.
                button.FixedSetupViewText = Properties.Resources.DigitalClock;
                button.LockNormalText = true;
            }
        }
    }
}
