/*
 * Sets a display button's picture according to the calendar document's current month. Each of the
 * twelve months maps to its own plugin property identifier. The value of that property for the
 * button being updated becomes the picture file name. In the setup view the button shows a fixed
 * label with its normal text locked instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    class MonthPictureButton : PluginButtonTypeClass<CalendarDocument>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{76B337BD-F4B8-44d9-94BF-96368724C9B2}";
            }
        }

        public MonthPictureButton() : base(ButtonTypeID, Properties.Resources.MonthPictureButtonName, Properties.Resources.MonthPictureButtonInfo, Properties.Resources.PluginName, Properties.Resources.Month) { }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Updates are skipped silently when the ID matches no button.
            if (button != null)
            {
                // Set month picture
                int displayMonth = Document.Month;
                // Starts empty so that a month no case matches still yields a defined value.
                string pictureFileName = string.Empty;
                // Month values 1 through 12 each read a different property key. For example, Month
                // 3 reads the third key. Any value outside that range matches no case, and
                // pictureFileName stays empty.
                switch (displayMonth)
                {
                    case 1:
                        // The value is read for this particular button, so separate month picture
                        // buttons can hold different file names per month.
                        pictureFileName = GetPluginPropertyValue("{CF4F94C4-D086-4dbe-9017-F2F417EBA224}", button);
                        break;
                    case 2:
                        pictureFileName = GetPluginPropertyValue("{CBB44C3C-6263-4352-B804-408A11C42D30}", button);
                        break;
                    case 3:
                        pictureFileName = GetPluginPropertyValue("{E2EF1919-C3DA-4a86-AC37-70E432CF11F7}", button);
                        break;
                    case 4:
                        pictureFileName = GetPluginPropertyValue("{394E5116-2431-4b91-BDA3-3193362E261A}", button);
                        break;
                    case 5:
                        pictureFileName = GetPluginPropertyValue("{318CFAC3-DDCB-4401-94DB-BB00AB52307C}", button);
                        break;
                    case 6:
                        pictureFileName = GetPluginPropertyValue("{1997C69F-7906-478f-A843-4FD7D9134FF2}", button);
                        break;
                    case 7:
                        pictureFileName = GetPluginPropertyValue("{447DB387-8CE7-40b8-A93D-ECAF88420181}", button);
                        break;
                    case 8:
                        pictureFileName = GetPluginPropertyValue("{03733356-0DAA-4541-BDFE-89472C7F710C}", button);
                        break;
                    case 9:
                        pictureFileName = GetPluginPropertyValue("{F5CC9F38-01E2-4d71-A086-61CD86E398B2}", button);
                        break;
                    case 10:
                        pictureFileName = GetPluginPropertyValue("{3531EF48-66BA-4885-AE63-68CF898DC068}", button);
                        break;
                    case 11:
                        pictureFileName = GetPluginPropertyValue("{123313D0-3859-45cd-BE22-5F0080C6C008}", button);
                        break;
                    case 12:
                        pictureFileName = GetPluginPropertyValue("{AAFFD2F5-75A3-42db-A212-5A24445F6BDF}", button);
                        break;
                }
                // Assigned on every update, including when no case matched, so the picture follows
                // the document whenever its month changes.
                button.PictureFileName = pictureFileName;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The setup view shows a fixed label rather than any month picture name.
                button.FixedSetupViewText = Properties.Resources.MonthPicture;
                button.LockNormalText = true;
            }
        }
    }
}
