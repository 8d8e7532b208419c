using System.Collections.Generic;

using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    /// <summary>
    /// Button that show the selected week
    /// </summary>
    internal class SelectedWeekButton : PluginButtonTypeClass<CalendarDocument>
    {
        /// <summary>
        /// Gets the button type ID
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{D557DD48-1EB1-4a65-9077-25831CA9F7F9}";
            }
        }

        /// <summary>
        /// Initializes a new instance of the SelectedWeekButton class.
        /// </summary>
        public SelectedWeekButton()
            : base(ButtonTypeID, Resources.SelectedWeekButtonName, Resources.SelectedWeekButtonInfo, Resources.PluginName, Resources.Week)
        {
        }

        /// <summary>
        /// Updates the button
        /// </summary>
        /// <param name="buttonID">ID of the button that is updated</param>
        /// <param name="properties">Properties</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button    = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Shows the week number kept by the week handler in its plain string form.
            button.TextObject.Text  = Document.WeekHandler.SelectedWeek.ToString();
        }

        /// <summary>
        /// In setup view the button shows the word for week rather than a number.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Resources.Week;
                button.LockNormalText = true;
            }
        }
    }
}
