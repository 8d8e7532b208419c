/*
 * Fills a display button with the description of the appointment being created. The text is placed
 * at the top left, and overlong text is cut with an ellipsis. In setup view the button shows a
 * fixed Description label instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentDescriptionButton : PluginButtonTypeClass<CalendarDocument>
    {
        public NewAppointmentDescriptionButton()
            : base(ButtonTypeID, Properties.Resources.NewAppointmentDescriptionButtonName, Properties.Resources.NewAppointmentDescriptionButtonInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        public static string ButtonTypeID
        {
            get { return "{DB276C79-9945-4dc6-81F1-AF5073AA6804}"; }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // The button is looked up by id and used directly. This method has no null check,
            // unlike UpdateButtonSetupView.
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.TextObject.TextPlacement = VSCommunicatorLib.TextPlacement.tpLeftTop;
            // The text is reread from AppointmentHandler.NewAppointment on every update, so it
            // follows later description changes.
            button.TextObject.Text = Document.AppointmentHandler.NewAppointment.Description;
            button.TextObject.WordEllipsis = true;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // When no button matches the id, nothing is changed.
            if (button != null)
            {
                button.FixedSetupViewText = Properties.Resources.Description;
                // The fixed label is set and normal text is locked while in setup view.
                button.LockNormalText = true;
            }
        }
    }
}
