/*
 * Shows a "from, to, of total" scroll position for the contact list, using the name-list buttons
 * on the active page as the size of the visible window. The text is cleared first, so an empty
 * list shows nothing.
 */
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact
{
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class ContactListScrollStatusButtonType : PluginButtonTypeClass<SkypeDocument> 
    {
        public static string ButtonTypeID { get {return "{BD60B27A-4C25-4A01-B7D5-8D4282B45403}";}}

        public ContactListScrollStatusButtonType() : base(ButtonTypeID, 
            Properties.Resources.ScrollStatus, 
            Properties.Resources.ButtonTypeContactListScrollDescription, 
            Properties.Resources.MainGroupName,
            Properties.Resources.ContactListSubGroup)
        {
        }

        public override void UpdateButton(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );
            if (button != null)
            {
                button.TextObject.Text = string.Empty;
                if (Document.ContactListScroll.TotalItemsCount > 0)
                {
                    // The first visible position is one-based: scroll index 0 shows as 1.
                    int start = Document.ContactListScroll.CurrentScrollIndex + 1;
                    // Adds the highest name-list index on the active page: scroll 0 with a highest
                    // index of 4 gives start 1 and end 5.
                    int end = start + Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ContactNameListButtonType.ButtonId);
                    // Clamps to the total: with 3 contacts and an end of 5, the text reads 1 to 3
                    // of 3.
                    end = (end > Document.ContactListScroll.TotalItemsCount)
                              ? Document.ContactListScroll.TotalItemsCount
                              : end;
                    button.TextObject.Text = string.Format(Properties.Resources.ScrollStatusText, start, end, Document.ContactListScroll.TotalItemsCount);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.ScrollStatus);
        }
    }
}
