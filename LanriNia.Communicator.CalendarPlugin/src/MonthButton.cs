/*
 * Shows the name of the document's current month on a display button. In setup view it shows a
 * fixed "Month" label and locks the button's text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    class MonthButton : PluginButtonTypeClass<CalendarDocument>
    {
        public static string ButtonTypeID
        {
            get { return "{97A5EE93-406D-4caf-AFE5-A9EF6DF6AF46}"; }
        }

        public MonthButton()
            : base (ButtonTypeID, 
                    Resources.MonthButtonName, Resources.MonthButtonInfo, Resources.PluginName, Resources.Month)
        {
        }

        /// <summary>
        /// Looks up the button by ID and writes the month name that the document gives for its
        /// Month value.
        /// </summary>
        public override void  UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.TextObject.Text = Document.GetMonthNameAsString(Document.Month);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // The setup-view text is fixed and locked, so it is not replaced by the month
                // name.
                button.FixedSetupViewText = Resources.Month;
                button.LockNormalText = true;
            }
        }
    }
}
